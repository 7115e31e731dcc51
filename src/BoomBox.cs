/*
 * Explosion area: anything entering takes damage by tag, with the player taking a fixed 10, plants
 * taking Damage with no sound clip, and enemies taking a fixed 6.
 */
using UnityEngine;

public class BoomBox : MonoBehaviour
{
    public int Damage;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            other.GetComponent<Player_Steve>().Hurt(10);
        }
        if (other.gameObject.CompareTag("Plants"))
        {
            other.GetComponent<Plants>().Hurt(Damage, null);
        }
        if (other.gameObject.CompareTag("Enemy"))
        {
            other.GetComponent<Enemy>().Hurt(6);
        }
    }
}
