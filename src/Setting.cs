using UnityEngine;

/// <summary>
/// Progress and settings kept across scenes: the saved level, hard mode and the settings panel.
/// </summary>
public class Setting : MonoBehaviour
{
    public static Setting Instance;
    public int LevelNow;
    public bool IsHardMode;
    public bool IsSetting;
    public GameObject SettingUI;

    void Awake()
    {
        Instance = this;
        // A first run has no saved level: LevelNow stays 0 until the start button records level 1.
        LevelNow = PlayerPrefs.GetInt("LevelNow", 0);
        IsHardMode = PlayerPrefs.GetInt("IsHardMode", 0) == 1;
    }

    void Update()
    {
        SettingUI.SetActive(IsSetting);
    }

    public void Save()
    {
        PlayerPrefs.SetInt("LevelNow", LevelNow);
        PlayerPrefs.SetInt("IsHardMode", IsHardMode ? 1 : 0);
        PlayerPrefs.Save();
    }

    public void HardMode()
    {
        IsHardMode = !IsHardMode;
        Save();
    }

    /// <summary>
    /// Closing the panel hands hover and clicks back to the title menu.
    /// </summary>
    public void CloseSetting()
    {
        IsSetting = false;
    }
}
