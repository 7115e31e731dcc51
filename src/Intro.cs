/*
 * Runs the bag panel. Start links the 36 children under "Inventory" to the 36 under "Highlight" by
 * index, so each Slot knows its highlight. It also switches the panel between inventory and
 * exchanger modes. It keeps an integer point Value, shown as text and as a fill bar, which
 * AddValue and LoseValue change.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class Intro : MonoBehaviour
{
    public BagHighLight[] highLights;

    public Slot[] slots;
    public static Intro instance;

    public Image InventoryImage;
    public Sprite InventorySprite;
    public Sprite ExChangerSprite;
    public bool IsExchange;
    public GameObject Exchanger;

    public int Value;
    public int MaxValue;
    public Image Bar;
    public Text ValueText;

    // Start is called before the first frame update
    void Start()
    {
        // Every scene except build index 1 opens in exchanger mode.
        if(SceneManager.GetActiveScene().buildIndex != 1)
        {
            IsExchange = true;
            Exchanger.SetActive(true);
        }

        instance = this;
        gameObject.SetActive(true);

        // This needs at least 36 children under each container and arrays that already hold at
        // least 36 entries.
        for (int i = 0; i<36; i++)
        {
            slots[i] = transform.Find("Inventory").transform.GetChild(i).gameObject.GetComponent<Slot>();
        }
        for(int i = 0;i<36; i++)
        {
            highLights[i] = transform.Find("Highlight").transform.GetChild(i).gameObject.GetComponent<BagHighLight>();
        }
        for(int i =0;i<36;i++)
        {
            slots[i].targetHighLight = highLights[i];
        }

        // The call is by name with a short delay, so the bag flag is cleared after this Start
        // returns rather than inside it.
        Invoke("CloseBag", 0.01f);

    }

    // Update is called once per frame
    void Update()
    {
        ValueText.text = Value.ToString();

        if (IsExchange)
        {
            InventoryImage.sprite = ExChangerSprite;
        }
        else
        {
            InventoryImage.sprite = InventorySprite;
        }

        // Example: Value 30 with MaxValue 120 fills the bar to 0.25.
        Bar.fillAmount = (float)Value / (float)MaxValue;

    }

    public void CloseBag()
    {
        OpenBagButton.Instance.OpenBag = false;
    }

    public void ExchangerButton()
    {
        // Both are flipped together, so the mode and the panel stay matched only while nothing
        // else changes either one.
        IsExchange = !IsExchange;
        Exchanger.SetActive(!Exchanger.activeSelf);

    }

    /// <summary>
    /// Value has no lower bound here. ExchangerSlots checks the balance before calling this.
    /// </summary>
    public void LoseValue(int amount)
    {
        Value -= amount;
    }
    public void AddValue(int amount)
    {
        Value += amount;
    }

}
