/*
 * Trigger zone for an Enderman: a Bullet-tagged object entering sets IsPortl and IsWalkF on it. It
 * also plays a two-part portal sound, 0.1 seconds apart, gated by SoundManager.PortalCan so
 * overlapping triggers do not stack it.
 */
using UnityEngine;

public class Enderman_JudgeBullet : MonoBehaviour
{
    public Enemy_Enderman enderman;
    public AudioClip[] Portal;
    void Start()
    {

    }

    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Bullet"))
        {
            enderman.IsPortl = true;
            enderman._animator.SetBool("IsWalkF",true);
            if (SoundManager.Instance.PortalCan) {
                SoundManager.Instance.audioSource.PlayOneShot(Portal[0]);
                Invoke("PlaySecondPortalSound",0.1f);
                SoundManager.Instance.PortalTimer = Time.time;
                SoundManager.Instance.PortalCan = false;
            }
        }
    }
    public void PlaySecondPortalSound()
    {
        SoundManager.Instance.audioSource.PlayOneShot(Portal[1]);
    }
}
