/*
 * Plays level 10 and checks the giant zombie boss: its attacks, its starting health in normal and
 * hard mode, the wave bar as its health drops, its fake deaths and the win on its real death.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
    static Enemy Boss { get { return Enemy_GiantZombie.instance.enemy; } }

    [Fact]
    public void BossComesInAttacksAndItsDeathWinsLevel10()
    {
        Play(10, false, "PeaShooter");
        Assert.True(Boss.gameObject.activeInHierarchy);
        var anim = Enemy_GiantZombie.instance._animator;
        var pea = PlantAt("PeaShooter", 14, 12);
        Run("wait 6");
        Assert.True(Object.FindObjectsOfType<Enemy>().Length > 1);
        var minion = Spawn("Zombie", 8, 12, true);
        anim.SetInteger("IsAttack", 1);
        Run("wait 2");
        Assert.True(pea == null);
        Assert.Equal(-300, minion.Health);
        Assert.Equal(1800, Boss.Health);
        Player_Steve.Instance.transform.position = new Vector3(2.5f, 5, 12);
        anim.SetInteger("IsAttack", 2);
        Assert.Contains("thump", Run("wait 1", "show"));
        Assert.InRange(Player_Steve.Instance.Health, 11, 12);
        Player_Steve.Instance.transform.position = new Vector3(20, 5, 6);
        Boss.Health = 900;
        // 900 of the starting 1800 is half, which the wave bar shows as 0.50.
        Assert.Contains("WaveBar: 0.50", Run("wait 0.1", "show"));
        Assert.Contains("giant_death", Run("wait 0.5", "show"));
        Assert.Contains("growl", Run("wait 15", "show"));
        Boss.Health = -1;
        Run("wait 0.1");
        Assert.True(LevelManager.instance.Win);
        Assert.Equal(10, Setting.Instance.LevelNow);
    }

    [Fact]
    public void HardModeBossHas3000AndFourFakeDeaths()
    {
        Play(10, true, "PeaShooter");
        Assert.Equal(3000, Boss.Health);
        var anim = Enemy_GiantZombie.instance._animator;
        int deaths = 0;
        // Each value sits one below 2400, 1800, 1200 and 600, steps of a fifth of 3000, and the
        // bool is read 0.1 seconds after each drop.
        foreach (int health in new[] { 2399, 1799, 1199, 599 })
        {
            Boss.Health = health;
            Run("wait 0.1");
            if (anim.GetBool("IsFakeDeath")) deaths++;
            Run("wait 2.5");
        }
        Assert.Equal(4, deaths);
        Boss.Health = 1500;
        // 1500 of the hard-mode 3000 is again half, so 0.50.
        Assert.Contains("WaveBar: 0.50", Run("wait 0.1", "show"));
    }
}
