/*
 * Drives the hotbar, held items, bag window and exchanger through typed commands on levels without
 * waves, then checks slots, health and UI state. Give writes straight into SlotManager, and the
 * tests expect slots to fill from index 0 in call order, so they read Slots[0] and Slots[1] on
 * that basis. Play skips card selection on level 1, so the card name passed there has no effect.
 * The tests expect no exchanger on level 1 and one on level 2.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests : GameTest
{
    static Player_Steve Steve { get { return Player_Steve.Instance; } }
    static Slot[] Slots { get { return SlotManager.instance.slots; } }


    /// <summary>
    /// Every type gets the sprite of the first monster's first drop. Bow, iron sword and shovel get
    /// wear 30, 20 and 10 and an amount argument of 1; any other type gets wear 1 and 64. The tests
    /// count each call as one item: five arrow calls and one shot leave 4 in Slots[1].
    /// </summary>
    static void Give(Stuff.Type type, int amount = 1)
    {
        var stuff = One<ZombieCreateCenter>().Monster[0].GetComponent<Enemy>().FallenStuff[0].GetComponent<Stuff>();
        int wear = type == Stuff.Type.bow ? 30 : type == Stuff.Type.iron_sword ? 20 : type == Stuff.Type.shovel ? 10 : 1;
        for (int i = 0; i < amount; i++) SlotManager.instance.AddNewItem((int)type, wear > 1 ? 1 : 64, stuff.sprite, wear, wear);
    }

    /// <summary>
    /// The bow goes to slot 0 (ID 3) and the sword to slot 1 (ID 13). Set1 picks slot 1. Two Left
    /// presses go to 0 and then wrap to 8. Right wraps back to 0, so the bow is held again.
    /// </summary>
    [Fact]
    public void HotbarButtonsChooseTheSlotAndTheHandHoldsItsItem()
    {
        PlayWithoutWaves(1, "Sunflower");
        Give(Stuff.Type.bow);
        Give(Stuff.Type.iron_sword);
        Run("ui Set1", "wait 0.1");
        Assert.Equal(13, Player_Item.Instance.ItemID);
        Assert.True(GameObject.Find("Item13") != null && GameObject.Find("Item3") == null);
        Run("ui Left", "ui Left", "wait 0.1");
        Assert.Equal(8, SelectSquare.Instance.SelectCount);
        Assert.Equal(Slots[8].transform.position.x, SelectSquare.Instance.transform.position.x);
        Run("ui Right", "wait 0.1");
        Assert.Equal(3, Player_Item.Instance.ItemID);
    }

    /// <summary>
    /// The zombie is held so every swing reaches it. One swing takes it from 100 to 94 and the
    /// sword's wear from 20 to 19. Steve stays at speed 1 until about 0.3 s after release. Slot 0
    /// then becomes item 14 with wear 60, and a 1 s hold must land four or five hits of 13, so
    /// health ends between 23 and 36.
    /// </summary>
    [Fact]
    public void SwordSweepsHurtsSlowsAndWears()
    {
        PlayWithoutWaves(1, "Sunflower");
        Give(Stuff.Type.iron_sword);
        var zombie = Spawn("Zombie", 19, 6, true);
        Run("wait 0.5", "press 1", "wait 0.3", "release 1");
        Assert.Equal(94, zombie.Health);
        Assert.Equal(1f, Steve.MoveSpeed);
        Assert.Equal(19, Slots[0].Itemdurable);
        Run("wait 0.3");
        Assert.Equal(5.5f, Steve.MoveSpeed);
        Run("press 1", "wait 0.3", "release 1");
        Assert.Equal(88, zombie.Health);
        Slots[0].AcceptItemInfo(14, 1, 1, null, 60, 60);
        Run("wait 1", "press 1", "wait 1", "release 1");
        Assert.InRange(zombie.Health, 88 - 13 * 5, 88 - 13 * 4);
    }

    /// <summary>
    /// One shot costs one arrow (5 to 4), one use of the bow (30 to 29) and 15 of the zombie's
    /// health. With the arrow stack emptied, holding the button must not wear the bow.
    /// </summary>
    [Fact]
    public void BowShootsArrowsThatCostAnArrowAndAUse()
    {
        PlayWithoutWaves(1, "Sunflower");
        Give(Stuff.Type.bow);
        Give(Stuff.Type.arrow, 5);
        var zombie = Spawn("Zombie", 20, 12, true);
        Run("mouse 20 12", "wait 0.5", "press 1", "wait 0.5", "release 1", "wait 0.7");
        Assert.Equal(4, Slots[1].Amount);
        Assert.Equal(29, Slots[0].Itemdurable);
        Assert.Equal(85, zombie.Health);
        Slots[1].Amount = 0;
        Run("wait 0.1", "press 1", "wait 1", "release 1");
        Assert.Equal(29, Slots[0].Itemdurable);
    }

    /// <summary>
    /// With wear 1, the single shot spends an arrow and then empties slot 0. Steve must leave the
    /// shooting state and walk at 5.5 again.
    /// </summary>
    [Fact]
    public void AWornOutBowStopsShootingAndLetsThePlayerWalk()
    {
        PlayWithoutWaves(1, "Sunflower");
        Give(Stuff.Type.bow);
        Give(Stuff.Type.arrow, 5);
        Slots[0].Itemdurable = 1;
        Run("mouse 20 12", "wait 0.5", "press 1", "wait 0.7", "release 1", "wait 2");
        Assert.Equal(0, Slots[0].ItemID);
        Assert.Equal(4, Slots[1].Amount);
        Assert.False(Steve.IsShoot);
        Assert.Equal(5.5f, Steve.MoveSpeed);
    }

    /// <summary>
    /// The first use aims away from the sunflower, and Steve must survive it. The second use, aimed
    /// at 14, 12, removes the plant.
    /// </summary>
    [Fact]
    public void ShovelItemRemovesThePlantButNeverThePlayer()
    {
        PlayWithoutWaves(1, "Sunflower");
        PlantAt("Sunflower", 14, 12);
        Give(Stuff.Type.shovel);
        Run("mouse 20 6", "wait 0.1", "press 1", "wait 0.1", "release 1", "mouse 14 12", "wait 0.1");
        Assert.True(Steve != null);
        Assert.Single(Object.FindObjectsOfType<Plants>());
        Run("press 1", "wait 0.1", "release 1", "wait 0.1");
        Assert.Empty(Object.FindObjectsOfType<Plants>());
    }

    /// <summary>
    /// Moving the drop template makes every copy appear at 21.5, 6, and two copies stack as 2 in
    /// Slots[1]. The bow, the meat and 34 shovels then fill all 36 slots, so a third copy stays on
    /// the ground and is gone some 40 s later.
    /// </summary>
    [Fact]
    public void LootFliesIntoTheBagOntoItsStackUnlessTheBagIsFull()
    {
        PlayWithoutWaves(1, "Sunflower");
        var meat = One<ZombieCreateCenter>().Monster[0].GetComponent<Enemy>().FallenStuff[0];
        Give(Stuff.Type.bow);
        meat.transform.position = new Vector3(21.5f, 5, 6);
        Object.Instantiate(meat);
        Object.Instantiate(meat);
        Run("wait 1");
        Assert.Equal(2, Slots[1].Amount);
        Give(Stuff.Type.shovel, 34);
        Run("wait 0.1");
        var left = Object.Instantiate(meat);
        Run("wait 1");
        Assert.True(left != null);
        Assert.Equal(2, Slots[1].Amount);
        Run("wait 39.1");
        Assert.True(left == null);
    }

    /// <summary>
    /// Clicking Slot0 lifts the sword onto the cursor, and clicking Slot5 puts it down there. Out
    /// of the sword's wear of 20, a wear of 15 shows green, 8 yellow and 3 red, and 0 clears the
    /// slot. Clicking a slot whose wear is 0 leaves the cursor amount at 0.
    /// </summary>
    [Fact]
    public void BagOpensSwapsThroughTheCursorLightsAndWears()
    {
        PlayWithoutWaves(1, "Sunflower");
        Assert.Null(GameObject.Find("BagWindow"));
        Run("ui OpenBag", "wait 0.1");
        Assert.NotNull(GameObject.Find("BagWindow"));
        Assert.Null(GameObject.Find("Exchanger"));
        Give(Stuff.Type.iron_sword);
        Run("pointer down Slot0", "wait 0.1");
        Assert.Equal(0, Slots[0].ItemID);
        Assert.Equal(13, ItemDrag.Instance.ItemId);
        Run("pointer down Slot5", "wait 0.1");
        Assert.Equal(13, Slots[5].ItemID);
        Assert.Equal(0, ItemDrag.Instance.ItemId);
        Run("pointer enter Slot3", "wait 0.1");
        Assert.Equal(0.3f, GameObject.Find("HL3").GetComponent<UnityEngine.UI.Image>().color.a);
        foreach (var (wear, colour) in new[] { (15, Color.green), (8, Color.yellow), (3, Color.red) })
        {
            Slots[5].Itemdurable = wear;
            Run("wait 0.1");
            Assert.Equal(colour, Slots[5].transform.Find("底子").Find("耐久条").GetComponent<UnityEngine.UI.Image>().color);
        }
        Slots[5].Itemdurable = 0;
        Run("wait 0.1");
        Assert.Equal(0, Slots[5].ItemID);
        Give(Stuff.Type.iron_sword);
        Slots[0].Itemdurable = 0;
        Run("pointer down Slot0", "wait 0.1");
        Assert.Equal(0, ItemDrag.Instance.ItemAmount);
        Run("ui OpenBag", "wait 0.1");
        Assert.Null(GameObject.Find("BagWindow"));
    }

    /// <summary>
    /// Selling three meat from the cursor gives Value 3, and a right click on Slot1 sells its five
    /// arrows straight from the slot, for 13. At 13 only the final sword's button is dimmed. Buying
    /// both gets only the bow, in slot 0, and leaves 3, which the bar shows as 0.03.
    /// </summary>
    [Fact]
    public void ExchangerSellsFromTheCursorOrASlotAndBuys()
    {
        PlayWithoutWaves(2, "Sunflower");
        Run("ui OpenBag", "wait 0.1");
        Assert.NotNull(GameObject.Find("Exchanger"));
        Give(Stuff.Type.Zombie_meat, 3);
        Give(Stuff.Type.arrow, 5);
        Run("pointer down Slot0", "wait 0.1", "ui Sell", "wait 0.1");
        Assert.Equal(3, Intro.instance.Value);
        Assert.Equal(0, ItemDrag.Instance.ItemId);
        Run("pointer down Slot1 right", "wait 0.1");
        Assert.Equal(13, Intro.instance.Value);
        Assert.Equal(0, Slots[1].ItemID);
        Assert.Equal(0.4f, GameObject.Find("Buy_final_sword").transform.Find("Black").GetComponent<UnityEngine.UI.Image>().color.a);
        Assert.Equal(0f, GameObject.Find("Buy_bow").transform.Find("Black").GetComponent<UnityEngine.UI.Image>().color.a);
        Run("ui Buy_final_sword", "ui Buy_bow", "wait 0.1");
        Assert.Equal(3, Slots[0].ItemID);
        var shown = Run("show");
        Assert.Contains("Value: 3", shown);
        Assert.Contains("ValueBar: 0.03", shown);
        Run("ui ExchangerToggle", "wait 0.1");
        Assert.Null(GameObject.Find("Exchanger"));
    }

    /// <summary>
    /// Every slot holds a shovel, so buying must keep Value at 20 and play no pop.
    /// </summary>
    [Fact]
    public void BuyingWithAFullBagSpendsNothing()
    {
        PlayWithoutWaves(2, "Sunflower");
        Run("ui OpenBag", "wait 0.1");
        Give(Stuff.Type.shovel, 36);
        Intro.instance.Value = 20;
        Run("ui Buy_bow", "wait 0.1");
        Assert.Equal(20, Intro.instance.Value);
        Assert.DoesNotContain("pop", Run("show"));
    }

    /// <summary>
    /// With the mouse at 100, 50, dragging the title puts the window at 100, 70.
    /// </summary>
    [Fact]
    public void TheBagWindowCanBeDragged()
    {
        PlayWithoutWaves(1, "Sunflower");
        Run("ui OpenBag", "wait 0.1", "mouse 100 50", "pointer drag BagTitle");
        Assert.Equal(new Vector3(100, 70, 0), Intro.instance.transform.position);
    }
}
