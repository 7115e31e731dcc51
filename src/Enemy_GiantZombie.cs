/*
 * Picks a random attack animation on a timer that runs only after CameraMove starts. The interval
 * drops from 6 to 3 seconds once health falls below 500, and each frame the body eases back toward
 * its start position XX.
 */
using UnityEngine;

public class Enemy_GiantZombie : MonoBehaviour
{
    [HideInInspector]
    public Animator _animator;
    private float Timer;
    private float Between;
    public Enemy enemy;
    public Vector3 XX;
    public static Enemy_GiantZombie instance;

    private void Awake()
    {
        Between = 6f;
        instance = this;
        enemy = GetComponent<Enemy>();
    }

    private void Start()
    {
        XX = transform.position;
    }

    void Update()
    {
        if(enemy.Health < 500)
        {
            Between = 3f;
        }
        if (CameraMove.instance.IsStart)
        {
            Timer += Time.deltaTime;
        }
        if (Timer > Between)
        {
            Timer = 0f;
            // The int overload excludes 4, so IsAttack becomes 1, 2 or 3.
            _animator.SetInteger("IsAttack", Random.Range(1, 4));
        }
        transform.position = Vector3.Lerp(transform.position, XX, 3f * Time.deltaTime);
    }
}
