/*
 * Projectile moving along its local -x at BulletSpeed. On hitting a layer 8 object it plays a
 * random hit clip, removes itself and hurts that object's Enemy. It is also removed once x drops
 * below 5.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float BulletSpeed;
    public int Damage;
    public AudioClip[] HitSound;
    void Start()
    {

    }


    void Update()
    {
        transform.Translate(-BulletSpeed * Time.deltaTime, 0, 0);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 8)
        {
            SoundManager.Instance.audioSource.PlayOneShot(HitSound[Random.Range(0, HitSound.Length)]);
            Destroy(gameObject);
            other.gameObject.GetComponent<Enemy>().Hurt(Damage);
        }
    }
    private void FixedUpdate()
    {
        if (transform.position.x < 5)
        {
            Destroy(gameObject);
        }
    }
}
