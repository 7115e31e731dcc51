using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh from the title, with a progress file of its own.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string Prefs = Path.Combine(Path.GetTempPath(), "test-" + Guid.NewGuid() + ".prefs");

    protected GameTest()
    {
        PlayerPrefs.FilePath = Prefs;
        UnityEngine.Random.InitState(7);
        Game.Phone = false;
        Game.Open();
    }

    public void Dispose()
    {
        File.Delete(Prefs);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>Runs typed commands and returns what they printed.</summary>
    protected static string Run(params string[] lines)
    {
        var o = new StringWriter();
        foreach (var l in lines) Commands.Run(l, o);
        return o.ToString();
    }

    protected static string Get(string name, string component, string field) { return Commands.Get(name, component, field); }

    protected static T One<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType<T>().First(); }

    /// <summary>Opens a level from the title with that saved progress, and plays its opening.</summary>
    protected void Play(int level, bool hard = false, params string[] cards)
    {
        File.WriteAllText(Prefs, "LevelNow=" + level + "\nIsHardMode=" + (hard ? 1 : 0) + "\n");
        PlayerPrefs.FilePath = Prefs;
        Game.Open();
        Run("mouse 0 4", "wait 0.1", "click", "wait 0.1", "mouse 30 30");
        if (level == 1)
            for (int i = 0; i < 4; i++) Run("wait 1.1", "click");
        else
        {
            Run("wait 1");
            foreach (var c in cards) Run("pointer enter Pool_" + c, "click", "pointer exit Pool_" + c);
            Run("ui StartButton");
        }
        Run("wait 4");
        Assert.True(CameraMove.instance.IsStart);
    }

    /// <summary>Plays a level whose waves never come, so that a test brings its own monsters.</summary>
    protected void PlayWithoutWaves(int level, params string[] cards)
    {
        Play(level, false, cards);
        LevelManager.instance.FirstZombieAppearTime = 1000;
    }

    /// <summary>Puts a copy of one of the level's monsters in a lane.</summary>
    protected static Enemy Spawn(string name, float x, float z, bool hold = false)
    {
        var prefab = One<ZombieCreateCenter>().Monster.First(m => m.name == name);
        prefab.transform.position = new Vector3(x, 5, z);
        var e = UnityEngine.Object.Instantiate(prefab).GetComponent<Enemy>();
        if (hold) e.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX;
        return e;
    }

    /// <summary>Takes a card from the deck once it is ready and plants it on the cell at x, z.</summary>
    protected static Plants PlantAt(string card, float x, float z)
    {
        var c = UnityEngine.Object.FindObjectsOfType<Card>().First(k => k.gameObject.name.StartsWith("Card_" + card));
        c.CdTimer = c.Cd;
        SunManager.Instance.SunCount = Math.Max(SunManager.Instance.SunCount, c.SunConsume);
        Run("wait 0.04", "ui " + c.gameObject.name, "mouse " + x + " " + z, "wait 0.1", "click", "mouse 30 30", "wait 0.1");
        return UnityEngine.Object.FindObjectsOfType<Plants>().First(p => p.transform.position.x == x && p.transform.position.z == z);
    }
}
