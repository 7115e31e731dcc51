// The prefabs a level holds, as its scene file would: plants with their shots, monsters with their
// loot, loot items and effects, each with placeholder art and sounds and the animation clips whose
// events the scripts offer.
using System.Collections.Generic;
using UnityEngine;
using static Build;

/// <summary>
/// Builds every prefab a level uses from the Build helpers. Scenes.Level calls Plants and Monsters,
/// and Scenes also uses Effect and the item prefabs, so the names and list orders here are what
/// Scenes looks up.
/// </summary>
static class Prefabs
{
    /// <summary>A plant card: its prefab, its sun cost and its cooldown.</summary>
    public class PlantCard
    {
        /// <summary>
        /// Name is also the key for the card's art and the name tested for the level 1 deck, so
        /// PeaShooter and Sunflower must keep these exact spellings.
        /// </summary>
        public string Name;
        public GameObject Prefab;
        public int Cost;
        public float Cd;
    }

    /// <summary>
    /// Gives the effect a SelfDestroy1 with a DieTime of 1 and returns it for the caller to extend.
    /// The creeper blast, the boss smoke and the grass burst all come from here.
    /// </summary>
    public static GameObject Effect(string name)
    {
        var g = Prefab(name);
        g.Add<SelfDestroy1>().DieTime = 1f;
        return g;
    }

    /// <summary>
    /// Shots start tagged Bullet with a 0.3 cube collider, and callers add the moving script. The
    /// skeleton's arrow clears the tag again afterwards.
    /// </summary>
    static GameObject Shot(string name)
    {
        var g = Prefab(name);
        g.tag = "Bullet";
        g.Collide<BoxCollider>(0.3f, 0.3f, 0.3f, true);
        return g;
    }

    /// <summary>Every child of a plant has a SkinnedMeshRenderer, as Plants expects.</summary>
    static GameObject Part(string name, GameObject plant, float x = 0, float z = 0, bool active = true)
    {
        // Obj gets a y of 0, so parts differ from the plant only by x and z. With active false the
        // part is built hidden, as with the potato's Light or the blaster's Beam.
        var g = Obj(name, plant.transform, x, 0, z, active);
        g.Add<SkinnedMeshRenderer>();
        return g;
    }

    /// <summary>
    /// Builds the shared plant base: tag Plants, layer 10, a Plants component holding the health, a
    /// unit box collider, an Animator returned through anim, then the Body part. Because Body is
    /// added before any other part, it is always child 0, which the potato relies on.
    /// </summary>
    static GameObject Plant(string name, int health, out Animator anim)
    {
        var g = Prefab(name);
        g.tag = "Plants";
        g.layer = 10;
        g.Add<Plants>().Health = health;
        g.Collide<BoxCollider>(1, 1, 1);
        anim = g.Add<Animator>();
        Part("Body", g);
        return g;
    }

    /// <summary>
    /// Returns one card per plant in a fixed order, and that order becomes the order of the level's
    /// selection pool. The variable a is overwritten by each Plant call, so a plant's clips must be
    /// added before the next plant is built.
    /// </summary>
    public static List<PlantCard> Plants(GameObject sun)
    {
        var list = new List<PlantCard>();
        void Card(string name, GameObject prefab, int cost, float cd) { list.Add(new PlantCard { Name = name, Prefab = prefab, Cost = cost, Cd = cd }); }
        Animator a;

        var pea = Plant("PeaShooter", 60, out a);
        var ps = pea.Add<PeaShooter_single>();
        ps.Firepoint = Part("Firepoint", pea, -0.6f);
        ps.audioClips = Clips("pea_shoot");
        ps.Bullet = Shot("Pea");
        // Speed 8 and damage 20 go on the shot prefab's Bullet component, so they belong to the
        // shot and not to the shooter.
        var b = ps.Bullet.Add<Bullet>();
        b.BulletSpeed = 8; b.Damage = 20; b.HitSound = Clips("pea_hit");
        a.AddClip("Shoot", 1, 1.4f, true, At(0.7f, "Shoot"));
        Card("PeaShooter", pea, 100, 7.5f);

        var flower = Plant("Sunflower", 60, out a);
        flower.Add<Sunflower>().sun = sun;
        Card("Sunflower", flower, 50, 7.5f);

        var potato = Plant("Potato", 60, out a);
        var pt = potato.Add<Potato>();
        pt.GrowTime = 10; pt.BoomDamage = 300; pt.PotatoSound = Clips("potato_ready", "potato_boom", "dirt_rise");
        pt.rlight = Part("Light", potato, 0, 0, false);
        pt.Left = Part("Left", potato, -2.5f).transform;
        pt.Right = Part("Right", potato, 2.5f).transform;
        var boom = Part("BoomBox", potato);
        // The blast collider is 3 wide and starts disabled, so it touches nothing until the
        // potato's code turns it on.
        pt.boxCollider = boom.Collide<BoxCollider>(3, 1, 1, true);
        pt.boxCollider.enabled = false;
        boom.Add<PotatoBoomBox>()._potato = pt;
        // The blast is a separate prefab with its own Animator, whose single unnamed 1-second clip
        // raises DesTRoy at 0.8, and it has a DestroyGameObject beside the Animator.
        pt.Partical = Prefab("PotatoBlast");
        pt.Partical.Add<Animator>().AddClip(null, 0, 1f, false, At(0.8f, "DesTRoy"));
        pt.Partical.Add<DestroyGameObject>();
        // GetChild(0) is the Body part from Plant, since Light, Left, Right and BoomBox are all
        // added after it.
        pt._SkinnedMeshRenderer = potato.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>();
        // The event names in both potato clips are kept exactly as written, because an animation
        // event reaches its method by name.
        a.AddClip("CanUP", 1, 1f, false, At(0.2f, "DirtRise"), At(0.5f, "SetLightActive"), At(0.8f, "SetLightActiveF"));
        a.AddClip("CanBoom", 1, 1f, false, At(0.3f, "爆炸声"), At(0.5f, "SetBoxT"));
        Card("Potato", potato, 25, 20f);

        var mush = Plant("SmallMushR", 40, out a);
        var m = mush.Add<SmallMushR>();
        m.Firepoint = Part("Firepoint", mush, -0.6f);
        m.Z = Part("Z", mush);
        m.audioClips = Clips("puff");
        m.Bullet = Shot("Spore");
        var bm = m.Bullet.Add<BulletM>();
        // The spore carries half the pea's damage, plus a DisTime of 0.75 on its BulletM.
        bm.BulletSpeed = 8; bm.Damage = 10; bm.DisTime = 0.75f; bm.HitSound = Clips("pea_hit");
        a.AddClip("Shoot", 1, 1.4f, true, At(0.7f, "Shoot"));
        Card("SmallMushR", mush, 0, 7.5f);

        var grass = Plant("FireGrass", 60, out a);
        var fg = grass.Add<FireGrass>();
        // The three fire points lie 2 apart on z, at -2, 0 and 2, which is the same spacing
        // Scenes.Level gives the lanes' cars.
        fg.Firepoint = new[] { Part("Fire0", grass, -0.5f, -2).transform, Part("Fire1", grass, -0.5f).transform, Part("Fire2", grass, -0.5f, 2).transform };
        fg.SummonPosition = Part("Summon", grass, -0.6f).transform;
        fg.fire = Prefab("Fire");
        fg.fire.Collide<BoxCollider>(1, 1, 6, true);
        var f = fg.fire.Add<Fire>();
        f.Damage = 30; f.DisTime = 1.2f; f.FireSound = Clip("burn"); f.FireStart = Clips("fire_start");
        a.AddClip("Attack", 1, 2f, true, At(1f, "Fire"));
        Card("FireGrass", grass, 150, 10f);

        var dream = Plant("Dream", 60, out a);
        var d = dream.Add<Dream>();
        d.Firepoint = Part("Firepoint", dream, -0.6f).transform;
        d.Wave = Clip("dream_wave");
        a.AddClip("Attack", 1, 1.5f, true, At(0.5f, "Sound"), At(0.7f, "Attack"));
        Card("Dream", dream, 75, 7.5f);

        var box = Plant("Box", 60, out a);
        var bx = box.Add<Box>();
        bx.Firepoint = Part("Firepoint", box, -0.6f);
        bx.Sound = Clips("chomp");
        bx.ChewTime = 10;
        // The clip name is passed as one string, Eat=1,Chew=0, exactly as written, and the clip
        // raises Eat halfway through.
        a.AddClip("Eat=1,Chew=0", 0, 1f, true, At(0.5f, "Eat"));
        Card("Box", box, 150, 30f);

        var sweat = Plant("Sweat", 60, out a);
        var hitbox = Part("AttackBox", sweat, -1f);
        hitbox.Add<AttackBoxForSb>();
        // Sweat gets only the collider of its AttackBox part, while AttackBoxForSb sits on the
        // same child. Sweat gets no clip here.
        sweat.Add<Sweat>().AttackBox = hitbox.Collide<BoxCollider>(3, 1, 1, true);
        Card("Sweat", sweat, 100, 10f);

        var blaster = Plant("GasterBluster", 60, out a);
        var gb = blaster.Add<GasterBluster>();
        gb.Ready = Clip("blaster_ready"); gb.ShootSound = Clip("blaster_shoot");
        gb.Fire = Part("Beam", blaster, 0, 0, false);
        gb.Fire.Collide<BoxCollider>(20, 1, 1, true, -10.5f);
        gb.Fire.Add<GB_Light>();
        gb.Fire.Add<Animator>().AddClip(null, 0, 2f, false, At(1.5f, "Destroy"));
        // The blaster's own 3-second clip shakes the camera at 1 and shoots at 1.2. The beam's own
        // 2-second clip raises Destroy at 1.5.
        a.AddClip(null, 0, 3f, false, At(1f, "CameraShake"), At(1.2f, "Shoot"));
        Card("GasterBluster", blaster, 200, 30f);
        return list;
    }

    /// <summary>
    /// The prefab and its sprite are both looked up by the enum name, so each Stuff.Type needs art
    /// under that name. Durability starts full, with current and max both set to durable, and items
    /// without wear keep the default of 1.
    /// </summary>
    public static GameObject Item(Stuff.Type type, int maxAmount, int durable = 1)
    {
        var g = Prefab(type.ToString());
        g.Add<Rigidbody>();
        g.Add<MeshCollider>();
        var s = g.Add<Stuff>();
        s.type = type; s.MaxAmount = maxAmount; s.sprite = Art(type.ToString());
        s.ItemDurable = durable; s.ItemMaxDurable = durable; s.pickup = Clip("pop");
        return g;
    }

    /// <summary>
    /// Builds the shared monster base: tag Enemy, layer 8, an Enemy with health, hurt and death
    /// sounds named after the monster, the shared smoke and the loot, then a Rigidbody, a collider,
    /// an Animator returned through anim and a Body child.
    /// </summary>
    static GameObject Monster(string name, int health, GameObject smoke, GameObject[] loot, out Animator anim, bool box = false)
    {
        var g = Prefab(name, 0, 5, 12);
        g.tag = "Enemy";
        g.layer = 8;
        var e = g.Add<Enemy>();
        e.Health = health;
        e.HurtsSounds = Clips(name + "_hurt"); e.DeathSounds = Clips(name + "_death");
        e.DieSmoke = smoke;
        e.FallenStuff = loot;
        // MaxFallCount and FallPercentage run parallel to loot, with entry i describing loot[i].
        // Every drop gets 2 and 0.5 here, so the blood zombie's two drops make both arrays two
        // long.
        e.MaxFallCount = new float[loot.Length]; e.FallPercentage = new float[loot.Length];
        for (int i = 0; i < loot.Length; i++) { e.MaxFallCount[i] = 2; e.FallPercentage[i] = 0.5f; }
        g.Add<Rigidbody>();
        // Only the skeleton asks for a box; every other monster gets a 0.8 by 2 capsule.
        if (box) g.Collide<BoxCollider>(0.8f, 2, 0.8f); else g.Collide<CapsuleCollider>(0.8f, 2, 0.8f);
        anim = g.Add<Animator>();
        Obj("Body", g.transform).Add<SkinnedMeshRenderer>();
        return g;
    }

    /// <summary>
    /// Adds a RayOrigin child 0.45 along x. Most monsters use it as their ray origin, and the
    /// skeleton uses it as its shoot point.
    /// </summary>
    static Transform Ahead(GameObject g) { return Obj("RayOrigin", g.transform, 0.45f).transform; }

    /// <summary>The monsters in pool order, with their wave values.</summary>
    public static List<(GameObject prefab, int value, int appear)> Monsters(Dictionary<Stuff.Type, GameObject> items)
    {
        // One DieSmoke prefab, with a DestroyTime of 1, is shared by every monster.
        var smoke = Prefab("DieSmoke");
        smoke.Add<SelfDestroy>().DestroyTime = 1f;
        var list = new List<(GameObject, int, int)>();
        Animator a;

        // items must hold each type looked up below, or the indexer throws KeyNotFoundException.
        // Scenes.Level fills it with every type except empty.
        var zombie = Monster("Zombie", 100, smoke, new[] { items[Stuff.Type.Zombie_meat] }, out a);
        var z = zombie.Add<Enemy_Zombie>();
        z.MoveSpeed = 1; z.Damage = 2; z.AttackSoud = Clips("chomp"); z.FalldOwn = Clips("fall");
        var ab = Obj("AttackBox", zombie.transform, 0.6f);
        ab.layer = 2;
        ab.Collide<BoxCollider>(0.6f, 1, 0.6f, true);
        z.attackBox = ab.Add<AttackBox>();
        a.AddClip("IsDie", 1, 1f, false, At(0.5f, "FallDownSound"));
        a.AddClip("IsDie", 2, 1f, false, At(0.5f, "FallDownSound"));
        // Entries are (prefab, value, appear), and Scenes.Level picks them by index: zombie 0,
        // blood zombie 1, creeper 2, spider 3, skeleton 4, enderman 5, slime 6.
        list.Add((zombie, 1, 1));

        var blood = Monster("BloodZombie", 150, smoke, new[] { items[Stuff.Type.Zombie_meat], items[Stuff.Type.iron_bar] }, out a);
        var bz = blood.Add<Enemy_BloodZombie>();
        bz.MoveSpeed = 0.6f; bz.Damage = 3; bz.AttackSound = Clips("chomp"); bz.RayOrigin = Ahead(blood);
        a.AddClip("IsAttack", 1, 1f, true, At(0.5f, "Attack"));
        list.Add((blood, 2, 2));

        var creeper = Monster("Creeper", 80, smoke, new[] { items[Stuff.Type.ash] }, out a);
        var c = creeper.Add<Enemy_Creeper>();
        c.MoveSpeed = 0.8f; c.RayOrigin = Ahead(creeper); c.ReadyBoom = Clip("fuse"); c.BoomSound = Clips("explode");
        c.Partical = Effect("CreeperBlast");
        c.BoomBox = Obj("BoomBox", creeper.transform, 0, 0, 0, false);
        c.BoomBox.Collide<BoxCollider>(5, 2, 5, true);
        c.BoomBox.Add<BoomBox>().Damage = 60;
        a.AddClip("IsBoom", 1, 1.5f, false, At(0.1f, "SoundReadyBoom"), At(1.2f, "SoundBoom"), At(1.3f, "EnableBox"));
        list.Add((creeper, 2, 2));

        var spider = Monster("Spider", 90, smoke, new[] { items[Stuff.Type.silk], items[Stuff.Type.spider_eye] }, out a);
        var sp = spider.Add<Enemy_Spider>();
        sp.MoveSpeed = 1.2f; sp.Damage = 2; sp.AttackSound = Clips("spider_bite"); sp.RayOringin = Ahead(spider);
        sp.colliders = new Collider[] { spider.GetComponent<Collider>() };
        a.AddClip("IsAttack", 1, 1f, true, At(0.5f, "Attack"));
        list.Add((spider, 2, 2));

        var skeleton = Monster("Skeleton", 100, smoke, new[] { items[Stuff.Type.bone], items[Stuff.Type.arrow] }, out a, true);
        var sk = skeleton.Add<Enemy_Skeleton>();
        sk.ShootPoint = Ahead(skeleton);
        sk.meshrender = Obj("Bow", skeleton.transform).Add<MeshRenderer>();
        sk.skinned = skeleton.transform.Find("Body").GetComponent<SkinnedMeshRenderer>();
        sk.Arrow = Shot("Arrow");
        // The arrow drops the Bullet tag that Shot gave it, so it is not tagged like the plants'
        // shots.
        sk.Arrow.tag = "Untagged";
        var ar = sk.Arrow.Add<Arrow>();
        ar.Movespeed = 6; ar.Damage = 2; ar.AttackSound = Clips("arrow_hit"); ar.Bow = Clip("bow");
        a.AddClip("IsShoot", 1, 2f, true, At(1f, "Shoot"));
        list.Add((skeleton, 3, 3));

        var ender = Monster("Enderman", 200, smoke, new[] { items[Stuff.Type.enderpearl] }, out a);
        var en = ender.Add<Enemy_Enderman>();
        en.MoveSpeed = 0.5f; en.MaxMoveSpeed = 1.2f; en.Damage = 3; en.RayOrigin = Ahead(ender);
        en.AttackSound = Clips("ender_hit"); en.Endermanroar = Clip("ender_roar");
        var judge = Obj("Judge", ender.transform, 1.2f);
        judge.layer = 2;
        judge.Collide<BoxCollider>(1, 1, 1, true);
        var jb = judge.Add<Enderman_JudgeBullet>();
        jb.enderman = en; jb.Portal = Clips("portal1", "portal2");
        a.AddClip("IsAttack", 1, 1f, true, At(0.5f, "Attack"));
        a.AddClip("IsWalkF", 1, 1f, false, At(0.9f, "SetSpeed"));
        list.Add((ender, 3, 3));

        GameObject smaller = null;
        // Slimes are built smallest first, so each one holds the slime built just before it: small
        // gets an empty Slime array, middle gets small, and Big gets middle.
        foreach (var (type, health) in new[] { (Enemy_Slime.Type.small, 30), (Enemy_Slime.Type.middle, 60), (Enemy_Slime.Type.Big, 120) })
        {
            var slime = Monster("Slime_" + type, health, smoke, new[] { items[Stuff.Type.slimeball] }, out a);
            var sl = slime.Add<Enemy_Slime>();
            sl.type = type; sl.MoveSpeed = 1; sl.Damage = 2; sl.AttackSound = Clips("slime_attack"); sl.RayOrigin = Ahead(slime);
            sl.Slime = smaller == null ? new GameObject[0] : new[] { smaller };
            a.AddClip("IsJump", 1, 1f, true, At(0.2f, "JumpSpeedUp"), At(0.7f, "JumpSpeedDown"));
            a.AddClip("IsAttack", 1, 1f, true, At(0.5f, "Attack"));
            smaller = slime;
        }
        // Only Big enters the list, at index 6 with value 4 and appearing from wave 3. Middle and
        // small exist only through that chain.
        list.Add((smaller, 4, 3));
        return list;
    }
}
