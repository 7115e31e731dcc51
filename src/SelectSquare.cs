using UnityEngine;

/// <summary>
/// Hotbar cursor: keeps SelectCount on the nine slots, wrapping at both ends, and hands the chosen
/// slot's item to the player's hand.
/// </summary>
public class SelectSquare : MonoBehaviour
{
    public static SelectSquare Instance;
    public int SelectCount;
    public Slot[] slots;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (SelectCount > 8)
        {
            SelectCount = 0;
        }
        if (SelectCount < 0)
        {
            SelectCount = 8;
        }
        transform.position = slots[SelectCount].transform.position;
        Player_Item.Instance.GetItem(slots[SelectCount].ItemID);
    }
}
