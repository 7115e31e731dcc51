/*
 * Sets the volumes of the sound-effect sources and the music sources from two sliders every frame,
 * and raises a readiness flag for each special sound once its cooldown window has passed. Start
 * sets the cooldown timers and the single shared instance; Update then compares each timer with
 * Time.time.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource audioSource;
    public AudioSource audioSource_lower;



    #region 特殊音效时间检测
    public float EatSoundTimer;
    public bool EatSoundCan;

    public float EnderManRoarTimer;
    public bool EnderRoarCan;

    public float PortalTimer;
    public bool PortalCan;    

    public float EnemyHurtTimer;
    public bool EnemyHurtCan;
    #endregion

    #region 音量调节所涉及东西
    public Slider sliderValue; //所有音效的主控

    public Slider SliderValueForMusic; //音乐声音调节
    public MusicManager musicManager; //音乐组件
    #endregion

    // Start is called before the first frame update
    void Start()
    {
        Instance = this;

        // The eat, portal and enemy-hurt flags stay false for their first 0.1 or 0.3 seconds. The
        // roar timer is set 20 seconds back, so with a 50-second window the first roar becomes
        // allowed 30 seconds after start.
        EatSoundTimer = Time.time;
        EnderManRoarTimer = Time.time - 20f;
        PortalTimer = Time.time;
        EnemyHurtTimer = Time.time;
    }

    // Update is called once per frame
    void Update()
    {        
        //声音调节
        if(musicManager == null)
        {
            // The lookup only runs while no MusicManager is held, so later frames reuse the found
            // component.
            musicManager = GameObject.FindGameObjectWithTag("MusicManager").GetComponent<MusicManager>();
        }

        audioSource.volume = sliderValue.value;
        // The lower source always plays at half the master slider, so a slider value of 0.8 gives
        // 0.4.
        audioSource_lower.volume = sliderValue.value*0.5f;
        if(musicManager.MainTitle != null)
        {
            musicManager.MainTitle.volume = SliderValueForMusic.value;
        }
        musicManager.audioSource[0].volume = SliderValueForMusic.value;
        musicManager.audioSource[1].volume = SliderValueForMusic.value;

        //检测特殊音效是否可用



        #region 吃到食物的声音
        if (EatSoundTimer + 0.1f < Time.time)
        {
            EatSoundCan = true;
        }
        else
        {
            EatSoundCan = false;
        }
        #endregion
        #region 末影人的嚎叫声
        // Each flag is true only while strictly more than its window has passed since its timer's
        // value.
        if (EnderManRoarTimer + 50f < Time.time)
        {
            EnderRoarCan = true;
        }
        else
        {
            EnderRoarCan = false;
        }
        #endregion

        #region 传送门声音

        if(PortalTimer + 0.3f < Time.time)
        {
            PortalCan = true;
        }
        else
        {
            PortalCan = false;
        }
        #endregion
        #region 敌人受伤声音
        if (EnemyHurtTimer + 0.1f < Time.time)
        {
            EnemyHurtCan = true;
        }
        else
        {
            EnemyHurtCan = false;
        }
        #endregion
    }
}
