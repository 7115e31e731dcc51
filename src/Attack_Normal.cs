/*
 * Short-lived melee hitbox: each time it is enabled it stamps the time and turns itself off about
 * 0.1 seconds later. Meanwhile it damages plants, the player and every enemy except Self that it
 * touches.
 */
using UnityEngine;

public class Attack_Normal : MonoBehaviour
{
    private float timer;
    public GameObject Self;
    private void OnEnable()
    {
        timer = Time.time;
    }
    public void Setf()
    {
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (timer + 0.1f < Time.time)
        {
            timer = Time.time;
            gameObject.SetActive(false);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Plants"))
        {
            // Subtracts directly, skipping Plants.Hurt and its sound.
            other.GetComponent<Plants>().Health -= 500;
        }
        if (other.gameObject.CompareTag("Player"))
        {
            other.GetComponent<Player_Steve>().Hurt(9);
        }
        if (other.gameObject.CompareTag("Enemy") && other.gameObject != Self)
        {
            other.GetComponent<Enemy>().Hurt(400);
        }
    }
}
