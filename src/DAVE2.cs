/*
 * Resets the Say animator integer and shows or hides the talk object. SetCameraAni enables the
 * Animator on CameraMove's object and hides this one.
 */
using UnityEngine;

public class DAVE2 : MonoBehaviour
{
    private Animator animator;
    public GameObject talk;
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    public void SetAnim()
    {
        animator.SetInteger("Say", 0);
    }
    public void SetTALK()
    {
        talk.SetActive(true);
    }
    public void SetTalkF()
    {
        talk.SetActive(false);
    }
    public void SetCameraAni()
    {
        CameraMove.instance.GetComponent<Animator>().enabled = true;
        gameObject.SetActive(false);
    }
}
