/*
 * Runs one collectible sun token. It spins, sinks to a height of 6, and destroys itself 30 seconds
 * after Start. It is collected either by a click whose ray hits it, unless the player is planting,
 * or by the player entering its trigger. Collecting it adds 25 to SunManager's SunCount, after
 * which it flies toward (25, 8, 8) and is destroyed on arrival.
 */
using UnityEngine;

public class Sun : MonoBehaviour
{
    /// <summary>
    /// True until the token is collected. Once false, both collection paths are closed and the
    /// token only flies away.
    /// </summary>
    private bool CanPick = true;
    private SunManager sunmanager;
    private float DestroyTimer;
    public AudioClip PickSound;

    private AudioSource _audio;
    bool TargetPlayer;
    public bool Pick;
    // Start is called before the first frame update
    void Start()
    {
        // The manager is found by the object name "SunManager".
        sunmanager = GameObject.Find("SunManager").GetComponent<SunManager>();
        DestroyTimer = Time.time;

        _audio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
        transform.Rotate(30 * Time.deltaTime, 100 * Time.deltaTime, 40 * Time.deltaTime);
        if (transform.position.y > 6)
        {
            transform.Translate(0, -3f * Time.deltaTime, 0, Space.World);
        }

        // The 30-second lifetime also counts time spent flying away.
        if (DestroyTimer +30f< Time.time)
        {
            Destroy(gameObject);
        }

        if(!CanPick)
        {
            // Lerp with 10 times deltaTime covers a fixed share of the remaining distance each
            // frame, so the token slows as it nears the point.
            transform.position = Vector3.Lerp(transform.position, new Vector3(25, 8, 8), 10f * Time.deltaTime);
        }
        
        if(transform.position.x > 24.5f && transform.position.y > 7.5f && !CanPick)
        {
            Destroy(gameObject);
        }     

        // A left click on the token picks it, unless that click is planting.
        RaycastHit hit;
        if (Input.GetMouseButtonDown(0) && !Player_Steve.Instance.isSelectSun && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider.gameObject == gameObject)
        {
            Pick = true;
        }

        // Pick is set by the click above and used up in the same frame.
        if (Pick && CanPick)
        {
            sunmanager.SunCount += 25;            
            CanPick = false;
            SoundManager.Instance.audioSource.PlayOneShot(PickSound);
            Pick = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Clearing CanPick on either path means a token adds its 25 only once.
        if (other.gameObject.CompareTag("Player") && CanPick && !Pick)
        {
            sunmanager.SunCount+= 25;            
            CanPick = false;
            SoundManager.Instance.audioSource.PlayOneShot(PickSound);
        }
    }
}
