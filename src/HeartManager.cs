/*
 * Holds the shared hurt and heal flash timers and the heart sprites used by the heart icons. Other
 * code sets a timer, such as 1.5 from Player_Steve, and Update counts it down each frame. A flag
 * is true only while its timer is above 1.
 */
using UnityEngine;

public class HeartManager : MonoBehaviour
{
    public static HeartManager instance;

    [HideInInspector]
    public Player_Steve player;

    [HideInInspector]
    public float HurtTimer;

    [HideInInspector]
    public bool HurtShake;

    [HideInInspector]
    public bool IsHeal;

    [HideInInspector]
    public float HealTimer;

    public Sprite Full;
    public Sprite Half;
    public Sprite Nullsprite;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_Steve>();
        // The static instance is only set here in Start.
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        
        if(HurtTimer >0)
        {
            HurtTimer -= Time.deltaTime;
        }

        // Example: a timer set to 1.5 keeps the flag true for about the first half second.
        if(HurtTimer > 1)
        {
            HurtShake = true;
        }
        else
        {
            HurtShake = false;
        }

        if(HealTimer > 0)
        {
            HealTimer -= Time.deltaTime;
        }

        if(HealTimer > 1)
        {
            IsHeal = true;
        }
        else
        {
            IsHeal = false;
        }
    }
}
