/*
 * Holds the sun count and shows it as text. It treats a sunlight x angle between 5 and 175 as day.
 * During the day, once the level has started, it spawns a Sun token every 15 seconds at a random
 * spot.
 */
using UnityEngine;
using UnityEngine.UI;

public class SunManager : MonoBehaviour
{    
    // Start is called before the first frame update
    public static SunManager Instance;
    public int SunCount;
    public Text suncount;
    public GameObject Sun;
    private float timer;
    public bool IsDay;

    void Start()
    {
        // Setting the timer 10 seconds in the past brings the first spawn 5 seconds after start
        // instead of 15.
        timer = Time.time - 10f;
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        suncount.text = SunCount.ToString();

        if(timer + 15 < Time.time && LightManager.instance.Sunlight.eulerAngles.x < 175f 
            && LightManager.instance.Sunlight.eulerAngles.x >5 && CameraMove.instance.IsStart)
        {
            timer = Time.time;
            // The prefab's own transform is moved before copying, so the copy appears there. The
            // integer ranges give x from 16 to 23 and z from 8 to 16.
            Sun.transform.position = new Vector3(Random.Range(16, 24), 20, Random.Range(8, 17));
            Instantiate(Sun);
        }

        if(LightManager.instance.Sunlight.eulerAngles.x < 175f && LightManager.instance.Sunlight.eulerAngles.x > 5)
        {
            IsDay = true;
        }
        else
        {
            IsDay = false;
        }
    }
}
