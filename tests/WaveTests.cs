/*
 * Starts levels through Play (level, hard mode, cards) and follows their waves through
 * LevelManager.instance and ZombieCreateCenter. It kills enemies by pushing their health below
 * zero and waiting, then checks spawn timing, wave budgets, the banners and the win and lose
 * flows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests : GameTest
{
    static Enemy[] Enemies() { return Object.FindObjectsOfType<Enemy>(); }

    static void KillAll()
    {
        // A health of -1 marks each enemy dead, and the 2.2 s wait lets deaths resolve and the
        // next wave start.
        foreach (var e in Enemies()) e.Health = -1;
        Run("wait 2.2");
    }

    [Fact]
    public void WavesComeAfterTheDelayFilledExactlyAndTheBannersShowOnce()
    {
        Play(3, false, "PeaShooter");
        var spawner = One<ZombieCreateCenter>();
        // The level 3 budgets are three times the wave number.
        Assert.Equal(new[] { 3, 6, 9, 12 }, spawner.WaveValueTotal);
        // Nothing spawns for the first 17 s. By 19 s the first wave has three Zombies, and the bar
        // reads 0.25, one wave of four.
        Run("wait 17");
        Assert.Empty(Enemies());
        Assert.Contains("WaveBar: 0.25", Run("wait 2", "show"));
        Assert.Equal(3, Enemies().Count(e => e.name == "Zombie(Clone)"));
        KillAll();
        Assert.Equal(2, LevelManager.instance.WaveCount);
        // A plain Zombie costs 1 and any other enemy 2, so the second wave must spend its budget
        // of 6 exactly.
        int value = Enemies().Sum(e => e.name == "Zombie(Clone)" ? 1 : 2);
        Assert.Equal(6, value);
        var second = Enemies();
        float start = Time.time;
        while (LevelManager.instance.WaveCount == 2) Run("wait 0.1");
        Assert.InRange(Time.time - start, 30, 45);
        Assert.Contains(second, e => e != null);
        Assert.Contains("HugeWave: A huge wave", Run("show"));
        Assert.DoesNotContain("HugeWave", Run("wait 2.5", "show"));
        KillAll();
        Assert.Contains("LastWave: Final wave!", Run("show"));
        Assert.Equal(4, LevelManager.instance.WaveCount);
        // The spent values add up to 3+6+9+12=30, so each wave spent its full budget.
        Assert.Equal(3 + 6 + 9 + 12, spawner.NowWaveValue.Sum());
        Assert.DoesNotContain("LastWave", Run("wait 3", "show"));
    }

    [Fact]
    public void HardModeRaisesEveryWaveBudgetBy40Percent()
    {
        Play(3, true, "PeaShooter");
        // 40% more truncates: 4.2→4, 8.4→8, 12.6→12, 16.8→16.
        Assert.Equal(new[] { 4, 8, 12, 16 }, One<ZombieCreateCenter>().WaveValueTotal);
    }

    [Fact]
    public void ClearingTheLastWaveWinsAndSavesTheNextLevel()
    {
        Play(1);
        // Jumping to the last wave makes it spawn at once, and clearing it wins and saves level 2.
        LevelManager.instance.WaveCount = LevelManager.instance.BigWaveLast;
        Run("wait 0.1");
        Assert.NotEmpty(Enemies());
        KillAll();
        Assert.True(LevelManager.instance.Win);
        Assert.Equal(2, Setting.Instance.LevelNow);
        // A trophy click right after winning is ignored, and one 0.5 s later brings up the white
        // screen and stops the level music.
        Run("pointer enter Trophy", "click", "wait 0.1");
        Assert.Null(GameObject.Find("White"));
        Run("wait 0.5", "click", "wait 0.1");
        Assert.NotNull(GameObject.Find("White"));
        Assert.Null(GameObject.Find("LevelMusic"));
        Run("wait 1.5");
        Assert.NotNull(GameObject.Find("BackToTitle"));
        Assert.Null(GameObject.Find("ChainSawMan"));
        Run("wait 68");
        Assert.NotNull(GameObject.Find("ChainSawMan"));
        Assert.StartsWith("scene 2", Run("ui NextLevel", "wait 0.1", "show"));
    }

    [Fact]
    public void BackToTheTitleFromTheWinPanel()
    {
        Play(1);
        // One past the last wave makes the trophy clickable within 0.1 s without any kills.
        LevelManager.instance.WaveCount = LevelManager.instance.BigWaveLast + 1;
        Run("wait 0.1", "pointer enter Trophy", "wait 1", "click", "wait 2");
        Assert.StartsWith("scene 0", Run("ui BackToTitle", "wait 0.1", "show"));
        // Returning to the title must not leave a second Setting object.
        Assert.Single(Object.FindObjectsOfType<Setting>());
    }

    [Fact]
    public void AMonsterAtTheHouseLosesAndRestartReloadsTheLevel()
    {
        Play(1);
        // A Zombie placed at x 25.5 reaches the house within 0.5 s, and losing freezes time until
        // Restart.
        Spawn("Zombie", 25.5f, 6);
        Run("wait 0.5");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("LosePanel"));
        Assert.StartsWith("scene 1", Run("ui Restart", "wait 0.1", "show"));
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("LosePanel"));
        Assert.NotNull(GameObject.Find("Dave2"));
    }

    [Fact]
    public void ThePlayerDyingLosesTheGame()
    {
        Play(1);
        // 21 damage is enough to kill the player.
        Player_Steve.Instance.Hurt(21);
        Run("wait 0.1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(LoseUI.instance.IsLose);
        Assert.NotNull(GameObject.Find("Restart"));
    }
}
