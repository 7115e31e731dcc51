/*
 * Drives the title screen through scripted input passed to Run (mouse positions, waits, clicks,
 * named UI buttons and slider values) and then checks the Setting and SoundManager singletons,
 * scene objects and the saved Prefs file. The text that Run returns is matched against the loaded
 * scene and UI labels, and a scene reported as "scene N" is the level that was loaded.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
    [Fact]
    public void StartGameRecordsLevelOneOnFirstHoverThenLoadsIt()
    {
        // Hovering over Start Game for a tenth of a second writes LevelNow=1 to Prefs before any
        // click, and the click then loads scene 1.
        Run("mouse 0 4", "wait 0.1");
        Assert.Contains("LevelNow=1", File.ReadAllText(Prefs));
        Assert.StartsWith("scene 1", Run("click", "show"));
    }

    [Fact]
    public void ResetProgressDialog()
    {
        Run("mouse 0 4", "wait 0.1");
        // Setting a level of 5 directly lets a cancelled reset (level still 5) be told apart from
        // a completed one (level back to 1).
        Setting.Instance.LevelNow = 5;
        Run("mouse 0 -4", "wait 0.1", "click", "wait 0.1");
        Assert.NotNull(GameObject.Find("ResetDialog"));
        Run("ui ShutoffUI", "wait 0.1");
        Assert.Null(GameObject.Find("ResetDialog"));
        Assert.Equal(5, Setting.Instance.LevelNow);
        // The cursor is still on the reset button, so this click reopens the dialog, and Clean
        // both resets and saves the level.
        Run("click", "wait 0.1", "ui Clean");
        Assert.Equal(1, Setting.Instance.LevelNow);
        Assert.Null(GameObject.Find("ResetDialog"));
        Assert.Contains("LevelNow=1", File.ReadAllText(Prefs));
    }

    [Fact]
    public void OptionsPanelBlocksTheMenuAndAppliesTheFrameRate()
    {
        // The button at 0 0 opens the options panel.
        Run("mouse 0 0", "wait 0.1", "click", "wait 0.1");
        Assert.True(Setting.Instance.IsSetting);
        // While the panel is open, hovering and clicking Start Game neither records a level nor
        // shows its highlight light.
        Run("mouse 0 4", "wait 0.1", "click", "wait 0.1");
        Assert.Equal(0, Setting.Instance.LevelNow);
        Assert.Null(GameObject.Find("Light_StartGame"));
        Assert.Contains("FrameRateLabel: 120FPS", Run("slider FrameRate 0.8", "wait 0.1", "show"));
        Run("ui Apply");
        Assert.Equal(120, Application.targetFrameRate);
        // Both 0.8 and 0.7 show 120FPS, so several slider positions share one label.
        Assert.Contains("FrameRateLabel: 120FPS", Run("slider FrameRate 0.7", "wait 0.1", "show"));
        Assert.Contains("FrameRateLabel: 20FPS", Run("slider FrameRate 0.05", "wait 0.1", "show"));
        Run("ui CloseSetting", "wait 0.1");
        Assert.Null(GameObject.Find("SettingPanel"));
        // The cursor has stayed on Start Game since the hover above, so once the panel closes the
        // level is recorded as 1.
        Run("wait 0.1");
        Assert.Equal(1, Setting.Instance.LevelNow);
    }

    [Fact]
    public void VolumeSlidersSetTheSources()
    {
        // Master volume goes only to the main SoundManager source, and music volume goes to the
        // lower source and to every music track.
        Run("mouse 0 0", "wait 0.1", "click", "wait 0.1", "slider MasterVolume 0.6", "slider MusicVolume 0.3", "wait 0.1");
        Assert.Equal(0.6f, SoundManager.Instance.audioSource.volume);
        Assert.Equal(0.3f, SoundManager.Instance.audioSource_lower.volume);
        var music = GameObject.FindGameObjectWithTag("MusicManager").GetComponent<MusicManager>();
        Assert.Equal(0.3f, music.MainTitle.volume);
        Assert.Equal(0.3f, music.audioSource[1].volume);
        // Starting the game destroys the title music, and the music slider then still reaches the
        // level's own track.
        Run("ui CloseSetting", "mouse 0 4", "wait 0.1", "click", "wait 0.1");
        SoundManager.Instance.SliderValueForMusic.value = 0.5f;
        Run("wait 0.1");
        Assert.True(music.MainTitle == null);
        Assert.Equal(0.5f, music.audioSource[0].volume);
    }

    [Fact]
    public void HardModeIsSavedAndReadBackByTheNextRun()
    {
        // HardMode is switched on and the hover saves it, and Game.Open starts a new run that must
        // read both values back from Prefs.
        Run("mouse 0 0", "wait 0.1", "click", "wait 0.1", "ui HardMode", "ui CloseSetting", "mouse 0 4", "wait 0.1");
        Game.Open();
        Assert.True(Setting.Instance.IsHardMode);
        Assert.Equal(1, Setting.Instance.LevelNow);
    }
}
