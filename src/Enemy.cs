/*
 * Shared health, damage and death handling for enemies. Hurt subtracts health, raises IsHurt,
 * tints the renderers red and schedules HurtReset 0.2 seconds later to undo both; hurt sounds are
 * throttled per enemy and, for non-bosses, also through SoundManager's EnemyHurtCan. Update ends
 * the game when the enemy passes x 25.6 and starts death once health reaches zero. Death picks a
 * death animation, and after 掉落延迟时间 seconds SummonSmokeAndStuff spawns smoke, counts the kill,
 * rolls the drops and destroys the object.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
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
    [Header("各种时间延迟")]
    public int 有多少死亡动画 = 2;
    public float 死亡声音发出时间 = 0.7f;
    public float 掉落延迟时间 = 2f;
    [Header("死亡产生烟雾")]
    public GameObject DieSmoke;
    public bool IsSelectAnimator;//面向编辑器设置
    public Animator _animator;
    private Rigidbody rb;
    private float audiotimer;

    [HideInInspector] public bool IsDead;
    public SkinnedMeshRenderer[] Skinmeshrenderer;
    public MeshRenderer[] meshRenderers;
    public bool SelectMaterialByhand;
    public bool IsBoss;
    void Start()
    {
        audiotimer = Time.time;
        if (!IsSelectAnimator)
        {
            _animator = GetComponent<Animator>();
        }
        rb = GetComponent<Rigidbody>();
        if (!SelectMaterialByhand)
        {
            // Indexed by child position, so children without a SkinnedMeshRenderer leave null
            // slots that Hurt and HurtReset skip.
            Skinmeshrenderer = new SkinnedMeshRenderer[transform.childCount];
            for (int i = 0; i < transform.childCount; i++)
            {
                if (transform.GetChild(i).GetComponent<SkinnedMeshRenderer>() != null)
                {
                    Skinmeshrenderer[i] = transform.GetChild(i).gameObject.GetComponent<SkinnedMeshRenderer>();
                }
            }
        }
    }
    void Update()
    {
        if (transform.position.x > 25.6f)
        {
            LoseUI.instance.IsLose = true;
            // Freezes the whole game; anything driven by scaled time stops.
            Time.timeScale = 0;
        }
        // Death starts at zero health or below and runs once, guarded by IsDead.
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
        // Non-bosses play at most every 0.4 seconds, with a 0.1 second delay; bosses play every 1
        // second, immediately and without the shared gate.
        if (audiotimer + 0.4f < Time.time && !IsBoss)
        {
            Invoke("HurtSound", 0.1f);
            audiotimer = Time.time;
        }
        if (audiotimer + 1f < Time.time && IsBoss)
        {
            SoundManager.Instance.audioSource.PlayOneShot(HurtsSounds[Random.Range(0, HurtsSounds.Length)]);
            audiotimer = Time.time;
        }
        // Each hit schedules its own reset; the first one due clears the tint, even if newer hits
        // are still pending.
        Invoke("HurtReset", 0.2f);
        if (!SelectMaterialByhand)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                if (Skinmeshrenderer[i] != null)
                {
                    Skinmeshrenderer[i].material.color = Color.red;
                }
            }
        }
        else
        {
            for (int i = 0; i < meshRenderers.Length; i++)
            {
                meshRenderers[i].material.color = Color.red;
            }
        }
    }
    private void HurtReset()
    {
        _animator.SetBool("IsHurt", false);
        if (!SelectMaterialByhand)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                if (Skinmeshrenderer[i] != null)
                {
                    Skinmeshrenderer[i].material.color = Color.white;
                }
            }
        }
        else
        {
            for (int i = 0; i < meshRenderers.Length; i++)
            {
                meshRenderers[i].material.color = Color.white;
            }
        }
    }
    private void Death()
    {
        // The integer upper bound is excluded, so with the default of 2 the value is 1 or 2 and
        // never 0.
        _animator.SetInteger("IsDie", Random.Range(1, 有多少死亡动画 + 1));
        // This assignment replaces any earlier constraints before the Y position freeze is added.
        rb.constraints = RigidbodyConstraints.FreezeRotationY;
        rb.constraints |= RigidbodyConstraints.FreezePositionY;
        Invoke("SummonSmokeAndStuff", 掉落延迟时间);
    }
    public void SummonSmokeAndStuff()
    {
        DieSmoke.transform.position = new Vector3(transform.position.x, 5, transform.position.z);
        Instantiate(DieSmoke);
        LevelManager.instance.MonsterKillCount++;
        // Destruction waits until the end of the frame, so the drop loop below can still read this
        // transform.
        Destroy(gameObject);
        for (int i = 0; i < FallenStuff.Length; i++)
        {
            // The float bound is redrawn on each pass; with MaxFallCount 3, j is compared against
            // a fresh value from 1 to 3, so at least one roll always happens.
            for (int j = 0; j < Random.Range(1, MaxFallCount[i]); j++)
            {
                FallenStuff[i].transform.position = new Vector3(transform.position.x + Random.Range(0f, 0.3f), Random.Range(5, 5.7f), transform.position.z + Random.Range(0f, 0.3f));
                FallenStuff[i].transform.eulerAngles = new Vector3(Random.Range(-30, 30), Random.Range(0, 360), Random.Range(-30, 30));
                // FallPercentage is a 0 to 1 chance per roll; a value of 0.25 spawns on about one
                // roll in four.
                if (Random.Range(0f, 1f) < FallPercentage[i])
                {
                    Instantiate(FallenStuff[i]);
                }
            }
        }

    }
    public void HurtSound()
    {
        if (SoundManager.Instance.EnemyHurtCan)
        {
            SoundManager.Instance.audioSource.PlayOneShot(HurtsSounds[Random.Range(0, HurtsSounds.Length)]);
            SoundManager.Instance.EnemyHurtTimer = Time.time;
            SoundManager.Instance.EnemyHurtCan = false;
        }
    }
    public void DieSound()
    {
        // Uses the same gate as hurt sounds, so the death sound is skipped if a recent hurt sound
        // has closed it.
        if (SoundManager.Instance.EnemyHurtCan)
        {
            SoundManager.Instance.audioSource.PlayOneShot(DeathSounds[Random.Range(0, DeathSounds.Length)]);
            SoundManager.Instance.EnemyHurtTimer = Time.time;
            SoundManager.Instance.EnemyHurtCan = false;
        }
    }
}
