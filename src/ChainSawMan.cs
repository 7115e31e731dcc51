/*
 * Sets a constant velocity of 4 along world x each physics step, zeroing y and z, and plays its
 * two clips together once, about 0.1 seconds after Start.
 */
using UnityEngine;

public class ChainSawMan : MonoBehaviour
{
    private Rigidbody rb;
    public AudioClip[] audioClips;
    private float timer;
    private bool soundPlayed;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        timer = Time.time;
    }

    void FixedUpdate()
    {
        rb.velocity = new Vector3(4, 0, 0);
    }
    void Update()
    {
        if (!soundPlayed && timer + 0.1f < Time.time)
        {
            SoundManager.Instance.audioSource.PlayOneShot(audioClips[0]);
            SoundManager.Instance.audioSource.PlayOneShot(audioClips[1]);
            soundPlayed = true;
        }
    }
}
