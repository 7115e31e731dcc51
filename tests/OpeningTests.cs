/*
 * Checks the way from the title screen to the start of play: Dave's talk on level 1, the fixed
 * deck, and choosing cards on level 3.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OpeningTests : GameTest
{
    /// <summary>
    /// Unlike Play, this writes only LevelNow and clicks past the title, so each test walks the
    /// opening itself.
    /// </summary>
    void Load(int level)
    {
        System.IO.File.WriteAllText(Prefs, "LevelNow=" + level + "\n");
        PlayerPrefs.FilePath = Prefs;
        Game.Open();
        Run("mouse 0 4", "wait 0.1", "click", "wait 0.1");
    }

    /// <summary>
    /// The camera's animator stays off while Dave talks. Only the clicks after the last line set
    /// TalkOver, remove Dave2 and let ReadySetPlant show, and play starts about 3 s later.
    /// </summary>
    [Fact]
    public void DavesTalkHoldsTheIntroUntilItsLastLine()
    {
        Load(1);
        Assert.Contains("Talk: Hello, neighbour!", Run("wait 2", "show"));
        Assert.False(CameraMove.instance.GetComponent<Animator>().enabled);
        Assert.Contains("Talk: The monsters", Run("click", "click", "wait 0.5", "click", "show"));
        Assert.DoesNotContain("ReadySetPlant", Run("wait 1.1", "click", "wait 0.5", "show"));
        Assert.True(TalkManager.instance.TalkOver);
        Run("wait 1.1", "click", "wait 1");
        Assert.Null(GameObject.Find("Dave2"));
        Assert.Contains("text ReadySetPlant", Run("wait 1", "show"));
        Run("wait 2");
        Assert.True(CameraMove.instance.IsStart);
    }

    [Fact]
    public void FixedDeckGoesStraightToTheStart()
    {
        Play(1);
        Assert.False(CameraMove.instance.SelectOn);
        Assert.Null(GameObject.Find("CardSelect"));
        Assert.Equal(2, CardManager.instance.NowCardAmount);
    }

    /// <summary>
    /// Seven cards are picked but the deck stops at 6, so Box is never added. Clicking a chosen
    /// pool card again, or a card in the deck, removes one each, leaving 4. The HUD appears only
    /// once the camera reaches the start.
    /// </summary>
    [Fact]
    public void CardSelectionFillsTheDeckUpToItsMaximum()
    {
        Load(3);
        Assert.Contains("Pool_Box/Cost: 150", Run("wait 1", "show"));
        foreach (var c in new[] { "PeaShooter", "Sunflower", "Potato", "SmallMushR", "FireGrass", "Dream", "Box" })
            Run("pointer enter Pool_" + c, "click", "pointer exit Pool_" + c);
        Run("wait 0.1");
        Assert.Equal(6, CardManager.instance.NowCardAmount);
        Assert.Null(GameObject.Find("Card_Box(Clone)"));
        Run("pointer enter Pool_Sunflower", "click", "pointer exit Pool_Sunflower", "ui Card_Potato(Clone)", "wait 0.1");
        Assert.Equal(4, CardManager.instance.NowCardAmount);
        Assert.False(GameObject.Find("Pool_Potato").GetComponent<CardReady>().IsSelected);
        Run("ui StartButton", "wait 0.1");
        Assert.Null(GameObject.Find("CardSelect"));
        Assert.Null(GameObject.Find("StartButton"));
        Assert.Contains("ReadySetPlant", Run("wait 1", "show"));
        Assert.Null(GameObject.Find("HUD"));
        Run("wait 3");
        Assert.True(CameraMove.instance.IsStart);
        Assert.NotNull(GameObject.Find("HUD"));
        Assert.DoesNotContain("ReadySetPlant", Run("show"));
    }
}
