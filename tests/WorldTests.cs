/*
 * Checks timed world systems: the sun's rotation and day flag, the SoundManager gates that space
 * repeated sounds, the one-shot camera shake, and particle effects that destroy themselves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    [Fact]
    public void TheSunLightTurnsFromDayToNight()
    {
        Play(1);
        var light = LightManager.instance.Sunlight;
        float before = light.eulerAngles.x;
        Run("wait 2");
        // The sun turns about 1 degree in 2 s.
        Assert.Equal(before + 1, light.eulerAngles.x, 0.05f);
        Assert.True(SunManager.Instance.IsDay);
        // Starting the sun at 174.5 degrees and letting it turn 2 s more carries it into night.
        light.eulerAngles = new Vector3(174.5f, 0, 0);
        Run("wait 2");
        Assert.False(SunManager.Instance.IsDay);
    }

    [Fact]
    public void SoundGatesSpaceTheirSounds()
    {
        // No waves run here, so only the enemies spawned in this test make sounds.
        PlayWithoutWaves(7, "PeaShooter");
        var a = PlantAt("PeaShooter", 14, 12);
        Run("show");
        // Two bites and two zombie hurts in the same moment must each be heard only once.
        a.Hurt(1, new AudioClip("bite"));
        a.Hurt(1, new AudioClip("bite"));
        var zombies = new[] { Spawn("Zombie", 0, 8), Spawn("Zombie", 0, 10) };
        Run("wait 0.5");
        zombies[0].Hurt(1);
        zombies[1].Hurt(1);
        var shown = Run("wait 0.5", "show");
        // The output is split on commas, colons and line breaks so that each sound name is counted
        // as its own token.
        Assert.Single(shown.Split(',', ':', '\n'), s => s.Trim() == "bite");
        Assert.Single(shown.Split(',', ':', '\n'), s => s.Trim() == "Zombie_hurt");
        // The ender roar gate is closed at the start and reopens within 30 s.
        Assert.False(SoundManager.Instance.EnderRoarCan);
        Run("wait 30");
        Assert.True(SoundManager.Instance.EnderRoarCan);
        // Setting PortalTimer to now closes the portal gate for between 0.2 and 0.4 s.
        SoundManager.Instance.PortalTimer = Time.time;
        Run("wait 0.2");
        Assert.False(SoundManager.Instance.PortalCan);
        Run("wait 0.2");
        Assert.True(SoundManager.Instance.PortalCan);
        Spawn("Enderman", 5, 8, true);
        Spawn("Enderman", 5, 10, true);
        Run("show");
        var pea = new GameObject("Pea") { tag = "Bullet" };
        // A 1×1×4 trigger at x 6.2 spans z 7 to 11, so it touches both Endermen in the same
        // moment, yet only one portal sound and one roar may play.
        pea.transform.position = new Vector3(6.2f, 5, 9);
        var box = pea.AddComponent<BoxCollider>();
        box.size = new Vector3(1, 1, 4);
        box.isTrigger = true;
        Object.Destroy(pea, 0.05f);
        shown = Run("wait 0.2", "show");
        Assert.Single(shown.Split(',', ':', '\n'), s => s.Trim() == "portal1");
        Assert.Single(shown.Split(',', ':', '\n'), s => s.Trim() == "ender_roar");
    }

    [Fact]
    public void CameraShakesOneFrameARequest()
    {
        Play(1);
        var shake = Camera.main.GetComponent<Animator>();
        // One request sets IsShake for a single 0.02 s step, after which it is cleared.
        CameraMove.instance.IsCameraShake = true;
        Run("wait 0.02");
        Assert.True(shake.GetBool("IsShake"));
        Run("wait 0.02");
        Assert.False(shake.GetBool("IsShake"));
    }

    [Fact]
    public void EffectsRemoveThemselves()
    {
        Play(3, false, "Potato");
        // Spawns the death smoke of Monster[0], the Creeper's particle from Monster[2] and the
        // Potato's particle.
        var effects = new[]
        {
            One<ZombieCreateCenter>().Monster[0].GetComponent<Enemy>().DieSmoke,
            One<ZombieCreateCenter>().Monster[2].GetComponent<Enemy_Creeper>().Partical,
            One<Card>().PlantPrefab.GetComponent<Potato>().Partical
        }.Select(p => Object.Instantiate(p)).ToArray();
        Run("wait 0.7");
        // Unity's overloaded != tells a destroyed object from a live one: every effect lasts at
        // least 0.7 s and is gone by 1.2 s.
        Assert.All(effects, e => Assert.True(e != null));
        Run("wait 0.5");
        Assert.All(effects, e => Assert.True(e == null));
    }
}
