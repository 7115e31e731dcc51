// The scenes, as their scene files would build them: the title (0), the levels (1 to 9) and the boss
// fight (10), made from the game's scripts with placeholder art and sounds.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Builds each scene in code from the game's components and the Build helpers: Title for the menu,
/// and Level for levels 1 to 10, with level 10 as the boss fight.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// This field is static and assigned only in KeptRoot, so it still points at the kept
    /// MusicManager on later calls. Title needs KeptRoot to have run in this process before it
    /// writes MainTitle.
    /// </summary>
    static MusicManager music;

    public static void Title()
    {
        // The kept root is built only while Setting.Instance is null. When it is not, Title reuses
        // that root and the music field from the earlier call.
        if (Setting.Instance == null) KeptRoot();
        var cam = Obj("Main Camera", null, 0, 20, 0);
        cam.tag = "MainCamera";
        cam.Add<Camera>();
        var select = Obj("Select").Add<Select>();
        select.Lights = new GameObject[3];
        string[] menu = { "StartGame", "Option", "ReSave" };
        for (int i = 0; i < 3; i++)
        {
            // The collider and light for menu entry i share the z 4 - 4i: StartGame at 4, Option
            // at 0 and ReSave at -4. Lights[i] keeps the order of menu.
            Obj("Collider_" + menu[i], null, 0, 0, 4 - 4 * i).Collide<BoxCollider>(6, 1, 2);
            select.Lights[i] = Obj("Light_" + menu[i], null, 0, 0, 4 - 4 * i, false);
        }
        // The reset dialog starts hidden, and its two buttons are wired to the Select component's
        // Clean and ShutoffUI.
        select.UI = Obj("ResetDialog", null, 0, 0, 0, false);
        Label("ResetQuestion", select.UI.transform, "Start again from level 1?");
        Btn("Clean", select.UI.transform, select, "Clean");
        Btn("ShutoffUI", select.UI.transform, select, "ShutoffUI");
        music.MainTitle = Obj("TitleMusic").Add<AudioSource>();
    }

    /// <summary>Settings, sound and music: built once and kept through every scene load.</summary>
    static void KeptRoot()
    {
        // Setting, SoundManager and MusicManager are all children of this one root carrying Dont,
        // so whatever keeps the root keeps all three.
        var root = Obj("DontDestroy");
        root.Add<Dont>();
        var setting = Obj("Setting", root.transform).Add<Setting>();
        var panel = Obj("SettingPanel", root.transform, 0, 0, 0, false);
        setting.SettingUI = panel;
        // MainSystem sits on the Setting object itself, and its frame-rate slider starts at 0.4
        // alongside the label 60FPS.
        var frames = setting.gameObject.Add<MainSystem>();
        frames.slider = Obj("FrameRate", panel.transform).Add<Slider>();
        frames.slider.value = 0.4f;
        frames.text = Label("FrameRateLabel", panel.transform, "60FPS");
        Btn("Apply", panel.transform, frames, "Apply");
        var master = Obj("MasterVolume", panel.transform).Add<Slider>();
        var musicVolume = Obj("MusicVolume", panel.transform).Add<Slider>();
        // Both volume sliders start at 1. SoundManager reads master through sliderValue and music
        // through SliderValueForMusic.
        master.value = musicVolume.value = 1f;
        Btn("HardMode", panel.transform, setting, "HardMode");
        Btn("CloseSetting", panel.transform, setting, "CloseSetting");
        var sound = Obj("SoundManager", root.transform).Add<SoundManager>();
        sound.audioSource = Obj("Sound", sound.transform).Add<AudioSource>();
        sound.audioSource_lower = Obj("SoundLower", sound.transform).Add<AudioSource>();
        sound.sliderValue = master;
        sound.SliderValueForMusic = musicVolume;
        var mm = Obj("MusicManager", root.transform);
        mm.tag = "MusicManager";
        music = mm.Add<MusicManager>();
        // Day music is index 0 of audioSource and night music is index 1.
        music.audioSource = new[] { Obj("DayMusic", mm.transform).Add<AudioSource>(), Obj("NightMusic", mm.transform).Add<AudioSource>() };
    }

    public static void Level(int level)
    {
        // Levels 1 to 9 are normal. Level 10 adds the giant and gets an empty wave list.
        bool boss = level == 10;

        // The camera rig: its intro clip opens the level.
        var rig = Obj("CameraRig", null, 16, 20, 12);
        var move = rig.Add<CameraMove>();
        var intro = rig.Add<Animator>();
        // The unnamed intro clip raises StartSelectCard at 0.5 and SetAnim at 1. CardOver then
        // raises ReadySetPlant at 0.5 and GameStart at 2.5.
        intro.AddClip(null, 0, 1.5f, false, At(0.5f, "StartSelectCard"), At(1f, "SetAnim"));
        intro.AddClip("CardOver", 1, 3f, false, At(0.5f, "ReadySetPlant"), At(2.5f, "GameStart"));
        var cam = Obj("Main Camera", rig.transform);
        cam.tag = "MainCamera";
        cam.Add<Camera>();
        cam.Add<Animator>().AddClip("IsShake", 1, 0.3f, false);
        move.rspobj = Label("ReadySetPlant", null, "Ready... Set... Plant!").gameObject;
        move._rsp = Clip("readysetplant");
        // Card selection is shown only after level 1, whose deck is fixed below.
        move.CardSelectShowUp = level > 1;
        var hud = Obj("HUD", null, 0, 0, 0, false);
        // The HUD starts hidden and is the only object in Uit.
        move.Uit = new[] { hud };
        // LevelMusic must exist before WinPanel runs, since WinPanel finds it with
        // GameObject.Find, which only returns objects already in the scene.
        Obj("LevelMusic").Add<AudioSource>();

        // Dave's talk runs only in level 1, and it is given the rig's intro Animator.
        if (level == 1) Dave(intro);

        // Sun, light, grid and planting.
        var sun = Prefab("Sun");
        var s = sun.Add<Sun>();
        s.PickSound = Clip("sun_pick");
        sun.Add<AudioSource>();
        sun.Collide<BoxCollider>(1, 1, 1, true);
        var sunManager = Obj("SunManager").Add<SunManager>();
        sunManager.SunCount = 150;
        sunManager.Sun = sun;
        sunManager.suncount = Label("SunCount", hud.transform);
        var light = Obj("LightManager").Add<LightManager>();
        light.RotateSpeed = 0.5f;
        // Even levels turn the sun light to 200 degrees on x and odd levels to 50, so level 4 gets
        // 200 and level 5 gets 50.
        Obj("SunLight", light.transform).transform.eulerAngles = new Vector3(level % 2 == 0 ? 200 : 50, 0, 0);
        var grid = Prefab("Grid");
        // Layers used across the level: 7 for the grid, 9 for grass and stone, 8 for monsters, and
        // 10 for plants and the player.
        grid.layer = 7;
        grid.Collide<BoxCollider>(2, 0.2f, 2);
        grid.Add<Grid>().spriterender = grid.Add<SpriteRenderer>();
        Obj("CreateGrid").Add<CreateGrid>().Grid = grid;
        var plantCenter = Obj("PlantCenter").Add<PlantCenter>();
        plantCenter.PlantSound = Clips("plant1", "plant2");
        plantCenter.CardSound = Clip("card_back");
        var shovel = Obj("Shovel").Add<Shovel>();
        shovel.DigSound = Clip("plant2");
        shovel.gameObject.Add<Button>().onClick.AddListener(shovel, "ButtonDown");
        var ground = Obj("OnGrass", null, 10, 3.5f, 12);
        ground.layer = 9;
        ground.Collide<BoxCollider>(40, 1, 10);
        var stone = Obj("OnStone", null, 10, 3.5f, 2);
        stone.layer = 9;
        stone.Collide<BoxCollider>(40, 1, 10);
        // Five lanes lie 2 apart, from lane 0 at z 8 up to lane 4 at z 16. Each car sits at x 25.5
        // with a ray origin 0.5 back along x.
        for (int lane = 0; lane < 5; lane++)
        {
            var car = Obj("Car" + lane, null, 25.5f, 5, 8 + 2 * lane);
            car.Collide<BoxCollider>(1, 1, 1, true);
            car.Add<Car>().RayOrigin = Obj("RayOrigin", car.transform, -0.5f).transform;
        }

        // Cards: a fixed deck in level 1, else the selection pool.
        var plants = Prefabs.Plants(sun);
        var pool = Obj("CardSelect");
        move.CardSelect = pool;
        var startButton = Obj("StartButton");
        var start = startButton.Add<StartButton>();
        startButton.Add<Button>().onClick.AddListener(start, "ButtonDown");
        move.CardSelectButton = startButton;
        var deck = Obj("CardGroup");
        var cards = Obj("CardManager").Add<CardManager>();
        cards.MaxCardAmount = 6;
        cards.CardGroup = deck.transform;
        foreach (var p in plants)
        {
            // Level 1 puts only PeaShooter and Sunflower straight into the deck and builds no
            // pool. Every other level gets one CardReady per plant instead.
            if (level == 1)
            {
                if (p.Name == "PeaShooter" || p.Name == "Sunflower") Card(p, deck.transform);
                continue;
            }
            var ready = Obj("Pool_" + p.Name, pool.transform).Add<CardReady>();
            ready.SunConsume = p.Cost; ready.Cd = p.Cd; ready.PlantPrefab = p.Prefab; ready.sprite = Art(p.Name);
            ready.CardPick = Clips("card_pick", "card_back");
            ready.text = Label("Cost", ready.transform);
            ready.image = ready.gameObject.Add<Image>();
            ready.black = Obj("Black", ready.transform);
            // Card with a null deck makes a standalone card prefab, which the CardReady holds
            // together with the deck as its CardParent.
            ready.Card = Card(p, null).gameObject;
            ready.CardParent = deck.transform;
        }

        // Waves, winning and losing.
        var items = new Dictionary<Stuff.Type, GameObject>();
        // Every type except empty gets an item prefab. Types at or past iron_sword in the enum's
        // order, plus bow, stack to 1, and all others stack to 64; Wear gives the durability.
        foreach (Stuff.Type t in System.Enum.GetValues(typeof(Stuff.Type)))
            if (t != Stuff.Type.empty) items[t] = Prefabs.Item(t, t >= Stuff.Type.iron_sword || t == Stuff.Type.bow ? 1 : 64, Wear(t));
        var monsters = Prefabs.Monsters(items);
        var levelManager = Obj("LevelManager").Add<LevelManager>();
        levelManager.Bar = Fill("WaveBar", hud.transform, 0);
        // One more big wave is added every three levels by integer division: level 1 has 3, level
        // 5 has 3 + 1 = 4, and levels 9 and 10 have 6. BigWave is always one less.
        levelManager.BigWaveLast = 3 + level / 3;
        levelManager.BigWave = levelManager.BigWaveLast - 1;
        levelManager.FirstZombieAppearTime = 20;
        levelManager.SpeedUp = 0.2f;
        levelManager.IsBossFight = boss;
        levelManager.HugeWave = Banner("HugeWave", "A huge wave of zombies is approaching!");
        levelManager.LastWave = Banner("LastWave", "Final wave!");
        levelManager.WaveSound = Clips("siren");
        levelManager.winobj = WinPanel();
        levelManager.Chainsawman = Obj("ChainSawMan", null, -8, 5, 12, false);
        levelManager.Chainsawman.Add<Rigidbody>();
        levelManager.Chainsawman.Add<ChainSawMan>().audioClips = Clips("chainsaw", "scream");
        var lose = Obj("LoseUI").Add<LoseUI>();
        lose.Childd = Obj("LosePanel", lose.transform, 0, 0, 0, false);
        Label("LoseText", lose.Childd.transform, "The zombies ate your brains!");
        Btn("Restart", lose.Childd.transform, lose, "Restart");
        var spawner = Obj("ZombieCreateCenter").Add<ZombieCreateCenter>();
        // The pool is the first min(level, 7) entries of Prefabs.Monsters, so level 3 gets the
        // zombie, blood zombie and creeper, and levels 7 onward get all seven down to the big
        // slime. The boss level takes 0, 1 and 3: the zombie, blood zombie and spider.
        var kinds = boss ? new[] { 0, 1, 3 } : Enumerable.Range(0, System.Math.Min(level, 7)).ToArray();
        // The three spawner arrays come from the same kinds, so index j in each describes the same
        // monster.
        spawner.Monster = kinds.Select(k => monsters[k].prefab).ToArray();
        spawner.MonsterValue = kinds.Select(k => monsters[k].value).ToArray();
        spawner.AppearWave = kinds.Select(k => monsters[k].appear).ToArray();
        // There is one wave value per big wave, w * (2 + level / 2). Level 5 steps by 4, giving 4,
        // 8, 12 and 16 over its four waves, while level 1 gives 2, 4 and 6. The boss level gets an
        // empty array.
        spawner.WaveValueTotal = boss ? new int[0] : Enumerable.Range(1, levelManager.BigWaveLast).Select(w => w * (2 + level / 2)).ToArray();
        if (boss) Boss(levelManager, items);

        // The controls, the player, the hearts and the bag.
        var input = Obj("InputCenter").Add<InputCenter>();
        input.IsPhoneControll = Game.Phone;
        // A straight curve from (0, 0) to (1, 1).
        input.curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        input.InputButtonA = Obj("TouchUI");
        var stick = Obj("Joystick", input.InputButtonA.transform).Add<Handler>();
        stick.HandleTransform = Obj("Knob", stick.transform).transform;
        stick.raduim = 0.5f;
        stick.radium2 = 40;
        Obj("AttackButton", input.InputButtonA.transform).Add<AttackButton>();
        var buttons = Obj("ItemButtons");
        input.WhenSelectF = new[] { buttons };
        // Eleven buttons are made, Left, Right and Set0 to Set8, each tied to the InputCenter
        // method of the same name.
        foreach (var b in new[] { "Left", "Right" }.Concat(Enumerable.Range(0, 9).Select(i => "Set" + i))) Btn(b, buttons.transform, input, b);
        // Bag runs before Player because the player's sweep and hand share its nine hotbar slots.
        var hotbar = Bag(level, items);
        Player(hotbar);
        Hearts();
    }

    /// <summary>
    /// These durabilities also reach the exchanger offers, which copy ItemMaxDurable from the item
    /// prefabs.
    /// </summary>
    static int Wear(Stuff.Type t)
    {
        switch (t)
        {
            case Stuff.Type.bow: return 30;
            case Stuff.Type.iron_sword: return 20;
            case Stuff.Type.final_sword: return 60;
            case Stuff.Type.shovel: return 10;
            default: return 1;
        }
    }

    /// <summary>
    /// With a deck, the card is a live child of it; with null, it is a standalone prefab for a pool
    /// entry. Both get their cost, cooldown, plant and art from p, plus a Button calling
    /// OnbuttonDown.
    /// </summary>
    static Card Card(Prefabs.PlantCard p, Transform deck)
    {
        var g = deck == null ? Prefab("Card_" + p.Name) : Obj("Card_" + p.Name, deck);
        var card = g.Add<Card>();
        g.Add<Button>().onClick.AddListener(card, "OnbuttonDown");
        card.SunConsume = p.Cost; card.Cd = p.Cd; card.PlantPrefab = p.Prefab; card.sprite = Art(p.Name);
        card.CardSound = Clip("card_pick"); card.NoSound = Clip("no");
        Obj("Picture", g.transform).Add<Image>();
        Label("SunConsume", g.transform);
        Fill("Black", g.transform);
        Fill("Black2", g.transform, 0);
        return card;
    }

    /// <summary>
    /// The tutorial has three lines with three voice clips, and AnimPlayOrder {1, 2, 1} uses the
    /// numbers of the two Say clips. Dave is set to show up and gets the rig's intro Animator.
    /// </summary>
    static void Dave(Animator intro)
    {
        var dave2 = Obj("Dave2");
        var d2 = dave2.Add<DAVE2>();
        var anim = dave2.Add<Animator>();
        anim.AddClip(null, 0, 0.5f, false, At(0.1f, "SetTALK"));
        anim.AddClip("Say", 1, 1f, false, At(0.9f, "SetAnim"));
        anim.AddClip("Say", 2, 1f, false, At(0.9f, "SetAnim"));
        anim.AddClip("Over", 1, 1f, false, At(0.3f, "SetTalkF"), At(0.8f, "SetCameraAni"));
        d2.talk = Obj("Talk", dave2.transform, 0, 0, 0, false);
        var talk = dave2.Add<TalkManager>();
        talk.text = d2.talk.Add<Text>();
        talk.animator = anim;
        talk.TextString = new[] { "Hello, neighbour!", "The monsters are coming to eat our brains.", "Plant something, and grab a sword!" };
        talk.DaveTalk = Clips("dave1", "dave2", "dave3");
        talk.AnimPlayOrder = new[] { 1, 2, 1 };
        var dave = Obj("Dave").Add<Dave>();
        dave.ShowUp = true;
        dave.daveobj = dave2;
        dave.CameraAnimator = intro;
    }

    static GameObject Banner(string name, string text)
    {
        // Banners start hidden, hold the wave_whoosh clip in Wave, and raise SetF at 2 of their
        // 2.5-second clip.
        var g = Obj(name, null, 0, 0, 0, false);
        g.Add<Text>().text = text;
        g.Add<Wave>().A = Clip("wave_whoosh");
        g.Add<Animator>().AddClip(null, 0, 2.5f, false, At(2f, "SetF"));
        return g;
    }

    static GameObject WinPanel()
    {
        // The win panel starts hidden. The trophy's clip raises SetPick at 0.5, then IsPick raises
        // SetButtona at 1, and both buttons and the YouWin label are built hidden.
        var win = Obj("WinPanel", null, 0, 0, 0, false);
        var buttons = win.Add<UIWinManager>();
        var trophy = Obj("Trophy", win.transform);
        var item = trophy.Add<WinItem>();
        var anim = trophy.Add<Animator>();
        anim.AddClip(null, 0, 1f, false, At(0.5f, "SetPick"));
        anim.AddClip("IsPick", 1, 1.5f, false, At(1f, "SetButtona"));
        item.WinMusic = Clips("win_music");
        item.music = GameObject.Find("LevelMusic");
        item.white = Obj("White", win.transform, 0, 0, 0, false);
        item.BUTTONS = new[] { Btn("NextLevel", win.transform, buttons, "LoadNextLevel", false), Btn("BackToTitle", win.transform, buttons, "BackToMainTitle", false) };
        item.Stuff = new[] { Label("YouWin", win.transform, "You got a trophy!", false).gameObject };
        return win;
    }

    static void Boss(LevelManager levelManager, Dictionary<Stuff.Type, GameObject> items)
    {
        // The giant carries a plain Enemy marked IsBoss with 1800 health, next to its two boss
        // scripts, which get that Enemy and the Animator directly. Its one drop, the final sword,
        // has a FallPercentage of 1.
        var boss = Obj("GiantZombie", null, 0, 5, 12);
        boss.tag = "Enemy";
        boss.layer = 8;
        var enemy = boss.Add<Enemy>();
        enemy.IsBoss = true;
        enemy.Health = 1800;
        enemy.HurtsSounds = Clips("giant_hurt"); enemy.DeathSounds = Clips("giant_death");
        enemy.FallenStuff = new[] { items[Stuff.Type.final_sword] };
        enemy.MaxFallCount = new[] { 2f }; enemy.FallPercentage = new[] { 1f };
        enemy.DieSmoke = Prefabs.Effect("BossSmoke");
        boss.Add<Rigidbody>();
        boss.Collide<BoxCollider>(2, 3, 2);
        Obj("Body", boss.transform).Add<SkinnedMeshRenderer>();
        var anim = boss.Add<Animator>();
        var giant = boss.Add<Enemy_GiantZombie>();
        giant._animator = anim;
        var b = boss.Add<Boss_GiantZombie>();
        b.egiant = giant;
        b.enemy = enemy;
        b.audioclip = Clips("thump", "growl1", "growl2", "growl3", "giant_death", "roar1", "roar2");
        b.Dash = Prefab("Dash");
        b.Dash.Add<Rigidbody>();
        b.Dash.Collide<BoxCollider>(2, 2, 2, true);
        var dash = b.Dash.Add<Attack_Dash>();
        dash.Speed = 8; dash.audioc = Clip("smash");
        // The normal blow is a hidden 4 by 2 by 2 box 2.5 along x, with its own 0.2-second clip
        // raising Setf at 0.09.
        b.AtkNormol = Obj("Blow", boss.transform, 2.5f, 0, 0, false);
        b.AtkNormol.Collide<BoxCollider>(4, 2, 2, true);
        b.AtkNormol.Add<Attack_Normal>().Self = boss;
        b.AtkNormol.Add<Animator>().AddClip(null, 0, 0.2f, false, At(0.09f, "Setf"));
        b.DirtPar = Obj("Dirt", boss.transform, 0, 0, 0, false);
        b.Partical_Grass = Prefabs.Effect("GrassBurst");
        // There are three IsAttack clips, numbered 1 to 3, each ending with SetAnimDefault at 1 of
        // 1.2 seconds. Only the first two shake the camera.
        anim.AddClip("IsAttack", 1, 1.2f, false, At(0.5f, "DashAttack"), At(0.6f, "CameraShake"), At(1f, "SetAnimDefault"));
        anim.AddClip("IsAttack", 2, 1.2f, false, At(0.3f, "PlaySound_thump"), At(0.5f, "Attack_Normal"), At(0.55f, "CameraShake"), At(1f, "SetAnimDefault"));
        anim.AddClip("IsAttack", 3, 1.2f, false, At(0.2f, "SetDirtActive"), At(0.5f, "ChangeXX"), At(0.6f, "PlaySound_Roar"), At(1f, "SetAnimDefault"));
        anim.AddClip("IsFakeDeath", 1, 2.5f, false, At(0.2f, "PlaySound_Death"), At(2f, "SetAnimF_Fdeath"));
        // LevelManager gets the boss Enemy. Level has already set IsBossFight and left
        // WaveValueTotal empty for this fight.
        levelManager.BossEnemy = enemy;
        Obj("BossManager").Add<BossManager>().Boss = boss;
    }

    /// <summary>The bag and its exchanger; returns the nine hotbar slots (the bag's first row).</summary>
    static Slot[] Bag(int level, Dictionary<Stuff.Type, GameObject> items)
    {
        var bag = Obj("Intro");
        var intro = bag.Add<Intro>();
        intro.slots = new Slot[36];
        intro.highLights = new BagHighLight[36];
        var inventory = Obj("Inventory", bag.transform);
        var highlight = Obj("Highlight", bag.transform);
        var slots = new Slot[36];
        for (int i = 0; i < 36; i++)
        {
            // Slot i sits at x i % 9 and z -(i / 9), making four rows of nine: slot 12 is at (3,
            // -1), and slots 0 to 8 form the top row at z 0.
            var g = Obj("Slot" + i, inventory.transform, i % 9, 0, -(i / 9));
            g.Add<Image>();
            slots[i] = g.Add<Slot>();
            slots[i].text = Label("Amount", g.transform);
            WearBar(g);
            Obj("HL" + i, highlight.transform, i % 9, 0, -(i / 9)).Add<Image>();
            // GetChild(i) is the HL object just made, because Highlight gets children only in this
            // loop and in index order.
            highlight.transform.GetChild(i).gameObject.Add<BagHighLight>();
        }
        var window = Obj("BagWindow", bag.transform);
        intro.InventoryImage = window.Add<Image>();
        intro.InventorySprite = Art("inventory");
        intro.ExChangerSprite = Art("exchanger");
        intro.ValueText = Label("Value", window.transform);
        intro.Bar = Fill("ValueBar", window.transform, 0);
        intro.MaxValue = 100;
        intro.Exchanger = Obj("Exchanger", window.transform, 0, 0, 0, false);
        var sell = Obj("Sell", intro.Exchanger.transform).Add<ExchangerEnter>();
        sell.gameObject.Add<Button>().onClick.AddListener(sell, "AddValue");
        foreach (var (type, price) in new[] { (Stuff.Type.bow, 10), (Stuff.Type.arrow, 2), (Stuff.Type.iron_sword, 15), (Stuff.Type.final_sword, 60), (Stuff.Type.shovel, 5) })
        {
            var g = Obj("Buy_" + type, intro.Exchanger.transform);
            g.Add<Image>();
            var offer = g.Add<ExchangerSlots>();
            var stuff = items[type].GetComponent<Stuff>();
            // ItemID is the enum's integer value, and MaxAmount and durability are copied from the
            // item prefab, so each offer carries the same stack size and durability as that
            // prefab.
            offer.Itemimage = stuff.sprite; offer.Value = price; offer.ItemID = (int)type; offer.MaxAmount = stuff.MaxAmount;
            offer.ItemDurable = offer.ItemMaxDurable = stuff.ItemMaxDurable;
            offer.Pop = Clip("pop");
            offer.Black = Obj("Black", g.transform).Add<Image>();
            offer.text = Label("Price", g.transform);
            g.Add<Button>().onClick.AddListener(offer, "ButtonDown");
        }
        // The toggle calls ExchangerButton on Intro, while the exchanger itself starts hidden.
        Btn("ExchangerToggle", window.transform, intro, "ExchangerButton");
        var open = Obj("OpenBag").Add<OpenBagButton>();
        open.OpenBag = true;
        open.BagWindow = window;
        open.gameObject.Add<Button>().onClick.AddListener(open, "ButtonDown");
        var drag = Obj("BagTitle", window.transform).Add<WindowDrag>();
        drag.inventory = bag;
        drag.Distance = 20;
        Obj("SlotManager").Add<SlotManager>().slots = slots;
        // The hotbar is the top row, slots 0 to 8, shared with SelectSquare here and with the
        // player's sweep and hand. SlotManager and ItemExChangeCenter get all 36 slots.
        var hotbar = slots.Take(9).ToArray();
        Obj("SelectSquare").Add<SelectSquare>().slots = hotbar;
        var cursor = Obj("ItemDrag");
        cursor.Add<Image>();
        cursor.Add<ItemDrag>().text = Label("DragAmount", cursor.transform);
        WearBar(cursor);
        Obj("ItemExChangeCenter").Add<ItemExChangeCenter>().slots = slots;
        return hotbar;
    }

    /// <summary>
    /// Adds a backing image with a fill bar on it, to every slot and to the drag cursor. Its child
    /// names are kept as written.
    /// </summary>
    static void WearBar(GameObject g)
    {
        var back = Obj("底子", g.transform);
        back.Add<Image>();
        Fill("耐久条", back.transform);
    }

    static void Player(Slot[] hotbar)
    {
        var p = Obj("Steve", null, 20, 5, 6);
        p.tag = "Player";
        p.layer = 10;
        var steve = p.Add<Player_Steve>();
        p.Add<Rigidbody>();
        p.Collide<CapsuleCollider>(0.8f, 2, 0.8f);
        p.Add<AudioSource>();
        var anim = p.Add<Animator>();
        anim.AddClip("IsRShoot", 1, 0.8f, true, At(0.4f, "Shoott"));
        anim.AddClip("IsWave", 1, 0.4f, false, At(0.3f, "CleanWaveAni"));
        steve.Mat = new[] { Obj("Body", p.transform).Add<SkinnedMeshRenderer>(), Obj("Head", p.transform).Add<SkinnedMeshRenderer>() };
        steve.HurtClip = Clips("player_hurt");
        steve.Attack_clip = Clips("sweep1", "sweep2");
        steve.SwordSweep = Obj("SwordSweep", p.transform, 0, 0, 0, false);
        var sweep = steve.SwordSweep.Add<Sweep>();
        // The sweep starts hidden with its collider off. Its 0.18-second clip raises Active at
        // 0.04, DisActive at 0.12 and GamObjSetFalse at 0.16.
        steve.SwordSweep.Collide<BoxCollider>(3, 1, 3, true).enabled = false;
        sweep.slots = hotbar;
        steve.SwordSweep.Add<Animator>().AddClip(null, 0, 0.18f, false, At(0.04f, "Active"), At(0.12f, "DisActive"), At(0.16f, "GamObjSetFalse"));
        var hand = p.Add<Player_Item>();
        hand.ItemGroup = Obj("ItemGroup", p.transform).transform;
        for (int i = 0; i < 16; i++) Obj("Item" + i, hand.ItemGroup);
        hand.ShootPoint = Obj("ShootPoint", p.transform, 0, 0, 0.5f).transform;
        hand._PlayerArrow = Prefab("PlayerArrow");
        hand._PlayerArrow.Collide<BoxCollider>(0.3f, 0.3f, 0.6f, true);
        hand._PlayerArrow.Add<PlayerArrow>().bow = Clip("bow");
        hand.slots = hotbar;
        hand.targetsweep = sweep;
        Resources.Register("plant2", Clip("plant2"));
        var steps = p.Add<Player_audioManager>();
        steps.WalkOnGrass = Clips("grass1", "grass2");
        steps.WalkOnStone = Clips("stone1", "stone2");
    }

    static void Hearts()
    {
        // Ten hearts are built, with even indices set to Up and odd ones to Down, so they
        // alternate. Each inner part casts i to HeartInside.Heart, so that enum needs values 0 to
        // 9.
        var hearts = Obj("HeartManager").Add<HeartManager>();
        hearts.Full = Art("heart_full"); hearts.Half = Art("heart_half"); hearts.Nullsprite = Art("heart_empty");
        for (int i = 0; i < 10; i++)
        {
            var g = Obj("Heart" + i, hearts.transform);
            g.Add<Image>();
            var heart = g.Add<Heart>();
            heart.Normal = Art("heart_frame"); heart.Hit = Art("heart_hit");
            heart.upor = i % 2 == 0 ? Heart.UporDown.Up : Heart.UporDown.Down;
            g.Add<Animator>();
            var inside = Obj("H" + i, g.transform);
            inside.Add<Image>();
            inside.Add<HeartInside>().heart = (HeartInside.Heart)i;
        }
    }
}
