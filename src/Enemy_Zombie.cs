/*
 * Drives a melee enemy whose targets come from an AttackBox. It bites a plant or the Player-tagged
 * Player_Steve at most once per 0.8 seconds, and walks when nothing is in reach. Start looks the
 * player up by tag, so an object tagged Player that has Player_Steve must exist. FixedUpdate uses
 * half of MoveSpeed as x velocity, so walking speeds of 1.2 and 1 become 0.6 and 0.5.
 */
using UnityEngine;

public class Enemy_Zombie : MonoBehaviour
{
    [HideInInspector]  
    public AttackBox attackBox;
    public float MoveSpeed;
    public int Damage;
    private Animator _animator;
    private Rigidbody rb;
    private Player_Steve player;
    private Enemy enemy;
    private float EatTimer;
    private Plants TargetPlant;
    private CapsuleCollider capsulecolli;

    [HideInInspector]
    public AudioClip[] AttackSoud;
    public bool IsShow;
    [HideInInspector]
    public AudioClip[] FalldOwn;

    private void Start()
    {
        _animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_Steve>();
        enemy = GetComponent<Enemy>();
        capsulecolli = GetComponent<CapsuleCollider>();
        if (!IsShow)
        {
            _animator.SetBool("IsWalk", true);
        }
    }

    private void Update()
    {
        if (enemy.IsDead)
        {
            capsulecolli.enabled = false;
            attackBox.gameObject.GetComponent<BoxCollider>().enabled = false;
            MoveSpeed = 0f;
        }
        TargetPlant = attackBox.TargetPlant;
        // Plants are eaten only when the player is not also in the box; when both are present, the
        // player branch below takes over.
        if (attackBox.IsAttackingPlants && !attackBox.IsAttackingPlayer && !enemy.IsDead)
        {
            _animator.SetBool("IsEat", true);
            MoveSpeed = 0f;
            // EatTimer holds the last bite time; a bite at t=2.0 allows the next one only after
            // t=2.8.
            if (EatTimer + 0.8f < Time.time)
            {
                EatTimer = Time.time;
                TargetPlant.Hurt(Damage,AttackSoud[Random.Range(0, AttackSoud.Length)]);
            }
        }

        if (attackBox.IsAttackingPlayer && !enemy.IsDead)
        {
            _animator.SetBool("IsEat", true);
            MoveSpeed = 0f;
            if (EatTimer + 0.8f < Time.time)
            {
                EatTimer = Time.time;

                // An invincible player still uses up the bite timer but takes no damage.
                if (!player.IsInvincible)
                {
                    player.Hurt(Damage);
                }
            }
        }

        if (!attackBox.IsAttackingPlayer && !attackBox.IsAttackingPlants)
        {
            _animator.SetBool("IsEat", false);
            // Walks at 1.2 left of x = 1.5 and at 1 right of it; at exactly 1.5 neither test
            // holds, so MoveSpeed keeps its last value.
            if (!enemy.IsDead && transform.position.x < 1.5)
            {
                MoveSpeed = 1.2f;
            }
            if (!enemy.IsDead && transform.position.x > 1.5)
            {
                MoveSpeed = 1f;
            }
            // Resetting the timer while idle makes the first bite come 0.8 s after contact starts,
            // not at once.
            EatTimer = Time.time;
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
            rb.velocity = new Vector3(MoveSpeed * 0.5f, rb.velocity.y, rb.velocity.z);
        }
    }

    public void FallDownSound()
    {
        SoundManager.Instance.audioSource.PlayOneShot(FalldOwn[Random.Range(0, FalldOwn.Length)]);
    }
}
