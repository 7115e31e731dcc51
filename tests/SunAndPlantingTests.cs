/*
 * Covers sun drops and the planting rules of cooldown, cost and a free cell, how a selection is
 * cancelled, and the timing of the shovel and the sunflower.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SunAndPlantingTests : GameTest
{
    static Sun[] Suns() { return Object.FindObjectsOfType<Sun>(); }

    /// <summary>
    /// The first sun appears by 2 s and lands at height 6. Walking into it raises 150 to 175 once
    /// only, and stepping away and back adds nothing. The next sun comes within 8 s and vanishes
    /// after about 30 s if left.
    /// </summary>
    [Fact]
    public void SunFallsByDayAndIsPickedOnceByWalkingIntoIt()
    {
        PlayWithoutWaves(1);
        Run("wait 2");
        var sun = Suns().Single();
        Run("wait 5");
        Assert.Equal(6f, sun.transform.position.y, 0.1f);
        Player_Steve.Instance.transform.position = new Vector3(sun.transform.position.x, 5, sun.transform.position.z);
        Assert.Contains("SunCount: 175", Run("wait 0.1", "show"));
        Player_Steve.Instance.transform.position = new Vector3(20, 5, 6);
        Run("wait 0.1");
        Player_Steve.Instance.transform.position = new Vector3(sun.transform.position.x, 5, sun.transform.position.z);
        Assert.Contains("SunCount: 175", Run("wait 1", "show"));
        Assert.Empty(Suns());
        Run("wait 8");
        var next = Suns().Single();
        Run("wait 30.1");
        Assert.True(next == null);
    }

    /// <summary>
    /// Planting the 50 card on the sun's cell spends 150 down to 100 but must not pick the sun; the
    /// later clicks pick it, for 125.
    /// </summary>
    [Fact]
    public void ClickingASunPicksItButAPlantingClickDoesNot()
    {
        PlayWithoutWaves(1);
        Run("wait 7");
        var sun = Suns().Single();
        float x = sun.transform.position.x, z = sun.transform.position.z;
        var card = Object.FindObjectsOfType<Card>().First(c => c.SunConsume == 50);
        card.CdTimer = card.Cd;
        Run("wait 0.1", "ui Card_Sunflower", "mouse " + x + " " + z, "wait 0.1", "click", "wait 0.1");
        Assert.Equal(100, SunManager.Instance.SunCount);
        Assert.True(sun != null);
        Run("wait 0.2", "click", "click", "wait 0.1");
        Assert.Equal(125, SunManager.Instance.SunCount);
    }

    /// <summary>
    /// Before cooling, the card gives no sound and no selection. A right click (click 1) or a
    /// second select cancels a selection. Planting costs 100 and restarts the cooldown. The taken
    /// cell refuses the sunflower and keeps the sun, and the next cell takes it for the last 50. At
    /// 0 sun the ready card cannot be selected.
    /// </summary>
    [Fact]
    public void PlantingNeedsACooledCardAndSunAndAFreeCell()
    {
        PlayWithoutWaves(2, "PeaShooter", "Sunflower");
        Assert.Contains("sounds: no", Run("show", "ui Card_PeaShooter(Clone)", "show"));
        Assert.False(PlantCenter.Instance.IsSelect);
        Run("wait 7.5", "ui Card_PeaShooter(Clone)", "mouse 14 12", "wait 0.1");
        Assert.True(PlantCenter.Instance.grid.spriterender.enabled);
        Run("click 1", "wait 0.1");
        Assert.False(PlantCenter.Instance.IsSelect);
        Run("ui Card_PeaShooter(Clone)", "ui Card_PeaShooter(Clone)");
        Assert.False(PlantCenter.Instance.IsSelect);
        Run("ui Card_PeaShooter(Clone)", "click", "wait 0.1");
        Assert.Equal(50, SunManager.Instance.SunCount);
        var card = GameObject.Find("Card_PeaShooter(Clone)").GetComponent<Card>();
        Assert.False(card.CanSelect);
        Assert.True(card.CdTimer < 1);
        Assert.Single(Object.FindObjectsOfType<Plants>());
        Run("ui Card_Sunflower(Clone)", "click", "wait 0.1");
        Assert.Single(Object.FindObjectsOfType<Plants>());
        Assert.Equal(50, SunManager.Instance.SunCount);
        Run("mouse 16 12", "wait 0.1", "click", "wait 0.1");
        Assert.Equal(2, Object.FindObjectsOfType<Plants>().Length);
        Assert.Equal(0, SunManager.Instance.SunCount);
        Run("wait 8", "ui Card_PeaShooter(Clone)");
        Assert.False(PlantCenter.Instance.IsSelect);
    }

    /// <summary>
    /// A second Shovel click puts the shovel away without digging. A click on the cell then digs
    /// the plant up and deselects the shovel.
    /// </summary>
    [Fact]
    public void ShovelDigsUpThePlantUnderTheMouse()
    {
        Play(1);
        PlantAt("PeaShooter", 14, 12);
        Run("ui Shovel", "ui Shovel", "mouse 14 12", "wait 0.1", "click", "wait 0.1");
        Assert.Single(Object.FindObjectsOfType<Plants>());
        Run("ui Shovel", "click", "wait 0.1");
        Assert.Empty(Object.FindObjectsOfType<Plants>());
        Assert.False(Shovel.Instance.IsSelected);
    }

    /// <summary>
    /// The first sun comes between 11.8 and 12.1 s, and the second 22 s after it.
    /// </summary>
    [Fact]
    public void SunflowerMakesASunAfter12SecondsThenEvery22()
    {
        PlayWithoutWaves(2, "Sunflower");
        var flower = PlantAt("Sunflower", 14, 12);
        Run("wait 11.8");
        Assert.Empty(Suns());
        Run("wait 0.3");
        Assert.Single(Suns());
        Run("wait 21.8");
        Assert.Single(Suns());
        Run("wait 0.3");
        Assert.Equal(2, Suns().Length);
    }
}
