/*
 * Boss dash hitbox: each physics step drives it along x at Speed, and it is removed past x 30.
 * Whatever it touches takes damage: plants lose 500 health directly, the player takes 9 and other
 * enemies 400.
 */
using UnityEngine;

public class Attack_Dash : MonoBehaviour
{
    private Rigidbody rb;
    public float Speed;
    public GameObject Self;
    public AudioClip audioc;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Overrides any inspector value, so the giant zombie instance is the one enemy this dash
        // skips.
        Self = Enemy_GiantZombie.instance.gameObject;
    }
    void Update()
    {
        if (transform.position.x > 30)
        {
            Destroy(gameObject);
        }
    }
    void FixedUpdate()
    {
        rb.velocity = new Vector3(Speed, rb.velocity.y, rb.velocity.z);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Plants"))
        {
            other.GetComponent<Plants>().Health -= 500;
            SoundManager.Instance.audioSource.PlayOneShot(audioc);
        }
        if (other.gameObject.CompareTag("Player"))
        {
            other.GetComponent<Player_Steve>().Hurt(9);
        }
        if (other.gameObject.CompareTag("Enemy") && other.gameObject != Self)
        {
            other.GetComponent<Enemy>().Hurt(400);
            SoundManager.Instance.audioSource.PlayOneShot(audioc);
        }
    }
}
