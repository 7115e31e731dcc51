/*
 * Makes the item icon follow the mouse, carrying an item's id, count and durability. Update keeps
 * it on the cursor, hides it when the count is below one and shows the count from two up.
 * FixedUpdate draws the child durability bar, shows it only for partly worn items, and colours it
 * by fill. ItemExChangeCenter loads new contents through AcceptItemInfo.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ItemDrag : MonoBehaviour
{
    public static ItemDrag Instance;
    public int ItemId;
    public int ItemAmount;
    public int ItemMaxAmount;
    public Text text;
    public Image thisImage;
    public int ItemDurable;
    public int ItemMaxDurable;
    public GameObject[] DurableBar;
    public BagHighLight targetHighLight;
    private Image Bar;
    public Image image;

    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        thisImage = GetComponent<Image>();
        image = GetComponent<Image>();
        DurableBar = new GameObject[2];
        // The bar background and its fill are found by child name, so both children must exist
        // with exactly these names.
        DurableBar[0] = transform.Find("底子").gameObject;
        DurableBar[1] = transform.Find("底子").gameObject.transform.Find("耐久条").gameObject;
        DurableBar[1].GetComponent<Image>().type = Image.Type.Filled;
        DurableBar[1].GetComponent<Image>().fillMethod = Image.FillMethod.Horizontal;
        DurableBar[0].GetComponent<Image>().raycastTarget = false;
        DurableBar[1].GetComponent<Image>().raycastTarget = false;
        Bar = DurableBar[1].GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // Mouse position is in screen pixels and is used directly as the icon's position.
        transform.position = Input.mousePosition;
        if (ItemAmount < 1)
        {
            thisImage.color = new Vector4(1F, 1F, 1F, 0F);     
        }
        else
        {
            thisImage.color = new Vector4(1F, 1F, 1F, 1F);
        }

        //道具显示数量
        if(ItemAmount < 2)
        {
            // A null text shows nothing, so single items show no count.
            text.text = null;
        }
        else
        {
            text.text = ItemAmount.ToString();
        }
    }

    private void FixedUpdate()
    {

        
        // At zero durability the fill is left unchanged rather than being divided out.
        if(ItemDurable != 0)
        {
            Bar.fillAmount = ItemDurable / (float)ItemMaxDurable;
        }
        

        // Example: 10 of 10 hides the bar, and 7 of 10 shows it at 0.7.
        if(ItemDurable >= ItemMaxDurable || ItemDurable <= 0)
        {
            DurableBar[0].SetActive(false);
            DurableBar[1].SetActive(false);
        }
        else
        {
            DurableBar[0].SetActive(true);
            DurableBar[1].SetActive(true);
        }

        // This runs every fixed step, so while durability stays at zero or below on a real item,
        // one item is removed per step until the count reaches 0.
        if(ItemDurable <= 0 && ItemId != 0 && ItemAmount > 0)
        {
            ItemAmount -= 1;
        }

        // Fill above 0.5 is green, above 0.2 is yellow, and below 0.2 is red. Exactly 0.5 or 0.2
        // matches no branch and keeps the previous colour.
        if(Bar.fillAmount <1 && Bar.fillAmount > 0.5f)
        {
            Bar.color = Color.green;
        }
        if (Bar.fillAmount < 0.5f && Bar.fillAmount > 0.2f)
        {
            Bar.color = Color.yellow;
        }
        if (Bar.fillAmount < 0.2f)
        {
            Bar.color = Color.red;
        }
    }

    public void AcceptItemInfo(int ID, int amount, int maxAmount, Sprite sprite, int durable, int maxDurable)
    {
        ItemId = ID;
        ItemAmount = amount;
        ItemMaxAmount = maxAmount;
        thisImage.sprite = sprite;
        ItemDurable = durable;
        ItemMaxDurable = maxDurable;
    }
}
