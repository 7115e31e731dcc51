/*
 * Spawns single monsters by hand on levels without waves and times their walking, attacks, deaths
 * and counters against plants and the player. Spawned monsters bypass the wave logic, so a test
 * that needs the summon count adds to it itself.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MonsterTests : GameTest
{
    static Player_Steve Steve { get { return Player_Steve.Instance; } }


    /// <summary>
    /// The zombie covers about 1 in 2 s, then reaches the sunflower at 14. While eating it stands
    /// still, and the plant's health only takes even values. A held zombie next to Steve bites him
    /// down to between 16 and 18 within one second.
    /// </summary>
    [Fact]
    public void ZombieWalksEatsPlantsAndBitesThePlayer()
    {
        PlayWithoutWaves(1);
        var flower = PlantAt("Sunflower", 14, 12);
        var zombie = Spawn("Zombie", 10, 12);
        Run("wait 2");
        Assert.Equal(11, zombie.transform.position.x, 0.1f);
        Run("wait 5");
        float x = zombie.transform.position.x;
        Assert.True(flower.Health < 60);
        Run("wait 1.6");
        Assert.Equal(x, zombie.transform.position.x);
        Assert.True(flower.Health % 2 == 0);
        Steve.transform.position = new Vector3(10, 5, 8);
        Spawn("Zombie", 9, 8, true);
        Run("wait 1");
        Assert.InRange(Steve.Health, 16, 18);
    }

    /// <summary>
    /// Digging up the plant it was eating sets the zombie walking again, past 13 within a second.
    /// </summary>
    [Fact]
    public void AZombieWhosePlantIsDugUpWalksOn()
    {
        PlayWithoutWaves(1);
        PlantAt("Sunflower", 14, 12);
        var zombie = Spawn("Zombie", 11, 12);
        Run("wait 5", "ui Shovel", "mouse 14 12", "wait 0.1", "click", "wait 1");
        Assert.True(zombie.transform.position.x > 13);
    }

    /// <summary>
    /// The blood zombie stays at 12.8 and hits the sunflower just ahead, from 60 to 54 in 2.1 s.
    /// </summary>
    [Fact]
    public void BloodZombieAttacksWhatStandsRightAhead()
    {
        PlayWithoutWaves(7, "Sunflower");
        var flower = PlantAt("Sunflower", 14, 12);
        var blood = Spawn("BloodZombie", 12.8f, 12);
        Run("wait 2.1");
        Assert.Equal(54, flower.Health);
        Assert.Equal(12.8f, blood.transform.position.x, 0.05f);
    }

    /// <summary>
    /// The creeper halts at 12.3 and explodes after about 1.5 s. The blast kills the sunflower,
    /// brings Steve to 10 or 11 and takes the nearby zombie from 100 to 94, and only the creeper
    /// counts as a kill.
    /// </summary>
    [Fact]
    public void CreeperStopsAndExplodes()
    {
        PlayWithoutWaves(7, "Sunflower");
        var flower = PlantAt("Sunflower", 14, 12);
        var creeper = Spawn("Creeper", 12.3f, 12);
        var other = Spawn("Zombie", 11, 12, true);
        Steve.transform.position = new Vector3(12, 5, 10.5f);
        Run("wait 1.2");
        Assert.Equal(12.3f, creeper.transform.position.x, 0.05f);
        Assert.Contains("explode", Run("wait 0.3", "show"));
        Run("wait 0.2");
        Assert.True(creeper == null);
        Assert.Equal(0, flower.Health);
        Assert.InRange(Steve.Health, 10, 11);
        Assert.Equal(94, other.Health);
        Assert.Equal(1, LevelManager.instance.MonsterKillCount);
    }

    /// <summary>
    /// A pea from the PeaShooter in lane 10 moves the second Enderman off that lane and leaves its
    /// health at 200. After a killing Hurt(250), it no longer moves.
    /// </summary>
    [Fact]
    public void EndermanAttacksAndAPeaSendsItToAnotherLane()
    {
        PlayWithoutWaves(7, "Sunflower", "PeaShooter");
        var flower = PlantAt("Sunflower", 14, 12);
        var ender = Spawn("Enderman", 12.8f, 12);
        Run("wait 1.1");
        Assert.Equal(57, flower.Health);
        PlantAt("PeaShooter", 22, 10);
        var walker = Spawn("Enderman", 10, 10);
        Run("wait 3");
        Assert.NotEqual(10, walker.transform.position.z);
        Assert.Equal(200, walker.Health);
        walker.Hurt(250);
        Run("wait 0.1");
        float x = walker.transform.position.x;
        Run("wait 1.5");
        Assert.Equal(x, walker.transform.position.x, 0.01f);
    }

    /// <summary>
    /// The skeleton keeps its place at 9. Its arrows reach the sunflower at 22 (60 to 58) and Steve
    /// in lane 14.
    /// </summary>
    [Fact]
    public void SkeletonStopsAndShootsArrowsThatHurtPlantsAndThePlayer()
    {
        PlayWithoutWaves(7, "Sunflower");
        var flower = PlantAt("Sunflower", 22, 12);
        var skeleton = Spawn("Skeleton", 9, 12);
        Run("wait 3.5");
        Assert.Equal(9, skeleton.transform.position.x, 0.05f);
        Assert.Equal(58, flower.Health);
        Steve.transform.position = new Vector3(20, 5, 14);
        Spawn("Skeleton", 9, 14);
        Run("wait 3.5");
        Assert.InRange(Steve.Health, 18, 19);
    }

    /// <summary>
    /// Killing the big slime puts two middle slimes in the lanes on either side, z 10 and 14, and
    /// counts both as summoned.
    /// </summary>
    [Fact]
    public void SlimeJumpsAttacksAndSplitsIntoSmallerOnes()
    {
        PlayWithoutWaves(7, "Sunflower");
        var flower = PlantAt("Sunflower", 14, 12);
        var slime = Spawn("Slime_Big", 11, 12);
        Run("wait 1");
        Assert.Equal(11.5f, slime.transform.position.x, 0.05f);
        Run("wait 3");
        Assert.True(flower.Health < 60);
        slime.Health = -1;
        Run("wait 0.1");
        var middles = Object.FindObjectsOfType<Enemy_Slime>().Where(s => s.type == Enemy_Slime.Type.middle).ToArray();
        Assert.Equal(new[] { 10f, 14f }, middles.Select(m => m.transform.position.z).OrderBy(z => z));
        Assert.Equal(2, LevelManager.instance.MonsterSummonCount);
    }

    /// <summary>
    /// The wave count is set to the last big wave, so clearing the field can end the level. Every
    /// live enemy is killed again for 0.5 s so each generation of splits dies too, and then none
    /// remain and Win is set.
    /// </summary>
    [Fact]
    public void TheSmallestSlimeLeavesNoSlimeAndTheWaveCanClear()
    {
        PlayWithoutWaves(7);
        LevelManager.instance.WaveCount = LevelManager.instance.BigWaveLast;
        Spawn("Slime_Big", 5, 12);
        LevelManager.instance.MonsterSummonCount++;
        Run("wait 0.1");
        foreach (var e in Object.FindObjectsOfType<Enemy>()) e.Health = -1;
        for (int i = 0; i < 5; i++)
        {
            Run("wait 0.1");
            foreach (var s in Object.FindObjectsOfType<Enemy>().Where(e => !e.IsDead)) s.Health = -1;
        }
        Run("wait 2.5");
        Assert.Empty(Object.FindObjectsOfType<Enemy>());
        Assert.True(LevelManager.instance.Win);
    }

    /// <summary>
    /// The spider walks from 10, stops near 11.1 and attacks the sunflower at 14.
    /// </summary>
    [Fact]
    public void SpiderWalksAndAttacksWithin2()
    {
        PlayWithoutWaves(7, "Sunflower");
        var flower = PlantAt("Sunflower", 14, 12);
        var spider = Spawn("Spider", 10, 12);
        Run("wait 3");
        Assert.Equal(11.1f, spider.transform.position.x, 0.1f);
        Assert.True(flower.Health < 60);
    }

    /// <summary>
    /// Seed 3 fixes the random drop. A 50 hit tints the body red, which is white again by 0.25 s.
    /// The second 50 kills the zombie, which stays about 2 s before removal and leaves a kill,
    /// smoke and meat.
    /// </summary>
    [Fact]
    public void EveryMonsterFlashesDiesSmokesAndDropsLoot()
    {
        PlayWithoutWaves(7);
        Random.InitState(3);
        var zombie = Spawn("Zombie", 5, 12, true);
        Run("wait 0.5", "show");
        zombie.Hurt(50);
        Assert.Equal(Color.red, zombie.transform.Find("Body").GetComponent<SkinnedMeshRenderer>().material.color);
        Assert.Contains("Zombie_hurt", Run("wait 0.25", "show"));
        Assert.Equal(Color.white, zombie.transform.Find("Body").GetComponent<SkinnedMeshRenderer>().material.color);
        zombie.Hurt(50);
        Run("wait 1.9");
        Assert.True(zombie != null);
        Run("wait 0.2");
        Assert.True(zombie == null);
        Assert.Equal(1, LevelManager.instance.MonsterKillCount);
        Assert.NotNull(GameObject.Find("DieSmoke(Clone)"));
        Assert.Contains("loot Zombie_meat", Run("show"));
    }
}
