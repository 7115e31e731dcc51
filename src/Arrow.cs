/*
 * Projectile that flies along world +x and plays its bow clip on spawn. On touching a plant or the
 * player it removes itself and deals Damage, and plants also get a random clip from AttackSound.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    public float Movespeed;
    public int Damage;
    public AudioClip[] AttackSound;
    public AudioClip Bow;
    void Start()
    {
        SoundManager.Instance.audioSource.PlayOneShot(Bow);
    }

    void Update()
    {
        transform.Translate(Movespeed * Time.deltaTime, 0, 0, Space.World);

        if (transform.position.x > 30f)
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Plants"))
        {
            // Destroy takes effect at the end of the frame, so the Hurt call below still runs.
            Destroy(gameObject);
            other.gameObject.GetComponent<Plants>().Hurt(Damage, AttackSound[Random.Range(0, AttackSound.Length)]);
        }
        if (other.gameObject.CompareTag("Player"))
        {
            Destroy(gameObject);
            other.gameObject.GetComponent<Player_Steve>().Hurt(Damage);
        }
    }
}
