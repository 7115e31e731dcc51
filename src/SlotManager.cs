using UnityEngine;

/// <summary>
/// The bag's 36 slots: adds new items and tells whether the bag is full and where the arrows are.
/// </summary>
public class SlotManager : MonoBehaviour
{
    public static SlotManager instance;
    public Slot[] slots;
    public bool ItemFull;
    public bool HasArrow;
    public Slot targetArrow;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        ItemFull = true;
        HasArrow = false;
        for (int i = 0; i < slots.Length; i++)
        {
            if (slots[i].ItemID == 0)
            {
                ItemFull = false;
            }
            // Arrows are item 4; the first slot holding them is the one shots draw from.
            if (slots[i].ItemID == 4 && !HasArrow)
            {
                HasArrow = true;
                targetArrow = slots[i];
            }
        }
    }

    /// <summary>
    /// Adds one item onto a stack of the same id below its maximum, else into the first empty slot.
    /// </summary>
    public bool AddNewItem(int ID, int MaxAmount, Sprite sprite, int durable, int maxDurable)
    {
        for (int i = 0; i < slots.Length; i++)
        {
            if (slots[i].ItemID == ID && slots[i].Amount < slots[i].MaxAmount)
            {
                slots[i].Amount += 1;
                return true;
            }
        }
        for (int i = 0; i < slots.Length; i++)
        {
            if (slots[i].ItemID == 0)
            {
                slots[i].AcceptItemInfo(ID, 1, MaxAmount, sprite, durable, maxDurable);
                return true;
            }
        }
        return false;
    }
}
