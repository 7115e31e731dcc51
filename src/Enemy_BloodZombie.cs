/*
 * Zombie that walks along +x until a 1-unit ray ahead meets a layer 10 object. It then stops, sets
 * IsAttack and stores the hit object's Plants and Player_Steve, either of which may be null.
 * Attack deals Damage to whichever was stored. A copy with IsShow set never walks and is removed
 * when the game starts.
 */
using UnityEngine;

public class Enemy_BloodZombie : MonoBehaviour
{   
    private Animator _animator;
    private Rigidbody rb;
    public int Damage;
    public AudioClip[] AttackSound;
    public float MoveSpeed;
    private float NowSpeed;
    public bool IsShow;
    public Transform RayOrigin;
    private Plants targetplant;
    private Player_Steve targetPlayer;
    private Enemy enemy;
    private Collider _collider;
    void Start()
    {
        _animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
        enemy = GetComponent<Enemy>();
        if (!IsShow)
        {
            _animator.SetBool("IsWalk", true);
        }
        _collider = GetComponent<Collider>();
    }

    void Update()
    {
        if (IsShow && CameraMove.instance.IsStart)
        {
            Destroy(gameObject);
        }
        RaycastHit hit;
        // Runs every frame, so the targets always match the latest ray result and are cleared when
        // nothing is ahead.
        if (Physics.Raycast(new Ray(RayOrigin.position, new Vector3(1f, 0, 0)), out hit, 1f, 1 << 10))
        {
            NowSpeed = 0;
            _animator.SetBool("IsAttack", true);
            targetplant = hit.collider.gameObject.GetComponent<Plants>();
            targetPlayer = hit.collider.gameObject.GetComponent<Player_Steve>();
        }
        else
        {
            NowSpeed = MoveSpeed;
            _animator.SetBool("IsAttack", false);
            targetplant = null;
            targetPlayer = null;
        }
    }
    private void FixedUpdate()
    {
        // Only x is overwritten, so gravity still acts on y; a dead enemy keeps whatever velocity
        // it had.
        if (!IsShow && !enemy.IsDead)
        {
            rb.velocity = new Vector3(NowSpeed, rb.velocity.y, rb.velocity.z);
        }
    }
    public void Attack()
    {
        if (targetPlayer != null)
        {
            targetPlayer.Hurt(Damage);
        }
        if (targetplant != null)
        {
            targetplant.Hurt(Damage,AttackSound[Random.Range(0, AttackSound.Length)]);
        }
    }



}
