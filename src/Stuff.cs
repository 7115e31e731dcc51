/*
 * Item lying in the world that lasts 40 seconds. Within 2.5 units it is pulled toward a point half
 * a unit above the player, and on touching the player it adds itself to SlotManager unless the
 * slots are full.
 */
using UnityEngine;
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(MeshCollider))]
public class Stuff : MonoBehaviour
{
    private Rigidbody rb;
    public enum Type
    {
        empty,
        Zombie_meat,
        boneMeal,
        bow,
        arrow,
        apple,
        bone,
        enderpearl,
        ash,
        iron_bar,
        silk,
        spider_eye,
        slimeball,
        iron_sword,
        final_sword,
        shovel
    }
    public Type type;
    public int MaxAmount;
    public Sprite sprite;
    public int ItemDurable;
    public int ItemMaxDurable;
    public AudioClip pickup;
    Transform PlayerTransform;
    void Start()
    {
        // A MeshCollider on a non-kinematic Rigidbody must be convex.
        GetComponent<MeshCollider>().convex = true;
        Destroy(gameObject, 40);
        rb = GetComponent<Rigidbody>();
        // Uses the first object tagged Player, found once at Start.
        PlayerTransform = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }
    void FixedUpdate()
    {
        Vector3 Direction = transform.position - new Vector3(PlayerTransform.position.x, PlayerTransform.position.y + 0.5f, PlayerTransform.position.z);
        if (Direction.magnitude < 2.5f)
        {
            // Speed scales with distance: at 2 units away the item moves at 6 units per second and
            // slows as it closes in.
            rb.velocity = -Direction * 3;
        }
    }
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player") && !SlotManager.instance.ItemFull)
        {
            // The enum's order gives the item id passed here, so inserting a member shifts every
            // later id.
            SlotManager.instance.AddNewItem((int)type, MaxAmount, sprite, ItemDurable, ItemMaxDurable);
            SoundManager.Instance.audioSource.PlayOneShot(pickup);
            Destroy(gameObject);
        }
    }
}
