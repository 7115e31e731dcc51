/*
 * Controls the player. Update restores health over time, enters the lose state at zero, and turns
 * the body toward dir. FixedUpdate sets dir and the rigidbody velocity from InputCenter's keys, or
 * from Handler's stick when phone control is on. Sweep and Shoot change MoveSpeed and attack
 * flags. Hurt lowers health, tints the meshes red, starts HeartManager's hurt flash and sets
 * IsInvincible until SetColorWhite runs.
 */
using UnityEngine;

public class Player_Steve : MonoBehaviour
{

    private Rigidbody _rigidbody;
    [HideInInspector]
    public Animator _anim;
    [HideInInspector]
    public Vector3 MouseRayPos;
    [HideInInspector]
    public Vector3 dir;
    [HideInInspector]
    public bool IsOpenBag;
    [HideInInspector]
    public bool isSelectUIbutton;
    [HideInInspector]
    public bool isSelectSun;
       

    /// <summary>
    /// 20 points fills the ten two-point hearts shown by HeartInside.
    /// </summary>
    public int Health = 20;
    public float MoveSpeed = 4f;

    [HideInInspector]
    public static Player_Steve Instance;

    public bool a;

    [HideInInspector]
    public GameObject[] IteminHand;

    public GameObject SwordSweep;

    private float HealTimer;

    [HideInInspector]
    public bool IsInvincible;

    [HideInInspector]
    public bool IsEmptyHand;

    public SkinnedMeshRenderer[]Mat;

    private AudioSource audioSource;
    public AudioClip[] HurtClip;
    public AudioClip[] Attack_clip;

    [HideInInspector]
    public bool IsShoot;
    [HideInInspector]
    public bool IsAttack;

    public bool IsDead;
    public bool IsMove;

    public AnimationCurve curve;

    // Start is called before the first frame update
    void Start()
    {
        // Start overwrites MoveSpeed with 5.5, whatever the inspector holds.
        curve = InputCenter.instance.curve;
        MoveSpeed = 5.5f;
        IsInvincible = false;
        Instance = this;
        MouseRayPos = transform.position;       
        _rigidbody = GetComponent<Rigidbody>();
        _anim = GetComponent<Animator>();
        // Starting the timer at the current time delays the first health point by 3 seconds.
        HealTimer = Time.time;
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {        
       
        // One point every 3 seconds while below 20. Example: health 17 reaches 20 after about 9
        // seconds, and each point starts a heart heal flash.
        if(HealTimer + 3f < Time.time && Health < 20)
        {
            HealTimer = Time.time;
            Health += 1;
            HeartManager.instance.HealTimer = 1.5f;
        }

        IsOpenBag = OpenBagButton.Instance.OpenBag;

        // IsDead keeps this from running more than once. A time scale of 0 freezes all scaled
        // time, including deltaTime.
        if(Health < 1 && !IsDead)
        {
            LoseUI.instance.IsLose = true;
            IsDead = true;
            Time.timeScale = 0f;
        }

        // Slerp with 15 times deltaTime turns toward dir smoothly instead of snapping.
        transform.forward = Vector3.Slerp(transform.forward, dir, 15f * Time.deltaTime);
    }


    /// <summary>
    /// Slows the player to 1 for 0.5 seconds while the sweep object is shown, then SetSpeed
    /// restores 5.5.
    /// </summary>
    public void Sweep()
    {
        SwordSweep.SetActive(true);
        _anim.SetBool("IsWave", true);
        MoveSpeed = 1f;
        audioSource.PlayOneShot(Attack_clip[Random.Range(0, Attack_clip.Length)]);
        Invoke("SetSpeed", 0.5f);
        IsAttack = true;
    }

    /// <summary>
    /// While IsShoot is set, the keyboard branch below stops setting velocity and only the aim
    /// branch runs.
    /// </summary>
    public void Shoot()
    {
        _anim.SetBool("IsRShoot", true);
        MoveSpeed = 0f;
        IsShoot = true;
    }

    void SetSpeed()
    {
        MoveSpeed = 5.5f;
    }

    private void FixedUpdate()
    {
        if(!InputCenter.instance.IsPhoneControll)
        {
           
            if (CameraMove.instance.IsStart && !IsShoot)
            {
                float zinput = 0;
                float xinput = 0;

                if (InputCenter.instance.L)
                {
                    xinput = -1;
                }
                if (InputCenter.instance.R)
                {
                    // If left and right are both held, right wins because it is checked last.
                    // Likewise, down wins over up.
                    xinput = 1;
                }
                if (!InputCenter.instance.L && !InputCenter.instance.R)
                {
                    xinput = 0;
                }

                if (InputCenter.instance.Up)
                {
                    zinput = 1;
                }
                if (InputCenter.instance.Down)
                {
                    zinput = -1;
                }
                if (!InputCenter.instance.Up && !InputCenter.instance.Down)
                {
                    zinput = 0;
                }

                // Both axes are negated, so up maps to (0, 0, -1) and left maps to (1, 0, 0).
                dir = new Vector3(-xinput, 0, -zinput);


                if (InputCenter.instance.Up || InputCenter.instance.Down || InputCenter.instance.L || InputCenter.instance.R)
                {
                    _anim.SetBool("Run", true);
                    IsMove = true;
                }
                else
                {
                    _anim.SetBool("Run", false);
                    IsMove = false;
                }

                // A diagonal such as (1, 0, 1) has length about 1.41. Clamping it to 1 keeps
                // diagonal speed the same as straight speed.
                dir = Vector3.ClampMagnitude(dir, 1f);
                _rigidbody.velocity = dir * MoveSpeed;

            }
            if(CameraMove.instance.IsStart && IsShoot && !InputCenter.instance.IsPhoneControll && InputCenter.instance.MouseR)
            {
                RaycastHit hit1;
                Ray rayToMouse = Camera.main.ScreenPointToRay(Input.mousePosition);
                // The mask 1 << 9 hits only layer 9, within 55 units of the camera.
                var isCollider = Physics.Raycast(rayToMouse, out hit1, 55, 1 << 9);

                if (isCollider)
                {
                    // dir includes any height difference to the hit point.
                    dir = hit1.point - transform.position;
                }
            }

        }
        else
        {
            if(CameraMove.instance.IsStart)
            {
                // With the stick at rest, dir keeps its last value, so the player keeps facing the
                // same way.
                if(Handler.instance.InputImport.magnitude != 0)
                {
                    dir = Vector3.ClampMagnitude( - new Vector3( Handler.instance.InputImport.x, 0,Handler.instance.InputImport.y ), 1);                    
                }
                if(Handler.instance.InputImport.magnitude == 0)
                {
                    _anim.SetBool("Run", false);
                    IsMove = false;
                }
                if(Handler.instance.InputImport.magnitude != 0)
                {
                    _anim.SetBool("Run", true);
                    IsMove = true;
                }
                // Speed is scaled by the curve at the stick distance over 40. Example: a distance
                // of 20 uses the curve's value at 0.5.
                var t = curve.Evaluate(Handler.instance.InputImport.magnitude / 40);
                if(Handler.instance.InputImport.magnitude!=0)
                {
                    _rigidbody.velocity = dir * MoveSpeed * t;
                }
                if(Handler.instance.InputImport.magnitude == 0)
                {
                    _rigidbody.velocity = new Vector3(0,0,0);
                }
            }
        }
    }

    /// <summary>
    /// This needs at least two entries in Mat. The red tint and IsInvincible both last until
    /// SetColorWhite runs 0.5 seconds later.
    /// </summary>
    public void Hurt(int Dam)
    {
        Health -= Dam;
        audioSource.PlayOneShot(HurtClip[Random.Range(0, HurtClip.Length)]);
        for (int i = 0; i < 2; i++)
        {
            Mat[i].material.color = Color.red;
        }
        // A value of 1.5 makes the hearts shake for about half a second, while the timer stays
        // above 1.
        HeartManager.instance.HurtTimer = 1.5f;
        Invoke("SetColorWhite", 0.5f);
        IsInvincible = true;
    }

    void SetColorWhite()
    {        
        for (int i = 0; i < 2; i++)
        {
            Mat[i].material.color = Color.white;
        }
        IsInvincible = false;
    }
}
