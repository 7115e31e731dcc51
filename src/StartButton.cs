using UnityEngine;

/// <summary>
/// Ends card selection and lets the camera intro go on.
/// </summary>
public class StartButton : MonoBehaviour
{
    public static StartButton instance;
    public bool SelectOver;

    void Awake()
    {
        instance = this;
    }

    public void ButtonDown()
    {
        SelectOver = true;
        CameraMove.instance.CardSelect.SetActive(false);
        CameraMove.instance.CardSelectButton.SetActive(false);
        CameraMove.instance.GetComponent<Animator>().SetBool("CardOver", true);
    }
}
