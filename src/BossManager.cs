/*
 * Keeps Boss hidden until CameraMove reports the game has started, then activates it every frame.
 */
using UnityEngine;

public class BossManager : MonoBehaviour
{
    public GameObject Boss;
    void Start()
    {
        Boss.SetActive(false);
    }
    void Update()
    {
        if (CameraMove.instance.IsStart)
        {
            Boss.SetActive(true);
        }
    }
}
