using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exchanger entry: buys an item for Value points from Intro's pool.
/// </summary>
public class ExchangerSlots : MonoBehaviour
{
    private Image thisimage;
    public Sprite Itemimage;

    public int Value;
    public int ItemID;
    public int MaxAmount;
    public int ItemDurable;
    public int ItemMaxDurable;

    [HideInInspector]
    public AudioClip Pop;

    [HideInInspector]
    public Image Black;

    public Text text;
    // Start is called before the first frame update
    void Start()
    {
        thisimage = GetComponent<Image>();
        thisimage.sprite = Itemimage;
        text.text = Value.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Dark overlay shows when the price is above the current points.
        if(Value <= Intro.instance.Value)
        {
            Black.color = new Vector4(0, 0,0, 0);
        }
        else
        {
            Black.color = new Vector4(0, 0,0, 0.4f);
        }

    }

    public void ButtonDown()
    {
        // Points are spent only when the item goes into the bag.
        if(Intro.instance.Value>= Value && SlotManager.instance.AddNewItem(ItemID, MaxAmount, Itemimage, ItemDurable, ItemMaxDurable))
        {
            Intro.instance.LoseValue(Value);
            SoundManager.Instance.audioSource.PlayOneShot(Pop);
        }
    }

}
