/*
 * Walks an enemy along +x and stops to attack when a layer-10 object is within 2 units of
 * RayOringin. Attack then hurts the target cached by Update. FixedUpdate writes NowSpeed into x
 * velocity unless IsShow is set. On death, MoveSpeed becomes zero and every collider in colliders
 * is turned off.
 */
using UnityEngine;

public class Enemy_Spider : MonoBehaviour
{
    private Rigidbody rb;
    private Enemy enemy;
    public float Damage;
    public float MoveSpeed;
    public Transform RayOringin;
    private float NowSpeed;
    private Animator animator;
    public Collider[] colliders;
    private Plants targetplant;
    private Player_Steve targetPlayer;
    public AudioClip[] AttackSound;
    public bool IsShow;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Set here so the first FixedUpdate moves at full speed before Update has run.
        NowSpeed = MoveSpeed;
        animator = GetComponent<Animator>();
        enemy = GetComponent<Enemy>();
        if (!IsShow)
        {
            animator.SetBool("IsWalk", true);
        }
    }

    void Update()
    {
        RaycastHit hit;
        if (Physics.Raycast(new Ray(RayOringin.position, new Vector3(1f, 0f, 0f)),out hit, 2f,1 << 10))
        {
            NowSpeed = 0f;
            animator.SetBool("IsAttack", true);
            targetplant = hit.collider.gameObject.GetComponent<Plants>();
            targetPlayer = hit.collider.gameObject.GetComponent<Player_Steve>();
        }
        else
        {
            NowSpeed = MoveSpeed;
            animator.SetBool("IsAttack", false);
            targetplant = null;
            targetPlayer = null;
        }

        if (enemy.IsDead)
        {
            // With MoveSpeed at zero, the else branch above sets NowSpeed to 0 from the next frame
            // on.
            MoveSpeed = 0f;
            for(int i =0; i< colliders.Length; i++)
            {
                colliders[i].enabled = false;
            }
        }
        if (IsShow)
        {
            if (CameraMove.instance.IsStart)
            {
                Destroy(gameObject);
            }
        }
    }

    private void FixedUpdate()
    {
        if (!IsShow)
        {
            rb.velocity = new Vector3(NowSpeed, rb.velocity.y, rb.velocity.z);
        }
    }

    public void Attack()
    {
        if (targetPlayer != null)
        {
            // The cast truncates toward zero, so a Damage of 1.9 deals 1.
            targetPlayer.Hurt((int)Damage);
        }
        if(targetplant != null)
        {
            targetplant.Hurt((int)Damage, AttackSound[Random.Range(0, AttackSound.Length)]);
        }
    }
}
