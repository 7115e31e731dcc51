/*
 * Swaps items between a slot and the dragged icon. Callers store the held item with
 * ReceiveFromInfo and the slot's item with ReceiveToInfo, then set IsSwap. The next Update
 * schedules InfoTransform, which puts the held item into the slot and the slot's item into
 * ItemDrag.
 */
using UnityEngine;

public class ItemExChangeCenter : MonoBehaviour
{
    public static ItemExChangeCenter Instance;
    public Sprite fromSprite;
    public Sprite toSprite;

    public int fromAmount;
    public int toAmount;

    public int fromMaxAmount;
    public int toMaxAmount;

    public int fromID;
    public int toID;

    public int fromDurable;
    public int toDurable;

    public int fromMaxDurable;
    public int toMaxDurable;
    
    public bool IsSwap;

    public GameObject target;
    public Slot[] slots;

    public bool IsDrag;
        
    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if(IsSwap)
        {
            // IsSwap is cleared at once, so each request schedules only one transfer, which runs
            // about a frame later.
            Invoke("InfoTransform", Time.deltaTime);
            IsSwap = false;
        }
    }

    public void ReceiveFromInfo(int ID, int amount, int maxAmount, Sprite sprite, int durable, int maxDurable)
    {
        fromAmount = amount;
        fromID = ID;
        fromMaxAmount = maxAmount;
        fromSprite = sprite;

        fromDurable = durable;
        fromMaxDurable = maxDurable;
    }

    /// <summary>
    /// gameobj must carry a Slot component, because InfoTransform writes into it.
    /// </summary>
    public void ReceiveToInfo(int ID, int amount, int maxAmount, Sprite sprite, GameObject gameobj, int durable, int maxDurable)
    {
        toAmount = amount;
        toID = ID;
        toMaxAmount = maxAmount;
        toSprite = sprite;
        target = gameobj;

        toDurable = durable;
        toMaxDurable = maxDurable;
    }

    void InfoTransform()
    {
        // Both writes use data stored earlier, so neither side overwrites the other before it is
        // read.
        target.GetComponent<Slot>().AcceptItemInfo(fromID, fromAmount, fromMaxAmount, fromSprite, fromDurable, fromMaxDurable);
        ItemDrag.Instance.AcceptItemInfo(toID, toAmount, toMaxAmount, toSprite, toDurable, toMaxDurable);
    }




}
