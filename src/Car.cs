/*
 * Waits until a short ray on its -x side meets a layer 8 object, then drives along world -x for
 * good. While moving it removes any Enemy-tagged object with under 200 health that it passes, and
 * it removes itself once x drops below 1.
 */
using UnityEngine;

public class Car : MonoBehaviour
{
    private bool IsGo;
    public Transform RayOrigin;

    void Start()
    {

    }


    void Update()
    {
        RaycastHit hit;

        // 1 << 8 limits the 0.2-unit ray to layer 8.
        if (Physics.Raycast(new Ray(RayOrigin.position, new Vector3(-1f, 0, 0)), out hit, 0.2f, 1 << 8))
        {
            IsGo = true;
        }
        if (IsGo)
        {
            transform.Translate(-6f * Time.deltaTime, 0, 0, Space.World);
        }

        if (transform.position.x < 1f)
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy") && IsGo && other.GetComponent<Enemy>().Health < 200)
        {
            SoundManager.Instance.audioSource.PlayOneShot(other.GetComponent<Enemy>().DeathSounds[0]);
            other.GetComponent<Enemy>().SummonSmokeAndStuff();
            Destroy(other.gameObject);
        }
    }
}
