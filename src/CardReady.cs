/*
 * Handles one entry in the pre-level card list. Pointer enter and exit events track hover, and a
 * left click while hovering toggles IsSelected. Selecting, when the bar has room, fills the Card
 * template with this entry's data and creates a copy under CardParent. Deselecting destroys that
 * copy. A Card created this way holds a reference back here, so removing it from the bar also
 * clears IsSelected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CardReady : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public int SunConsume;
    public float Cd;
    public GameObject PlantPrefab;
    public Sprite sprite;
    public bool IsSelected;

    [HideInInspector]
    public AudioClip[] CardPick;

    private bool IsEnter;

    [HideInInspector]
    public Text text;

    [HideInInspector]
    public Image image;

    [HideInInspector]
    public GameObject black;

    [HideInInspector]
    public GameObject Card;

    [HideInInspector]
    public Transform CardParent;

    private GameObject targetCard;

    // Start is called before the first frame update
    void Start()
    {
        image.sprite = sprite;
        text.text = SunConsume.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if(IsSelected)
        {
            black.SetActive(true);
        }
        else
        {
            black.SetActive(false);
        }
        
        // The click is read from the global mouse state and gated by IsEnter, because the pointer
        // handlers below only track hover.
        if(Input.GetMouseButtonDown(0) && IsEnter)
        {
            bool deckFull = false;
            if(!IsSelected)
            {
                if(CardManager.instance.NowCardAmount <CardManager.instance.MaxCardAmount)
                {
                    SoundManager.Instance.audioSource.PlayOneShot(CardPick[0]);
                    // These fields are written on the template itself before it is copied, so each
                    // new Card starts with this entry's data.
                    Card.GetComponent<Card>().Cd = Cd;
                    Card.GetComponent<Card>().SunConsume = SunConsume;
                    Card.GetComponent<Card>().PlantPrefab = PlantPrefab;
                    Card.GetComponent<Card>().sprite = sprite;
                    Card.GetComponent<Card>().cardReady = this;
                    targetCard = Instantiate(Card, CardParent);
                }
                else
                {
                    deckFull = true;
                }
                    
            }

            // On a selecting click IsSelected is still false here, so the copy just made is not
            // destroyed. The toggle only happens at the end.
            if (IsSelected && targetCard != null)
            {
                Destroy(targetCard);
                targetCard = null;
                SoundManager.Instance.audioSource.PlayOneShot(CardPick[1]);
            }


            // When the bar is full, the entry stays unselected and no card is created.
            if (!deckFull)
            {
                IsSelected = !IsSelected;
            }
        }
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        IsEnter = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        IsEnter = false;
    }
}
