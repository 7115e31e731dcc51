/*
 * Displays and edits one bag slot. Update shows the sprite and any count above 1, and hides the
 * image once the amount runs out. FixedUpdate draws a durability bar and consumes worn items. A
 * left click hands the cursor's item and this slot's item, with its GameObject, to
 * ItemExChangeCenter and sets IsSwap. A right click during an exchange passes the ID and amount to
 * ExchangerEnter and empties the slot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// One bag slot: shows its item as ItemDrag does, swaps it with the cursor's item on a left click
/// and, while the exchanger is open, sells it at once on a right click.
/// </summary>
public class Slot : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public int ItemID;
    public int Amount;
    public int MaxAmount;
    public Sprite sprite;
    public int Itemdurable;
    public int ItemMaxDurable;
    public BagHighLight targetHighLight;
    public Text text;
    private Image thisImage;
    private GameObject[] DurableBar;
    private Image Bar;

    void Start()
    {
        thisImage = GetComponent<Image>();
        // Element 0 is the bar's background child and element 1 the fill child inside it, both
        // found by name, so renaming either in the hierarchy makes Start throw.
        DurableBar = new GameObject[2];
        DurableBar[0] = transform.Find("底子").gameObject;
        DurableBar[1] = DurableBar[0].transform.Find("耐久条").gameObject;
        Bar = DurableBar[1].GetComponent<Image>();
    }

    void Update()
    {
        // A slot whose amount falls below 1 is empty.
        if (Amount < 1)
        {
            ItemID = 0;
            // Alpha 0 hides the image without disabling the component.
            thisImage.color = new Vector4(1F, 1F, 1F, 0F);
        }
        else
        {
            thisImage.color = new Vector4(1F, 1F, 1F, 1F);
        }
        thisImage.sprite = sprite;

        if (Amount < 2)
        {
            // A single item shows no count.
            text.text = null;
        }
        else
        {
            text.text = Amount.ToString();
        }
    }

    private void FixedUpdate()
    {
        if (Itemdurable != 0)
        {
            // Example: 30 of 100 durability gives a fill of 0.3, which the checks below paint
            // yellow; at 0 the last fill is kept.
            Bar.fillAmount = (float)Itemdurable / (float)ItemMaxDurable;
        }

        // The bar shows only for partly worn items; full or zero durability hides it.
        DurableBar[0].SetActive(Itemdurable < ItemMaxDurable && Itemdurable > 0);
        DurableBar[1].SetActive(Itemdurable < ItemMaxDurable && Itemdurable > 0);

        // A worn-out tool loses one of its amount.
        if (Itemdurable <= 0 && ItemID != 0)
        {
            // Repeats every fixed step while durability stays at or below zero, until Update sees
            // the amount below 1 and clears ItemID.
            Amount -= 1;
        }

        if (Bar.fillAmount < 1 && Bar.fillAmount > 0.5f)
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
        ItemID = ID;
        Amount = amount;
        MaxAmount = maxAmount;
        this.sprite = sprite;
        Itemdurable = durable;
        ItemMaxDurable = maxDurable;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            ItemDrag drag = ItemDrag.Instance;
            ItemExChangeCenter.Instance.ReceiveFromInfo(drag.ItemId, drag.ItemAmount, drag.ItemMaxAmount, drag.thisImage.sprite, drag.ItemDurable, drag.ItemMaxDurable);
            ItemExChangeCenter.Instance.ReceiveToInfo(ItemID, Amount, MaxAmount, sprite, gameObject, Itemdurable, ItemMaxDurable);
            ItemExChangeCenter.Instance.IsSwap = true;
        }
        if (eventData.button == PointerEventData.InputButton.Right && Intro.instance.IsExchange)
        {
            ExchangerEnter.Instance.AddValueForFast(ItemID, Amount);
            ItemID = 0;
            Amount = 0;
            // MaxAmount, sprite and ItemMaxDurable keep their old values; Update hides the image
            // because Amount is now 0.
            Itemdurable = 0;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        targetHighLight.isHighLight = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        targetHighLight.isHighLight = false;
    }
}
