/*
 * Runs one level. It spaces waves over time, fills a progress bar, shows the big-wave and
 * last-wave banners once each, and declares a win. On a win it records level progress in Setting
 * and saves it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

public static LevelManager instance;
[HideInInspector] public int MonsterSummonCount;
[HideInInspector] public int MonsterKillCount;
[HideInInspector] public GameObject HugeWave;
[HideInInspector] public GameObject LastWave;
[HideInInspector] public AudioClip[] WaveSound;
[HideInInspector] public int WaveCount;
[HideInInspector] public GameObject winobj;
public Image Bar;
public int BigWave;
bool IsBigWave;
public int BigWaveLast;
bool IsBigWaveLast;
public float FirstZombieAppearTime;
private float WaveCountTimer;
[HideInInspector] public bool Win;
private float Between;
public float SpeedUp;
private float Wintimer;
[HideInInspector] public GameObject Chainsawman;
public bool IsBossFight;
public Enemy BossEnemy;
int BossEnemyMaxHealth;

void Awake()
{
    // Sets the boss health used to scale the bar in boss fights: 3000 in hard mode, otherwise
    // 1800.
    if (Setting.Instance.IsHardMode)
    {
        BossEnemyMaxHealth=3000;
    }
    else
    {
        BossEnemyMaxHealth = 1800;
    }
}
	void Start () 
	{
	// The wave interval starts at 45 seconds and shrinks from there.
	Between=45;
    instance=this;
	WaveCount=0;
	}

	void Update () 
	{
	if(Win){Wintimer+=Time.deltaTime;}
	// Chainsawman appears 70 seconds after the win.
	if(Wintimer>70){Chainsawman.SetActive(true);}
	// Without a boss, the bar shows wave progress, e.g. 3 / 10 = 0.3. With a boss it shows damage
	// dealt, e.g. 1 - 900 / 1800 = 0.5.
	if(!IsBossFight){Bar.fillAmount=(float)WaveCount/(float)BigWaveLast;
	                }
	if(IsBossFight)
	{
		Bar.fillAmount=1-(float)BossEnemy.Health/(float)BossEnemyMaxHealth;
	}

	// Shrinks at SpeedUp per second and stops once it is 5 or less.
	if(Between>5&&CameraMove.instance.IsStart)
	{
	Between-=SpeedUp*Time.deltaTime;
	}

	if(CameraMove.instance.IsStart)
	{
	WaveCountTimer+=Time.deltaTime;
	}

	if(WaveCountTimer>FirstZombieAppearTime&&WaveCount==0)
	{
	   WaveCount+=1;
	   WaveCountTimer=0;
	}

	// Timed waves stop at BigWaveLast. Only the kill check below can push WaveCount past it, which
	// the win check needs.
	if(WaveCountTimer>Between&&WaveCount!=BigWaveLast)
	{
	   WaveCountTimer=0;
		WaveCount+=1;
	}

	if(MonsterKillCount>=MonsterSummonCount&&CameraMove.instance.IsStart)
	{
	  // Once every summoned monster is dead, the next wave starts at once. This needs at least one
	  // summon and no win yet.
	  if(MonsterSummonCount!=0&&!Win)
	  {WaveCount+=1;
	  WaveCountTimer=0;}
	}
	
	 if(WaveCount>BigWaveLast&&MonsterKillCount>=MonsterSummonCount&&!IsBossFight)
	 {
		 Win=true;
		 winobj.SetActive(true);
		 // Unlocks the next scene by build index.
		 Setting.Instance.LevelNow=SceneManager.GetActiveScene().buildIndex+1;
		 Setting.Instance.Save();
	 }

	 if(!IsBigWave&&WaveCount==BigWave&&!IsBossFight)
	 {
		 HugeWave.SetActive(true);
		 SoundManager.Instance.audioSource.PlayOneShot(WaveSound[0]);
	     IsBigWave=true;
	 }
		 if(!IsBigWaveLast&&WaveCount==BigWaveLast&&!IsBossFight)
	 {
		 LastWave.SetActive(true);
		 SoundManager.Instance.audioSource.PlayOneShot(WaveSound[0]);
	     IsBigWaveLast=true;
	 }

	 if(IsBossFight&&BossEnemy.Health<1)
	 {
		 Win=true;
		 winobj.SetActive(true);
		 Setting.Instance.LevelNow=10;
		 Setting.Instance.Save();
	 }
	 
	}
}
