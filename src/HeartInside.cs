/*
 * Fills one heart of the health bar with HeartManager's Full, Half or empty sprite. The enum value
 * k picks which heart it is, covering health points 2k+1 and 2k+2.
 */
using UnityEngine;
using UnityEngine.UI;


public class HeartInside : MonoBehaviour
{
    [HideInInspector]
    public Image thisimage;

    public Heart heart;
    public enum Heart
    {
        H0,
        H1,
        H2,
        H3,
        H4,
        H5,
        H6,
        H7,
        H8,
        H9
    }

    // Start is called before the first frame update
    void Start()
    {
        thisimage = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
    
        // Example for H2 (k = 2): health 6 or more shows full, 5 shows half, and 4 or less shows
        // empty.
        if(Player_Steve.Instance.Health >= 2 * ((int)heart + 1))
        {
                thisimage.sprite = HeartManager.instance.Full;    
            
        }
        if(Player_Steve.Instance.Health == 2 * ((int)heart + 1) - 1)
        {
                thisimage.sprite = HeartManager.instance.Half;                   
        }
        if(Player_Steve.Instance.Health <= 2 * ((int)heart + 1) - 2)
        {
                thisimage.sprite = HeartManager.instance.Nullsprite;
        }

    }
}
