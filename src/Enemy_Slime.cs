/*
 * Moves a hopping enemy whose horizontal speed is switched by JumpSpeedUp and JumpSpeedDown. It
 * attacks layer-10 targets within 1.5 units, and on death it splits into clones of Slime[0] unless
 * its type is small. Update caches the hit Plants or Player_Steve for Attack and adds each spawned
 * clone to LevelManager's summon count. Unlike the walking enemies, the raycast does not stop the
 * slime; its speed comes only from the two jump methods.
 */
using UnityEngine;

public class Enemy_Slime : MonoBehaviour
{
    public enum Type
    {
        Big,
        middle,
        small
    }

    public float MoveSpeed;
    /// <summary>
    /// Starts at 0 and is set only by the two jump methods, so the slime stays still until
    /// JumpSpeedUp runs.
    /// </summary>
    public float NowSpeed;
    public float Damage;
    public AudioClip[] AttackSound;
    private Player_Steve targetPlayer;
    private Plants targetplant;
    private Rigidbody rb;
    private Animator animator;
    private Enemy enemy;
    public Type type;
    public GameObject[] Slime;
    public Transform RayOrigin;
    bool Dead;
    public bool IsShow;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
        enemy = GetComponent<Enemy>();
        if (!IsShow)
        {
            animator.SetBool("IsJump", true);
        }
    }

    void Update()
    {
        if (IsShow)
        {
            if (CameraMove.instance.IsStart)
            {
                Destroy(gameObject);
            }
        }

        RaycastHit hit;
        if (Physics.Raycast(new Ray(RayOrigin.position, new Vector3(1f, 0f, 0f)), out hit, 1.5f, 1 << 10))
        {
            animator.SetBool("IsAttack", true);
            targetplant = hit.collider.gameObject.GetComponent<Plants>();
            targetPlayer = hit.collider.gameObject.GetComponent<Player_Steve>();
        }
        else
        {
            animator.SetBool("IsAttack", false);
            targetplant = null;
            targetPlayer = null;
        }
        #region 生成小怪
        // Dead makes the split happen once, although enemy.IsDead stays true on later frames; the
        // smallest size has nothing smaller to split into.
        if (enemy.IsDead && !Dead && type != Type.small)
        {
            // Children are placed 2 units away in z; a slime at z = 12 produces children at z = 14
            // and z = 10.
            if (transform.position.z > 9f && transform.position.z < 15f)
            {
                // Slime[0] is moved before each Instantiate, so each clone starts at the new spot.
                Slime[0].transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 2f);
                Instantiate(Slime[0]);
                Slime[0].transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 2f);
                Instantiate(Slime[0]);
                LevelManager.instance.MonsterSummonCount += 2;
            }
            // Below z = 9 only the +z child is made, and above z = 15 only the -z child; at
            // exactly 9 or 15 none of the three tests match and nothing spawns.
            if (transform.position.z < 9f)
            {
                Slime[0].transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 2f);
                Instantiate(Slime[0]);
                LevelManager.instance.MonsterSummonCount += 1;
            }
            if (transform.position.z > 15f)
            {
                Slime[0].transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 2f);
                Instantiate(Slime[0]);
                LevelManager.instance.MonsterSummonCount += 1;
            }

            Dead = true;
        }
        #endregion
    }

    private void FixedUpdate()
    {
        if (!IsShow)
        {
            rb.velocity = new Vector3(NowSpeed, rb.velocity.y, rb.velocity.z);
        }
    }

    public void JumpSpeedUp()
    {
        NowSpeed = MoveSpeed;
    }

    public void JumpSpeedDown()
    {
        NowSpeed = 0f;
    }

    public void Attack()
    {
        if (targetPlayer != null)
        {
            targetPlayer.Hurt((int)Damage);
        }
        if (targetplant != null)
        {

            // Damage is a float, so the cast truncates it; for example, 2.7 deals 2.
            targetplant.Hurt((int)Damage, AttackSound[Random.Range(0, AttackSound.Length)]);
        } 
    }
}
