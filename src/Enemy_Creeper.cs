/*
 * Drives a walking enemy that stops and plays its explosion animation when something on physics
 * layer 10 is within 2 units ahead. Update picks NowSpeed from a raycast each frame, and
 * FixedUpdate writes that speed into the rigidbody's x velocity while keeping y and z. EnableBox
 * and the two sound methods turn on the blast object, count the kill, spawn particles and play
 * clips. With IsShow set, the creeper does not move and is destroyed once CameraMove reports the
 * start.
 */
using UnityEngine;

public class Enemy_Creeper : MonoBehaviour
{
    private Enemy enemy;
    private Rigidbody rb;
    private Collider _collider;

    public GameObject BoomBox;
    private Animator _animator;
    public float MoveSpeed;
    private float NowSpeed;
    public Transform RayOrigin;
    [Header("音效")]

    public AudioClip ReadyBoom;
    public AudioClip[] BoomSound;
    [Header (" 粒子特效")]
    public GameObject Partical;
    [Space(10)]
    public bool IsShow;

    private void Start()
    {
        _animator = GetComponent<Animator>();
        enemy = GetComponent<Enemy>();
        rb = GetComponent<Rigidbody>();
        _collider = GetComponent<CapsuleCollider>();
        if (!IsShow)
        {
            _animator.SetBool("IsRun", true);
        }
    }
    private void Update()
    {
        if (IsShow)
        {
            if (CameraMove.instance.IsStart)
            {
                Destroy(gameObject);
            }
        }
        if (enemy.IsDead)
        {
            // Zeroing MoveSpeed instead of NowSpeed makes the else branch below also give 0, so a
            // dead creeper stays still.
            MoveSpeed = 0f;
            _collider.enabled = false;
        }

        RaycastHit hit;
        // Ray along +x, 2 units long, masked to layer 10 only (1 << 10 = 1024).
        if (Physics.Raycast(new Ray(RayOrigin.position, new Vector3(1f, 0f, 0f)),out hit, 2f,1 << 10))
        {
            NowSpeed = 0f;
            _animator.SetBool("IsBoom", true);
        }
        else
        {
            NowSpeed = MoveSpeed;
            _animator.SetBool("IsBoom", false);
        }
    }
    private void FixedUpdate()
    {
        if (!IsShow)
        {
            rb.velocity = new Vector3(NowSpeed, rb.velocity.y, rb.velocity.z);
        }
    }

    public void EnableBox()
    {
        CameraMove.instance.IsCameraShake = true;
        BoomBox.SetActive(true);
        LevelManager.instance.MonsterKillCount += 1;
        Destroy(gameObject, 0.1f);
    }

    public void SoundReadyBoom()
    {
        SoundManager.Instance.audioSource.PlayOneShot(ReadyBoom);
    }

    public void SoundBoom()
    {
        // Moves the prefab's own transform so the clone made next starts at the creeper.
        Partical.transform.position = this.transform.position;
        Instantiate(Partical); 
        // The int overload excludes the upper bound, so any index from 0 to Length-1 can be
        // picked.
        SoundManager.Instance.audioSource.PlayOneShot(BoomSound[Random.Range(0, BoomSound.Length)]);
    }
}
