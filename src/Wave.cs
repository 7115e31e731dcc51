using UnityEngine;

public class Wave : MonoBehaviour
{
    private Animator animator;

    public AudioClip A;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    /// <summary>
    /// Called from the animation: plays the clip, then hides the object.
    /// </summary>
    public void SetF()
    {
        SoundManager.Instance.audioSource.PlayOneShot(A);
        gameObject.SetActive(false);
    }
}
