/*
 * Walks a ranged enemy along +x and switches it to shooting when a layer-10 target is within 14
 * units of ShootPoint. Shoot clones Arrow at ShootPoint. FixedUpdate applies MoveSpeed as x
 * velocity unless IsShow is set, and IsShow objects are destroyed once CameraMove reports the
 * start.
 */
using UnityEngine;

public class Enemy_Skeleton : MonoBehaviour
{
    private BoxCollider m_SkeletonCollider;
    private Animator animator;
    private Rigidbody rb;
    private Enemy enemy;

    public GameObject Arrow;
    public Transform ShootPoint;
    public float MoveSpeed;

    public MeshRenderer meshrender;
    public SkinnedMeshRenderer skinned;
    public bool IsShow;

    void Start()
    {
        m_SkeletonCollider = GetComponent<BoxCollider>();
        enemy = GetComponent<Enemy>();
        animator = GetComponent<Animator>();
        if (!IsShow)
        {
            animator.SetBool("IsWalk", true);
        }
        rb = GetComponent<Rigidbody>();    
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

        // Copies the mesh renderer's colour to the skinned renderer every frame, so any tint on
        // the former shows on both parts.
        skinned.material.color = meshrender.material.color;
        if (enemy.IsDead)
        {
            m_SkeletonCollider.enabled = false;
        }
        RaycastHit hit;
        // Shoots only once x is past 8 and a target lies within 14 units; elsewhere it walks at 0.8
        // while alive.
        if (Physics.Raycast(new Ray(ShootPoint.position, new Vector3(1f, 0f, 0f)), out hit, 14f, 1 << 10) && transform.position.x > 8f)
        {
            animator.SetBool("IsShoot", true);
            MoveSpeed = 0f;
        }
        else
        {
            animator.SetBool("IsShoot", false);
            // Death only stops the walk here; MoveSpeed is set to 0.8 or 0 every frame rather than
            // kept from the Inspector.
            MoveSpeed = enemy.IsDead ? 0f : 0.8f;
        }      
    }

    private void FixedUpdate()
    {
        if (!IsShow)
        {
            rb.velocity = new Vector3(MoveSpeed, rb.velocity.y, rb.velocity.z);
        }
    }

    public void Shoot()
    {
        // Moves the prefab itself before cloning, so the arrow starts at ShootPoint.
        Arrow.transform.position = ShootPoint.transform.position;
        Instantiate(Arrow);
    }


}
