/*
 * Animates one heart frame of the health bar. It shows the Hit sprite while HeartManager reports a
 * hurt or heal flash, and the Normal sprite otherwise. It sets the Animator integer "IsShake" from
 * the heart's Up or Down role: Up hearts get 1 and Down hearts get 0 while hurt or low on health,
 * and both get 2 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Heart : MonoBehaviour
{
    public Sprite Normal;
    public Sprite Hit;
    
    [HideInInspector]
    public Image thisimage;

    [HideInInspector]
    public bool IsShake;

    private Animator thisanimator;

    public UporDown upor;
    public enum UporDown
    {
        Up,
        Down
    }
    

    // Start is called before the first frame update
    void Start()
    {
        IsShake = true;
        thisimage = GetComponent<Image>();
        thisanimator = GetComponent<Animator>();
        // The integer overload of Random.Range leaves out the upper bound, so the starting value
        // is 0 or 1.
        thisanimator.SetInteger("IsShake", Random.Range(0, 2));
    }

    // Update is called once per frame
    void Update()
    {

        if(HeartManager.instance.HurtShake || HeartManager.instance.IsHeal)
        {
            thisimage.sprite = Hit;
        }
        else
        {
            thisimage.sprite = Normal;
        }

        switch(upor)
        {
            case UporDown.Up:
                // Health below 6 means fewer than three full hearts, since each heart holds two
                // points.
                if(HeartManager.instance.HurtShake || Player_Steve.Instance.Health < 6)
                {
                    thisanimator.SetInteger("IsShake", 1);
                }
                else
                {
                    thisanimator.SetInteger("IsShake", 2);
                }          
                break;
            case UporDown.Down:
                if(HeartManager.instance.HurtShake || Player_Steve.Instance.Health < 6)
                {
                    thisanimator.SetInteger("IsShake", 0);
                }
                else
                {
                    thisanimator.SetInteger("IsShake", 2);
                }
                break;
        }
    }
}
