/*
 * Drives one seed-packet button in the plant bar. Each frame it runs a cooldown shown by the
 * "Black" fill overlay, which becomes the CanSelect flag. It then shades the "Black2" overlay from
 * the shared PlantCenter selection and the SunManager sun count. OnbuttonDown uses those flags to
 * pick or drop this card as the one to plant. During card choosing, the same click removes a card
 * that a CardReady entry created.
 */
using UnityEngine;
using UnityEngine.UI;

public class Card : MonoBehaviour
{
    [HideInInspector]
    public AudioClip CardSound;

    [HideInInspector]
    public AudioClip NoSound;

    public int SunConsume;
    private Text SunConsumeText;

    public float Cd;

    public GameObject PlantPrefab;

    [HideInInspector]
    public float CdTimer;

    private Image black;
    private Image black2;
    private Image PlantsCard;

    public Sprite sprite;

    [HideInInspector]
    public bool CanSelect;

    [HideInInspector]
    public CardReady cardReady;

    // Start is called before the first frame update
    void Start()
    {
        
        PlantsCard = transform.Find("Picture").GetComponent<Image>();
        SunConsumeText = transform.Find("SunConsume").GetComponent<Text>();
        black = transform.Find("Black").GetComponent<Image>();
        black2 = transform.Find("Black2").GetComponent<Image>();
        SunConsumeText.text = SunConsume.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // The timer only counts while the card is not yet selectable and the level has started, so
        // it stops once the card is ready.
        if (CdTimer < Cd && !CanSelect && CameraMove.instance.IsStart)
        {
            CdTimer += 1 * Time.deltaTime;
        }
            // Example: with Cd 5 and CdTimer 4.6 the overlay fill is 0.08, which is under 0.1, so
            // the card becomes selectable just before the timer reaches Cd.
            black.fillAmount = 1 - CdTimer / Cd;
            if(black.fillAmount <0.1f)
            {
                CanSelect = true;
            }
        

        PlantsCard.sprite = sprite;


        // While this card's plant is the one being held, the card is fully covered by a darker
        // 0.7-alpha shade.
        if (PlantCenter.Instance.Plant == PlantPrefab && PlantCenter.Instance.IsSelect)
        {
            black2.fillAmount = 1f;
            black2.color = new Vector4(0f, 0f, 0f, 0.7f);
        }
        else
        {
            black2.color = new Vector4(0f, 0f, 0f, 0.4f);
            // The cooldown check above sets CanSelect back to true every frame once the timer is
            // done. This check comes after it, so a lack of sun still blocks the card.
            if (SunManager.Instance.SunCount < SunConsume)
            {
                CanSelect = false;
                black2.fillAmount = 1;
            }
            else
            {
                black2.fillAmount = 0;
            }
        }

        
    }

    public void OnbuttonDown()
    {
        bool deselected = false;

        // A second click on the card already in the slot cancels the selection instead of choosing
        // it again.
        if (PlantCenter.Instance.cardslot == this)
        {
            PlantCenter.Instance.SetCardF();
            deselected = true;
        }

        if(!deselected)
        {
            if (CanSelect && CameraMove.instance.IsStart)
            {
                SoundManager.Instance.audioSource.PlayOneShot(CardSound);
                PlantCenter.Instance.cardslot = this;
                PlantCenter.Instance.Plant = PlantPrefab;

                PlantCenter.Instance.IsSelect = true;
            }
        }
        // This also runs after the branches above, so any click on a card that is not ready plays
        // the refusal sound.
        if (!CanSelect && CameraMove.instance.IsStart)
        {
            SoundManager.Instance.audioSource.PlayOneShot(NoSound);

        }
        // During card choosing, the click removes the chosen card and frees its source entry.
        // Destroy takes effect at the end of the frame, so the two lines after it still run.
        if(!StartButton.instance.SelectOver && CameraMove.instance.SelectOn && cardReady != null)
        {
            Destroy(gameObject);
            cardReady.IsSelected = false;
            SoundManager.Instance.audioSource.PlayOneShot(CardSound);
        }
    }
}
