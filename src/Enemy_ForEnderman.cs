/*
 * Tracks health for an enemy. When health reaches zero it plays a random death animation, freezes
 * the body, and after a delay spawns smoke and random drops, then removes the object. Hurt
 * subtracts damage, tints child skinned meshes red, and schedules HurtReset to set them back to
 * white. Hurt sounds are limited by a 0.4 second timer. Update checks health each frame and runs
 * Death once, guarded by IsDead. FallenStuff, MaxFallCount and FallPercentage are parallel arrays
 * that share indices.
 */
using UnityEngine;

public class Enemy_ForEnderman : MonoBehaviour
{
    [Header("血量")]
    public int Health;
    [Header("音效")]
    public AudioClip[] HurtsSounds;
    public AudioClip[] DeathSounds;
    [Header("掉落物")]
    public GameObject[] FallenStuff;
    public float[] MaxFallCount;
    public float[] FallPercentage;
    [Header("死亡产生烟雾")]
    public GameObject DieSmoke;
    [Header("各种时间延迟")]
    public int 有多少死亡动画 = 2;
    public float 死亡声音发出时间 = 0.7f;
    public float 掉落延迟时间 = 2f;

    private Animator _animator;
    private Rigidbody rb;
    private float audiotimer;


    [HideInInspector]
    public bool IsDead;
    public SkinnedMeshRenderer[] Skinmeshrenderer;

    void Start()
    {
        audiotimer = Time.time;
        _animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
        // The array is sized by child count and indexed by child position, so children without a
        // SkinnedMeshRenderer leave null slots that Hurt and HurtReset skip.
        Skinmeshrenderer = new SkinnedMeshRenderer[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).GetComponent<SkinnedMeshRenderer>() != null)
            {
                Skinmeshrenderer[i] = transform.GetChild(i).gameObject.GetComponent<SkinnedMeshRenderer>();
            }
        }
    }

    void Update()
    {
        // Death starts at zero health or below; IsDead makes this fire once.
        if (!IsDead && Health <= 0)
        {
            Death();
            IsDead = true;
            Invoke("DieSound", 死亡声音发出时间);
        }
    }

    public void Hurt(int Dam)
    {
        Health -= Dam;
        _animator.SetBool("IsHurt", true);
        // Allows at most one sound per 0.4 s: a hit at t=1.0 after one at t=0.8 changes health and
        // colour but plays no sound.
        if(audiotimer + 0.4f < Time.time)
        {
            Invoke("HurtSound", 0.1f);
            audiotimer = Time.time;
        }
        // Each hit schedules its own reset 0.2 s later, so the red tint clears 0.2 s after a hit.
        Invoke("HurtReset", 0.2f);
        for (int i = 0; i < transform.childCount; i++)
        {
            if (Skinmeshrenderer[i] != null)
            {
                Skinmeshrenderer[i].material.color = Color.red;
            }
        }
    }

    private void HurtReset()
    {
        _animator.SetBool("IsHurt", false);
        for (int i = 0; i < transform.childCount; i++)
        {
            if (Skinmeshrenderer[i] != null)
            {
                Skinmeshrenderer[i].material.color = Color.white;
            }
        }
    }
    private void Death()
    {
        // The int upper bound is exclusive, so the +1 gives 1 to 有多少死亡动画; with the default 2, it
        // picks 1 or 2.
        _animator.SetInteger("IsDie", Random.Range(1, 有多少死亡动画 + 1));
        // This assignment replaces any earlier constraints, and the next line ORs in the Y
        // position freeze.
        rb.constraints = RigidbodyConstraints.FreezeRotationY;
        rb.constraints |= RigidbodyConstraints.FreezePositionY;
        Invoke("SummonSmokeAndStuff", 掉落延迟时间);
    }

    private void SummonSmokeAndStuff()
    {
        DieSmoke.transform.position = new Vector3(transform.position.x,5f, transform.position.z); 
        Instantiate(DieSmoke);
        // Destroy takes effect after the current frame's updates, so the drop loop below can still
        // read this transform.
        Destroy(gameObject);
        for (int i = 0; i < FallenStuff.Length; i++)
        {
            // The bound is drawn again on every check; with MaxFallCount 3, each draw is between 1
            // and 3, so the loop runs between 1 and 3 passes.
            for(int j = 0; j < Random.Range(1f, MaxFallCount[i]); j++)
            {
                FallenStuff[i].transform.position = new Vector3(transform.position.x + Random.Range(0f, 0.3f), Random.Range(5f, 5.7f), transform.position.z + Random.Range(0f, 0.3f));
                FallenStuff[i].transform.eulerAngles = new Vector3(Random.Range(-30, 30), Random.Range(0, 360), Random.Range(-30, 30));

                // Each pass spawns a drop only with probability FallPercentage[i]; for example,
                // 0.25 spawns on about a quarter of passes.
                if (Random.Range(0f, 1f) < FallPercentage[i])
                {
                    Instantiate(FallenStuff[i]);
                }
            }
        }
    }

    public void HurtSound()
    {
        SoundManager.Instance.audioSource_lower.PlayOneShot(HurtsSounds[Random.Range(0, HurtsSounds.Length)]);
    }

    private void DieSound()
    {
        SoundManager.Instance.audioSource_lower.PlayOneShot(DeathSounds[Random.Range(0, DeathSounds.Length)]);
    }

}
