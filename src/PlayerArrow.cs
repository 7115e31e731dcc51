/*
 * Arrow that travels along its own forward axis at 10 units per second. It is removed after 10
 * seconds, below x 0, or on hitting an Enemy-tagged object, which takes 15 damage.
 */
using UnityEngine;

public class PlayerArrow : MonoBehaviour
{

    private float Timer;
    public AudioClip bow;
    private void Start()
    {
        SoundManager.Instance.audioSource.PlayOneShot(bow);
        Timer = Time.time;
    }
    void Update()
    {
        transform.Translate(0f, 0f, 10f * Time.deltaTime, Space.Self);

        if (Timer + 10f < Time.time || transform.position.x < 0)
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            Destroy(gameObject);
            other.gameObject.GetComponent<Enemy>().Hurt(15);
        }
    }
}
