/*
 * Flame that drifts along local -x at 4 units per second for DisTime seconds. Hits do not consume
 * it, so every Enemy-tagged object it passes takes Damage and triggers FireSound.
 */
using UnityEngine;

public class Fire : MonoBehaviour
{
    public int Damage;
    private float Timer;
    public float DisTime;
    public AudioClip FireSound;
    public AudioClip[] FireStart;
    void Start()
    {
        Timer = Time.time;
        SoundManager.Instance.audioSource.PlayOneShot(FireStart[Random.Range(0, FireStart.Length)]);
    }


    void Update()
    {
        transform.Translate(-4 * Time.deltaTime, 0, 0);

        if (Timer + DisTime < Time.time)
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            SoundManager.Instance.audioSource.PlayOneShot(FireSound);
            other.GetComponent<Enemy>().Hurt(Damage);
        }
    }
}
