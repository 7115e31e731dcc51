/*
 * Scene singleton that steps through the start of play. It hides the ready prompt and card-select
 * UI at startup, shows them through ReadySetPlant and StartSelectCard, and GameStart sets IsStart,
 * which other scripts poll, and activates every Uit object. It also turns the IsCameraShake flag
 * into a one-frame IsShake pulse on the main camera's Animator.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so other scripts must not read it before this Start has run.
    /// </summary>
    [HideInInspector] public static CameraMove instance;

    private Animator _animator;
    private Animator CameraAnimator;
    [HideInInspector] public bool IsStart;//游戏开始
    [HideInInspector] public GameObject rspobj;//ReadySetPlant
    [HideInInspector] public AudioClip _rsp;
    public GameObject[] Uit;//父物体

    [HideInInspector] public GameObject CardSelect;
    [HideInInspector] public GameObject CardSelectButton;
    public bool CardSelectShowUp;
    [HideInInspector] public bool SelectOn;
    public bool IsCameraShake;
    void Start()
    {
        instance = this;
        _animator = GetComponent<Animator>();
        rspobj.SetActive(false);
        CardSelect.SetActive(false);
        CardSelectButton.SetActive(false);
        CameraAnimator = Camera.main.GetComponent<Animator>();
    }

    void Update()
    {
        if (IsCameraShake)
        {
            // Cleared at once, so the next frame sets IsShake back to false unless someone raises
            // the flag again.
            IsCameraShake = false;
            CameraAnimator.SetBool("IsShake", true);
        }
        else
        {
            CameraAnimator.SetBool("IsShake", false);
        }
        if (IsStart)
        {
            rspobj.SetActive(false);
        }
    }
    public void GameStart()
    {
        IsStart = true;
        for (int i = 0; i < Uit.Length; i++)
        {
            Uit[i].SetActive(true);
        }
    }
    public void ReadySetPlant()
    {
        rspobj.SetActive(true);
        SoundManager.Instance.audioSource.PlayOneShot(_rsp);
    }
    public void StartSelectCard()
    {
        if (CardSelectShowUp)
        {
            CardSelect.SetActive(true);
            CardSelectButton.SetActive(true);
            SelectOn = true;
        }
    }
    public void SetAnim()
    {
        if (!CardSelectShowUp) { _animator.SetBool("CardOver", true); }
    }
}
