/*
 * Converts an item into value on the Intro singleton using fixed rates per item id. AddValue reads
 * the item currently held by ItemDrag and then clears that item's id, amount and durability.
 * AddValueForFast takes the id and amount as arguments and clears nothing. Both methods apply the
 * same rate table.
 */
using UnityEngine;

public class ExchangerEnter : MonoBehaviour
{
    public static ExchangerEnter Instance;

    void Start()
    {
        // Instance is assigned in Start, not Awake, so it is null during other objects' Awake.
        Instance = this;
    }

    void Update()
    {
        
    }

    public void AddValue()
    {
        if (ItemDrag.Instance.ItemId != 0)
        {
            switch (ItemDrag.Instance.ItemId)
            {
                // Ids 3 and 13 pay a flat 10 and 12 whatever the amount; ids 4, 7, 8 and 12
                // multiply the amount by 2, 5, 3 and 2; any other id pays 1 per item. For example,
                // 6 of id 7 adds 30.
                case 3:
                    Intro.instance.AddValue(10);
                    break;
                case 4:
                    Intro.instance.AddValue(2 * ItemDrag.Instance.ItemAmount);
                    break;
                case 7:
                    Intro.instance.AddValue(5 * ItemDrag.Instance.ItemAmount);
                    break;
                case 8:
                    Intro.instance.AddValue(3 * ItemDrag.Instance.ItemAmount);
                    break;
                case 12:
                    Intro.instance.AddValue(2 * ItemDrag.Instance.ItemAmount);
                    break;
                case 13:
                    Intro.instance.AddValue(12);
                    break;
                default:
                    Intro.instance.AddValue(ItemDrag.Instance.ItemAmount);
                    break;
            }
            // Clearing all three fields empties the held item, so calling AddValue again is
            // skipped by the id check.
            ItemDrag.Instance.ItemAmount = 0;
            ItemDrag.Instance.ItemId = 0;
            ItemDrag.Instance.ItemDurable = 0;
        }
    }

    public void AddValueForFast(int ItemID, int ItemAmount)
    {
        switch (ItemID)
        {
            // Id 0 adds nothing, which matches the zero-id check in AddValue.
            case 0:
                break;
            case 3:
                Intro.instance.AddValue(10);
                break;
            case 4:
                Intro.instance.AddValue(2 * ItemAmount);
                break;
            case 7:
                Intro.instance.AddValue(5 * ItemAmount);
                break;
            case 8:
                Intro.instance.AddValue(3 * ItemAmount);
                break;
            case 12:
                Intro.instance.AddValue(2 * ItemAmount);
                break;
            case 13:
                Intro.instance.AddValue(12);
                break;
            default:
                Intro.instance.AddValue(ItemAmount);
                break;
        }
    }
}
