/*
 * Plays a scripted dialogue line by line. Start shows entry 0 of the text, animation and voice
 * arrays. Each later mouse click, taken at most once per second, shows the next entry. Once every
 * line has been shown, the "Over" animator flag and TalkOver are set, and clicks stop advancing.
 */
using UnityEngine;
using UnityEngine.UI;


public class TalkManager : MonoBehaviour
{
    public static TalkManager instance;

    [HideInInspector]
    public Text text;
    [HideInInspector]
    public Animator animator;

    [HideInInspector]
    public bool TalkOver;

    [Header("Set")]
    public AudioClip[] DaveTalk;
    public string[] TextString;
    /// <summary>
    /// These three arrays are read at the same index, so each needs at least as many entries as
    /// TextString.
    /// </summary>
    public int[] AnimPlayOrder;

    /// <summary>
    /// This starts at 1 because Start already shows entry 0. With three strings, two clicks show
    /// entries 1 and 2 and leave it at 3, which ends the talk.
    /// </summary>
    private int textCount = 1;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;

        text.text = TextString[0];
        timer = Time.time;

        animator.SetInteger("Say", AnimPlayOrder[0]);
        SoundManager.Instance.audioSource.PlayOneShot(DaveTalk[0]);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0) && !TalkOver && (timer + 1f < Time.time))
        {
            timer = Time.time;

            animator.SetInteger("Say", AnimPlayOrder[textCount]);
            SoundManager.Instance.audioSource.PlayOneShot(DaveTalk[textCount]);

            text.text = TextString[textCount];

            textCount++;           
        }

        if(textCount >= TextString.Length)
        {
            animator.SetBool("Over", true);            
            TalkOver = true;
        }
    }
}
