/*
 * Plants each kind of plant against spawned zombies and checks the damage as exact or bounded
 * amounts. Level 8 serves the mushroom and level 7 the rest.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlantTests : GameTest
{

    /// <summary>
    /// Peas hit only their own lane, 20 at a time. The lane-12 zombie ends at a multiple of 20 and
    /// the lane-10 one is untouched.
    /// </summary>
    [Fact]
    public void PeaShooterShootsAnEnemyInItsLane()
    {
        PlayWithoutWaves(7, "PeaShooter");
        PlantAt("PeaShooter", 14, 12);
        var near = Spawn("Zombie", 6, 12);
        var other = Spawn("Zombie", 6, 10);
        Run("wait 3");
        Assert.InRange(near.Health, 20, 80);
        Assert.Equal(0, near.Health % 20);
        Assert.Equal(100, other.Health);
    }

    /// <summary>
    /// The zombie at 6 is out of reach. With the sunlight at 60 degrees, the mushroom sleeps and
    /// shows its Z even with a zombie at 9. At 200 it wakes and shoots.
    /// </summary>
    [Fact]
    public void NightMushroomShootsNearbyAtNightAndSleepsByDay()
    {
        PlayWithoutWaves(8, "SmallMushR");
        var mush = PlantAt("SmallMushR", 14, 12);
        var far = Spawn("Zombie", 6, 12, true);
        Run("wait 3");
        Assert.Equal(100, far.Health);
        LightManager.instance.Sunlight.eulerAngles = new Vector3(60, 0, 0);
        var near = Spawn("Zombie", 9, 12);
        Run("wait 3");
        Assert.Equal(100, near.Health);
        Assert.True(mush.transform.Find("Z").gameObject.activeSelf);
        LightManager.instance.Sunlight.eulerAngles = new Vector3(200, 0, 0);
        Run("wait 2");
        Assert.True(near.Health < 100);
        Assert.False(mush.transform.Find("Z").gameObject.activeSelf);
    }

    /// <summary>
    /// For 9 s the potato can be bitten and does no harm. By 10.5 s it is invincible, and 2 s later
    /// it is gone and the zombie's health is below 0.
    /// </summary>
    [Fact]
    public void PotatoMineGrowsThenBlowsUpAnEnemyBesideIt()
    {
        PlayWithoutWaves(7, "Potato");
        var potato = PlantAt("Potato", 14, 12);
        var zombie = Spawn("Zombie", 11, 12);
        Run("wait 9");
        Assert.False(potato.Invincible);
        Assert.True(potato.Health < 60);
        Assert.Equal(100, zombie.Health);
        Run("wait 1.5");
        Assert.True(potato.Invincible);
        Run("wait 2");
        Assert.True(potato == null);
        Assert.True(zombie.Health < 0);
    }

    /// <summary>
    /// The fire reaches lanes 10, 12 and 14, taking 30 from each zombie, but not lane 16.
    /// </summary>
    [Fact]
    public void FireGrassBurnsEveryEnemyAcrossThreeLanes()
    {
        PlayWithoutWaves(7, "FireGrass");
        PlantAt("FireGrass", 14, 12);
        var zombies = new[] { Spawn("Zombie", 11, 10, true), Spawn("Zombie", 11.5f, 12, true), Spawn("Zombie", 11, 14, true), Spawn("Zombie", 11, 16, true) };
        Run("wait 1.5");
        Assert.Equal(new[] { 70, 70, 70, 100 }, zombies.Select(z => z.Health));
    }

    [Fact]
    public void DreamHitsTheEnemyInReachFor13()
    {
        PlayWithoutWaves(7, "Dream");
        PlantAt("Dream", 14, 12);
        var zombie = Spawn("Zombie", 11, 12, true);
        Run("wait 1");
        Assert.Equal(87, zombie.Health);
    }

    /// <summary>
    /// Box swallows the zombie within 0.7 s and counts a kill. It leaves the Enderman alone for 9.5
    /// s, then takes 10 from it.
    /// </summary>
    [Fact]
    public void BoxEatsAWeakEnemyWholeAndBitesAStrongOne()
    {
        PlayWithoutWaves(7, "Box");
        PlantAt("Box", 14, 12);
        var weak = Spawn("Zombie", 11, 12);
        Run("wait 0.7");
        Assert.True(weak == null);
        Assert.Equal(1, LevelManager.instance.MonsterKillCount);
        var strong = Spawn("Enderman", 11, 12);
        Run("wait 9.5");
        Assert.Equal(200, strong.Health);
        Run("wait 1.5");
        Assert.Equal(190, strong.Health);
    }

    [Fact]
    public void SweatPlantPulsesAndHurtsEachEnemyInsideBy1()
    {
        PlayWithoutWaves(7, "Sweat");
        PlantAt("Sweat", 14, 12);
        var zombie = Spawn("Zombie", 12.5f, 12, true);
        Run("wait 2");
        Assert.InRange(zombie.Health, 94, 96);
    }

    /// <summary>
    /// The ready sound plays on planting. The beam comes after 1 s and hits in multiples of 5, and
    /// the blaster is gone within 5 s more.
    /// </summary>
    [Fact]
    public void BlasterReadiesFiresABeamAndFliesOff()
    {
        PlayWithoutWaves(7, "GasterBluster");
        var blaster = PlantAt("GasterBluster", 14, 12);
        var zombie = Spawn("Zombie", 6, 12, true);
        Assert.Contains("blaster_ready", Run("show"));
        Run("wait 1");
        Assert.Equal(100, zombie.Health);
        Assert.Contains("blaster_shoot", Run("wait 0.5", "show"));
        Assert.True(zombie.Health < 100 && zombie.Health % 5 == 0);
        Run("wait 5");
        Assert.True(blaster == null);
    }

    /// <summary>
    /// The PeaShooter starts at 60. A 30 hit tints it (1, 0.8, 0.8) for under 0.4 s, and a second
    /// 30 leaves it at 0 but alive; one more point removes it. A potato grown for 10.5 s ignores
    /// damage.
    /// </summary>
    [Fact]
    public void PlantsTakeDamageWithATintAndDieBelowZero()
    {
        PlayWithoutWaves(7, "PeaShooter", "Potato");
        var pea = PlantAt("PeaShooter", 14, 12);
        pea.Hurt(30, new AudioClip("bite"));
        Run("wait 0.1");
        Assert.Equal(30, pea.Health);
        Assert.Equal(new Color(1, 0.8f, 0.8f, 1), pea.skinnedMeshRenderer[0].material.color);
        Run("wait 0.3");
        Assert.Equal(Color.white, pea.skinnedMeshRenderer[0].material.color);
        pea.Hurt(30, null);
        Run("wait 0.1");
        Assert.True(pea != null);
        pea.Hurt(1, null);
        Run("wait 0.1");
        Assert.True(pea == null);
        var potato = PlantAt("Potato", 16, 12);
        Run("wait 10.5");
        potato.Hurt(100, null);
        Assert.Equal(60, potato.Health);
    }

    /// <summary>
    /// The zombie at 24.3 is crushed within 1 s while the Enderman survives, and Car2 is gone after
    /// 5 s.
    /// </summary>
    [Fact]
    public void LawnCarCrushesWeakEnemiesAndLeaves()
    {
        PlayWithoutWaves(7);
        var car = GameObject.Find("Car2");
        var weak = Spawn("Zombie", 24.3f, 12);
        var strong = Spawn("Enderman", 18, 12);
        Run("wait 1");
        Assert.True(weak == null);
        Run("wait 1");
        Assert.True(strong != null);
        Run("wait 3");
        Assert.True(car == null);
    }
}
