using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lose screen: shows its child while IsLose and restarts the level.
/// </summary>
public class LoseUI : MonoBehaviour
{
    public static LoseUI instance;
    public GameObject Childd;

    public bool IsLose;


    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // A monster still at the house in the frames before the reload freezes time again, so a
        // level always starts unfrozen.
        Time.timeScale = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        if(IsLose)
        {
            Childd.SetActive(true);
        }
        else
        {
            Childd.SetActive(false);
        }
    }

    public void Restart()
    {
        // The level loads asynchronously, but time is unfrozen at once.
        SceneManager.LoadSceneAsync(Setting.Instance.LevelNow);
        IsLose = false;
        Time.timeScale = 1f;
    }

}
