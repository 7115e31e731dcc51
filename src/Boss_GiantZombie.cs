/*
 * Runs the giant zombie boss around its Enemy health. Once the game starts it plays a growl on a
 * random 10 to 15 second cycle, and it raises the IsFakeDeath animator flag each time health drops
 * below a threshold. Hard mode sets health to 3000 and uses four thresholds instead of two. The
 * public methods play sounds, reset animator values, shake the camera, spawn dash and melee
 * attacks, and pick a new z for Enemy_GiantZombie.
 */
using UnityEngine;

public class Boss_GiantZombie : MonoBehaviour
{
    private Animator animator;
    public GameObject Dash;
    public GameObject AtkNormol;
    public GameObject DirtPar;
    public GameObject Partical_Grass;
    public Enemy_GiantZombie egiant;
    public Enemy enemy;
    private bool IsFirstDeath;
    private bool IsSecondDeath;

    private bool Is3rd; private bool Is4th; private bool Is5th;
    public AudioClip[] audioclip;
    private float timer;

    public bool HardMode;
    void Start()
    {
        if (Setting.Instance.IsHardMode)
        {
            // Only hard mode overwrites Health; normal mode keeps the inspector value.
            enemy.Health = 3000;
        }
        animator = GetComponent<Animator>();
        HardMode = Setting.Instance.IsHardMode;
    }
    void Update()
    {
        if (CameraMove.instance.IsStart)
        {
            timer += Time.deltaTime;
        }
        // The bound is redrawn each frame, so the growl fires on the first frame the timer exceeds
        // a fresh draw, somewhere between 10 and 15 seconds.
        if (timer > Random.Range(10f, 15f))
        {
            timer = 0;
            // The integer upper bound is excluded, so clips 1 to 3 are growls; 0 is the thump, 4
            // is death, and 5 and 6 are roars.
            SoundManager.Instance.audioSource_lower.PlayOneShot(audioclip[Random.Range(1, 4)]);
        }
        if (!HardMode)
        {
            if (enemy.Health < 1200 && !IsFirstDeath)
            {
                IsFirstDeath = true;
                animator.SetBool("IsFakeDeath", true);
            }
            //第二次假死
            if (enemy.Health < 600 && !IsSecondDeath)
            {
                IsSecondDeath = true;
                animator.SetBool("IsFakeDeath", true);
            }
        }
        else
        {
            // Each flag lets its threshold fire once. A big hit that crosses several thresholds in
            // one frame sets all their flags, but the animator sees a single raise.
            if (enemy.Health < 2400 && !IsFirstDeath)
            {
                IsFirstDeath = true;
                animator.SetBool("IsFakeDeath", true);
            }
            if (enemy.Health < 1800 && !IsSecondDeath)
            {
                IsSecondDeath = true;
                animator.SetBool("IsFakeDeath", true);
            }
            if (enemy.Health < 1200 && !Is3rd)
            {
                Is3rd = true;
                animator.SetBool("IsFakeDeath", true);
            }
            if (enemy.Health < 600 && !Is4th)
            {
                Is4th = true;
                animator.SetBool("IsFakeDeath", true);
            }
        }

    }
    public void PlaySound_Roar()
    {
        SoundManager.Instance.audioSource.PlayOneShot(audioclip[Random.Range(5, 7)]);
    }
    public void PlaySound_thump()
    {
        SoundManager.Instance.audioSource.PlayOneShot(audioclip[0]);
    }
    public void SetAnimF_Fdeath()
    {
        animator.SetBool("IsFakeDeath", false);
    }
    public void PlaySound_Death()
    {
        SoundManager.Instance.audioSource.PlayOneShot(audioclip[4]);
    }
    public void SetAnimDefault()//在最后一个动画最后一帧中调用
    {
        animator.SetInteger("IsAttack", 0);
    }
    public void CameraShake()
    {
        //在攻击动画调用
        CameraMove.instance.IsCameraShake = true;
    }
    public void SetDirtActive()
    {
        DirtPar.SetActive(true);
        Invoke("SetDirtF", 2);
    }

    private void SetDirtF()
    {
        DirtPar.SetActive(false);
    }

    public void DashAttack()
    {
        // Moves the prefab itself before cloning, so the dash spawns at the boss.
        Dash.transform.position = transform.position;
        Instantiate(Dash);
    }
    public void Attack_Normal()
    {
        Partical_Grass.transform.position = AtkNormol.transform.position;
        Instantiate(Partical_Grass);
        AtkNormol.SetActive(true);
    }
    public void ChangeXX()
    {
        // Random.Range(4, 9) gives 4 to 8, so z becomes 8, 10, 12, 14 or 16, which are the same z
        // values CreateGrid uses.
        egiant.XX = new Vector3(egiant.XX.x, egiant.XX.y, Random.Range(4, 9) * 2);
    }

}
