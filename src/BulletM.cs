/*
 * Flies along local -x and hits layer 8 objects like a plain bullet, but also has a lifetime: it
 * is removed after DisTime seconds from Start or once x falls below 5, whichever comes first.
 */
using UnityEngine;

public class BulletM : MonoBehaviour
{
    public float BulletSpeed;
    public int Damage;
    public AudioClip[] HitSound;
    private float Timer;
    public float DisTime;
    void Start()
    {
        Timer = Time.time;
    }

    void Update()
    {
        transform.Translate(-BulletSpeed * Time.deltaTime, 0, 0);
        if (transform.position.x < 5)
        {
            Destroy(gameObject);
        }

        if (Timer + DisTime < Time.time)
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 8)
        {
            SoundManager.Instance.audioSource.PlayOneShot(HitSound[Random.Range(0, HitSound.Length)]);
            Destroy(gameObject);
            // Requires every layer 8 collider it meets to carry an Enemy.
            other.gameObject.GetComponent<Enemy>().Hurt(Damage);
        }
    }
}
