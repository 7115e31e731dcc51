using UnityEngine;

/// <summary>
/// Opens and closes the bag; the bag window is hidden while closed.
/// </summary>
public class OpenBagButton : MonoBehaviour
{
    public static OpenBagButton Instance;
    public bool OpenBag;
    public GameObject BagWindow;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        BagWindow.SetActive(OpenBag);
    }

    public void ButtonDown()
    {
        OpenBag = !OpenBag;
    }
}
