/*
 * In Start, ShowUp sets how the scene opens: true disables CameraAnimator and shows daveobj, and
 * false enables the animator and hides daveobj. The instance is set last.
 */
using UnityEngine;

public class Dave : MonoBehaviour
{
    [HideInInspector] public GameObject daveobj;
    [HideInInspector] public Animator CameraAnimator;
    public static Dave instance;
    public bool ShowUp;
    void Start()
    {
        if (ShowUp)
        {
            CameraAnimator.enabled = false;
            daveobj.SetActive(true);
        }
        else
        {
            CameraAnimator.enabled = true;
            daveobj.SetActive(false);
        }
        instance = this;
    }


    void Update()
    {
        
    }
}
