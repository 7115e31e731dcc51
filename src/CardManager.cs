using UnityEngine;

/// <summary>
/// Tracks how many cards are in the deck by counting children of CardGroup.
/// </summary>
public class CardManager : MonoBehaviour
{
    public int MaxCardAmount;
    public int NowCardAmount;

    public static CardManager instance;
    public Transform CardGroup;
    
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        NowCardAmount = CardGroup.childCount;
    }
}
