using UnityEngine;

/// <summary>
/// Frame-polled lifetime: destroys the object on the first frame after DieTime seconds.
/// </summary>
public class SelfDestroy1 : MonoBehaviour
{
    public float DieTime;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        timer = Time.time;
    }

    private void Update()
    {
        if(timer + DieTime < Time.time)
        {
            Destroy(gameObject);
        }
    }
}
