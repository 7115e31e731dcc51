/*
 * Lets the player pick up a win item with a single click while the pointer is over it. Clicks are
 * accepted only after SetPick enables them. A pick starts the "IsPick" animation, hides the music
 * object, plays the first win clip and shows the white object. SetButtona then turns on the
 * buttons and all extra objects.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WinItem : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
    private bool IsEnter;    
    private bool CanPick; //判断是否可以拿  
    private Animator animator;

    public AudioClip[] WinMusic;

    public GameObject music;
    public GameObject white;

    public GameObject[] BUTTONS;
    public GameObject[] Stuff;

    public void OnPointerEnter(PointerEventData eventData)
    {
        IsEnter = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        IsEnter = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (IsEnter && CanPick && Input.GetMouseButtonDown(0))
        {
            animator.SetBool("IsPick", true);
            music.SetActive(false);
            SoundManager.Instance.audioSource.PlayOneShot(WinMusic[0]);

            // Clearing this makes the pick happen once, until SetPick runs again.
            CanPick = false;

            white.SetActive(true);            
        }
    }

    public void SetPick() //在动画播放了后才激活交互
    {
        CanPick = true;
    }

    public void SetButtona()
    {
        // Only the first two buttons are enabled, so BUTTONS needs at least two entries.
        BUTTONS[0].SetActive(true);
        BUTTONS[1].SetActive(true);

        for(int i = 0;i < Stuff.Length; i++)
        {
            Stuff[i].SetActive(true);
        }
    }
}
