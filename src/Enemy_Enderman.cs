/*
 * Walks an enemy along +x, stops to attack whatever on layer 10 lies within 1 unit, and moves it
 * to a random lane when IsPortl is raised from outside. Update caches the Plants or Player_Steve
 * that the ray hits, and Attack later hurts those cached targets. FixedUpdate applies NowSpeed as
 * x velocity unless IsShow is set, and SetSpeed raises MoveSpeed to MaxMoveSpeed. The roar is
 * throttled through flags stored on SoundManager.
 */
using UnityEngine;

public class Enemy_Enderman : MonoBehaviour
{
    public float MoveSpeed;
    public float MaxMoveSpeed;
    public int Damage;
    private float NowSpeed;
    private Collider _collider;
    private Enemy enemy;
    private Rigidbody rb;
    public Transform RayOrigin;
    [HideInInspector]
    public Animator _animator;
    [HideInInspector]
    public bool IsPortl;
    private Plants targetplant;
    private Player_Steve targetPlayer;
    public AudioClip[] AttackSound;
    public AudioClip Endermanroar;
    public bool IsShow;

    void Start()
    {
        _collider = GetComponent<Collider>();
        _animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
        enemy = GetComponent<Enemy>();
        if (!IsShow)
        {
            _animator.SetBool("IsWalkS", true);
        }
    }

    void Update()
    {
        RaycastHit hit;   
        if (Physics.Raycast(new Ray(RayOrigin.position, new Vector3(1f, 0f, 0f)), out hit, 1f, 1 << 10))
        {
            NowSpeed = 0f;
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

        if (enemy.IsDead)
        {
            // Once MoveSpeed is zero, the else branch above also sets NowSpeed to 0 from the next
            // frame on.
            MoveSpeed = 0f;
            _collider.enabled = false;
        }

        if (IsPortl)
        {
            // The int overload gives 4 to 8, so ThisZ is 8, 10, 12, 14 or 16; for example, 6 gives
            // z = 12.
            int ThisZ = Random.Range(4, 9) * 2;
            // A draw that matches the truncated current z leaves IsPortl true, so a new lane is
            // drawn on the next frame.
            if (ThisZ != (int)transform.position.z)
            {
                // The roar flag is shared on SoundManager; it is cleared here and the time is
                // stored in EnderManRoarTimer.
                if (SoundManager.Instance.EnderRoarCan)
                {
                    SoundManager.Instance.audioSource.PlayOneShot(Endermanroar);
                    SoundManager.Instance.EnderManRoarTimer = Time.time;
                    SoundManager.Instance.EnderRoarCan = false;
                }
                transform.position = new Vector3(transform.position.x,transform.position.y,ThisZ);
                IsPortl = false;
            }
            else
            {
                IsPortl = true;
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

    public void SetSpeed()
    {
        MoveSpeed = MaxMoveSpeed;
    }

    /// <summary>
    /// Uses the targets cached by the latest Update; a player and a plant can both be hurt in one
    /// call.
    /// </summary>
    public void Attack()
    {
        if (targetPlayer != null)
        {
            targetPlayer.Hurt(Damage);
        }
        if (targetplant != null)
        {
            targetplant.Hurt(Damage, AttackSound[Random.Range(0, AttackSound.Length)]);
        } 
    }

    
}
