/*
 * Loads scenes asynchronously: the scene numbered Setting.Instance.LevelNow, or build index 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIWinManager : MonoBehaviour
{
    public void LoadNextLevel()
    {
        SceneManager.LoadSceneAsync(Setting.Instance.LevelNow);
    }

    public void BackToMainTitle()
    {
        SceneManager.LoadSceneAsync(0);
    }
}
