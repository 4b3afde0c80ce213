// Level 1, the match: the Game Manager with the round's scripts, the camera rig, the arena with
// its items and hazards, the HUD, and the prefabs the scripts instantiate (the car, its bodies,
// projectiles and effects), as the match's scene would hold them. Art is left out: renderers carry
// plain materials and sprites are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Builds the match level by creating objects and setting their script fields the way the match
/// scene would hold them. Build first makes the shared hit-effect and blast prefabs and stores them
/// in two static fields. It then makes the car prefab, whose bullets and grenade read those fields,
/// so that order must hold. Next come the Game Manager's scripts with marks, HUDs, tracking lights,
/// platforms, respawn points, pause menu and score UI, then the camera rig, and last the arena,
/// pickups and hazards, which read the same fields. Each helper returns one finished object or
/// array for Build to wire in.
/// </summary>
static class Match
{
    /// <summary>
    /// Set at the top of Build and read by Bullet, the grenade, the great missile, the mine, the
    /// dynamite and the blade. Each Build overwrites them, so a reloaded match gets new ones.
    /// </summary>
    static GameObject s_Explosion, s_Effect;

    public static void Build()
    {
        // This has to come before Car and Hazards, because Bullet picks s_Effect or s_Explosion as
        // each projectile's hit effect and would otherwise read null. Timed gives the effect a 0.5
        // s DestroyObjectByTime timer.
        s_Effect = Timed(Prefab("HitEffect"), 0.5f);
        s_Explosion = Explosion();
        var car = Car();

        var manager = Obj("Game Manager");
        manager.tag = "GameManager";
        var canvas = Ui("Canvas");
        var game = manager.AddComponent<GameManager>();
        // This is the car prefab itself, not a clone.
        game.m_player = car;
        // Four places, one per quadrant at (±15, 0, ±15), listed in the order -x+z, +x+z, -x-z,
        // +x-z.
        game.m_PlayerPlaces = new[] { Obj("Place1", null, -15, 0, 15), Obj("Place2", null, 15, 0, 15), Obj("Place3", null, -15, 0, -15), Obj("Place4", null, 15, 0, -15) };
        game.m_Marks = new GameObject[4];
        game.m_PlayerUIs = new GameObject[4];
        game.m_trackingLights = new GameObject[4];
        // Index i of the marks, HUDs and tracking lights all belong to player i + 1, so the three
        // arrays stay in step.
        for (int i = 0; i < 4; i++)
        {
            game.m_Marks[i] = Mark(i + 1);
            game.m_PlayerUIs[i] = Hud(i + 1, canvas);
            // The chained assignment stores the light in the array and keeps a local for adding
            // components. It starts inactive at height 20, and its m_Number is 1-based.
            var light = game.m_trackingLights[i] = Obj("TrackingLight" + (i + 1), null, 0, 20, 0, false);
            light.AddComponent<Light>();
            light.AddComponent<TrackingPlayerLight>().m_Number = i + 1;
        }
        manager.AddComponent<KillScoreSystem>();

        var round = manager.AddComponent<StartAndEnd>();
        round.anim = Obj("Doors").AddComponent<Animator>();
        round.Aud_hit = Sound("CountdownSound", manager);
        round.Aud_Start = Sound("StartSound", manager);

        var timer = manager.AddComponent<GamePlayTimeing>();
        // The text starts at 05:00, which the timer script may then overwrite.
        timer.m_miniuteText = Txt("Timer", canvas, "05:00");
        timer.m_WarningText = Txt("Warning", canvas, "WARNING");
        timer.WarningSigns_1 = Img("WarningSign1", canvas);
        timer.WarningSigns_2 = Img("WarningSign2", canvas);
        timer.flashingTime = 4;
        timer.radLight = Obj("WarningLight", null, 0, 10, 0).AddComponent<Light>();

        var stages = manager.AddComponent<LevelMoveing>();
        stages.machine = Sound("MachineSound", manager);
        stages.BGM = Sound("BGM", manager);
        // There are four platforms, one per corner at (±30, 0, ±30), with shared targets 3 below
        // and 3 above the origin.
        stages.movingObject = new[] { Obj("Platform1", null, -30, 0, 30), Obj("Platform2", null, 30, 0, 30),
            Obj("Platform3", null, -30, 0, -30), Obj("Platform4", null, 30, 0, -30) };
        stages.targetDown = Obj("PlatformDown", null, 0, -3, 0).transform;
        stages.targetUp = Obj("PlatformUp", null, 0, 3, 0).transform;
        stages.speed = 1;

        var spawns = manager.AddComponent<SetRebirthPosition>();
        // A car at any point touches no hazard, item spot or sweep of the blades: Spawn4 stands beside
        // the centre's item spot, and stage 1's points just inside the blades, the jump pad, the mine
        // and the dynamite.
        spawns.RebirthPosition1 = Points("Spawn", (-18, 0), (-12, 0), (-6, 0), (2, 0), (6, 0), (12, 0), (18, 0));
        // Stage 1's points are not mirrored: at z 20 the x values are -13.75 and 17.25, while at z
        // -20 they are ±18.25.
        spawns.RebirthPosition2 = Points("Stage1Spawn", (-13.75f, 20), (17.25f, 20), (-18.25f, -20), (18.25f, -20));
        spawns.RebirthPosition3 = Points("Stage2Spawn", (-12, 12), (12, 12), (-12, -12), (12, -12));
        // Each later stage pulls its points further in, from (±12, ±12) to (±6, ±6).
        spawns.RebirthPosition4 = Points("Stage3Spawn", (-6, 6), (6, 6), (-6, -6), (6, -6));

        // The local variable shares the component type's name, while AddComponent<pause> still
        // names the type.
        var pause = manager.AddComponent<pause>();
        pause.pauseObj = Ui("PauseMenu", canvas, active: false);
        // Click binds each button to the method of the same name on pause through
        // Delegate.CreateDelegate, which throws if no such method exists, so these names must
        // match it exactly. The buttons sit under the inactive PauseMenu, and Host's Active only
        // finds objects that are active in the hierarchy, so they can be clicked only once the
        // menu is shown.
        Click("ClickOnTurnToMAinPage", pause.pauseObj, pause);
        Click("ClickOnPlayAgain", pause.pauseObj, pause);

        // Only two players' health images and money texts go on this board.
        var board = manager.AddComponent<GamePlayUIControl>();
        board.m_ImagePlayer_1 = Img("Health1", canvas);
        board.m_ImagePlayer_2 = Img("Health2", canvas);
        board.m_MoneyPlayer_1 = Txt("Money1", canvas);
        board.m_MoneyPlayer_2 = Txt("Money2", canvas);

        var rig = Obj("CameraRig");
        rig.tag = "CameraPlace";
        rig.AddComponent<CameraControl>();
        // The camera is a child of the rig at local offset (0, 30, -30), so it moves with the rig.
        var camera = Obj("Main Camera", rig, 0, 30, -30);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().orthographicSize = 15;

        // These run last; Hazards reads s_Explosion and s_Effect, which were set at the start.
        Arena();
        Items();
        Hazards();
    }

    /// <summary>Respawn points at these (x, z), numbered from 1 after the name.</summary>
    static Transform[] Points(string name, params (float x, float z)[] spots)
    {
        // Select's index overload counts from 0, so i + 1 gives names such as Spawn1 and Spawn2.
        // Every point sits at y 0 with no parent.
        return spots.Select((spot, i) => Obj(name + (i + 1), null, spot.x, 0, spot.z).transform).ToArray();
    }

    static GameObject Mark(int n)
    {
        // The mark starts inactive and outside the canvas. Its text reads "P" plus the number, so
        // Mark2 shows P2.
        var mark = Ui("Mark" + n, null, active: false);
        var script = mark.AddComponent<PlayerMark>();
        script.playerNumber = n;
        script.ui_text = Txt("Mark" + n + "Text", mark, "P" + n);
        script.ui_Image = Img("Mark" + n + "Arrow", mark);
        script.flashingTime = 3;
        script.PositionY = 4;
        return mark;
    }

    static GameObject Hud(int n, GameObject canvas)
    {
        // The x position is -300 + 200n, so HUDs 1 to 4 sit at -100, 100, 300 and 500, all at y
        // 200, and all start inactive.
        var hud = Ui("HUD" + n, canvas, -300 + 200 * n, 200, false);
        var ui = hud.AddComponent<PlayerUIControl>();
        ui.m_PlayerNumber = n;
        ui.m_ImagePlayerhealth = Img("HUD" + n + "Health", hud);
        ui.m_ImagePlayerHead = Img("HUD" + n + "Head", hud);
        ui.m_MoneyPlayer = Txt("HUD" + n + "Money", hud);
        ui.m_numberKill = Txt("HUD" + n + "Kills", hud);
        ui.m_numberAmmo = Txt("HUD" + n + "Ammo", hud);
        ui.m_weaponSign = Img("HUD" + n + "Weapon", hud);
        // These six sprites are in the same order as the car's m_weaponForUse, so one weapon index
        // can pick both the object and its sign.
        ui.m_WeaponSources = Sprites("SingleShot", "Auto", "Shotgun", "MiniGun", "Missiles", "TwinBrownies");
        // Each colour has two head sprites, as many as the two bodies the car gets.
        ui.m_HeadImages_red = Sprites("RedCar1", "RedCar2");
        ui.m_HeadImages_green = Sprites("GreenCar1", "GreenCar2");
        ui.m_HeadImages_blue = Sprites("BlueCar1", "BlueCar2");
        ui.m_HeadImages_purple = Sprites("PurpleCar1", "PurpleCar2");
        return hud;
    }

    /// <summary>The blast: ExplosionBullet with its damage zone and sound, gone after a second.</summary>
    static GameObject Explosion()
    {
        // The blast lasts 1 s. Its sound is on the blast object itself, and its damage sits on the
        // child zone.
        var blast = Timed(Prefab("Explosion"), 1);
        var script = blast.AddComponent<ExplosionBullet>();
        script.m_ExploiosnSound = blast.AddComponent<AudioSource>();
        var zone = script.explosionZone = Obj("ExplosionZone", blast);
        zone.AddComponent<ExplosionAttack>().maxDamage = 40;
        // The zone is a 16 by 4 by 16 trigger centred on the blast, so it reaches 8 units out
        // along x and z.
        Box(zone, 16, 4, 16, true);
        return blast;
    }

    /// <summary>A projectile that flies straight, or homes in on the nearest other car.</summary>
    static GameObject Bullet(string name, float speed, float damage, bool explode, bool homing = false)
    {
        var bullet = Timed(Prefab(name), 3);
        // The homing flag picks BulletTrackingMove instead of BulletMove, and both take the same
        // speed.
        if (homing) bullet.AddComponent<BulletTrackingMove>().MoveSpeed = speed;
        else bullet.AddComponent<BulletMove>().MoveSpeed = speed;
        var hit = bullet.AddComponent<BulletHitObject>();
        hit.damage = damage;
        hit.isItExplodeBullet = explode;
        // Exploding projectiles take the blast prefab as their effect and all others take the
        // small hit effect.
        hit.hitEffect = explode ? s_Explosion : s_Effect;
        Box(bullet, 0.3f, 0.3f, 0.3f, true);
        return bullet;
    }

    static GameObject Car()
    {
        var car = Prefab("Car");
        var body = car.AddComponent<Rigidbody>();
        body.drag = 2;
        // There are two solid boxes: 2 by 1 by 4 raised 0.5, and a larger 2.4 by 1.2 by 4.6 raised
        // 0.6. They are kept in this order and handed to CarGetBody at the end.
        var colliders = new Collider[] { Box(car, 2, 1, 4, false, 0.5f), Box(car, 2.4f, 1.2f, 4.6f, false, 0.6f) };
        var move = car.AddComponent<PlayerMovement>();
        move.m_CarMoveSound = Sound("EngineSound", car);

        var health = car.AddComponent<PlayerHealth>();
        health.playerHPMax = 100;
        health.enemyMarkTime = 5;
        health.invincibleTime = 3;
        health.smoke = Obj("Smoke", car, 0, 1, 0).AddComponent<ParticleSystem>();
        health.deadExplosion = Timed(Prefab("CarWreck"), 2);
        // There are two values, as many as the bodies built below.
        health.defenseForEachCar = new[] { 1f, 0.6f };
        health.Aud_Car_Explode2 = Sound("ExplodeSound", car);

        // The crash box sits 2.2 ahead, the same offset as each body's CrashPoint.
        var crash = Obj("CrashCollider", car, 0, 0, 2.2f);
        crash.AddComponent<CrashCollider>().player = car;
        Box(crash, 2, 1, 1, true, 0.5f);

        var weapons = car.AddComponent<PlayerWeaponSystem>();
        weapons.crashCollider = crash;
        var gunMount = Obj("GunMount", car, 0, 0.6f, 0);
        // The two mounts match each body's GunPoint at (0, 0.6, 0) and RocketPoint at (0, 0.8,
        // -1).
        var rocketMount = Obj("RocketMount", car, 0, 0.8f, -1);
        weapons.weapon = new[] { gunMount, rocketMount };
        // The single shot, auto, shotgun and minigun all share this one bullet prefab: speed 40,
        // damage 10, no blast.
        var bullet = Bullet("Bullet", 40, 10, false);
        var flash = Timed(Prefab("MuzzleFlash"), 0.2f);

        // Only the single shot starts active; Weapon leaves every other weapon inactive.
        var single = Weapon("SingleShot", gunMount, true).AddComponent<ShootingSingleShot>();
        single.player = car;
        single.bullet = bullet;
        single.shootPos = Muzzle(single.gameObject);
        single.cooldownTime = 0.3f;
        single.recoil = 0.05f;
        single.isUnlimitedAmmo = true;
        single.Aud_Shoot = Sound("ShootSound", single.gameObject);

        var auto = Weapon("Auto", gunMount).AddComponent<ShootingAuto>();
        auto.player = car;
        auto.bullet = bullet;
        auto.shootPos = Muzzle(auto.gameObject);
        auto.cooldownTime = 0.1f;
        auto.recoil = 0.1f;
        auto.AmmoMax = 30;

        var shotgun = Weapon("Shotgun", gunMount).AddComponent<ShootingShotgun>();
        shotgun.player = car;
        shotgun.bullet = bullet;
        shotgun.shootPos = Muzzle(shotgun.gameObject);
        shotgun.shootFEX = flash;
        shotgun.bulletQuantity = 5;
        shotgun.range = 10;
        shotgun.cooldownTime = 0.8f;
        shotgun.recoil = 0.1f;
        shotgun.AmmoMax = 8;
        shotgun.Aud_Shoot = Sound("ShootSound", shotgun.gameObject);

        var minigunObject = Weapon("MiniGun", gunMount);
        var spin = minigunObject.AddComponent<MiniGunRotate>();
        minigunObject.AddComponent<AudioSource>();
        spin.player = car;
        spin.barrel = Obj("Barrel", minigunObject);
        spin.speed = 720;
        spin.rotateTime = 1;
        // The spin script and the shooting script share one object and the same rotateTime of 1.
        // The cooldown runs between 0.2 and 0.05.
        var minigun = minigunObject.AddComponent<ShootingMiniGun>();
        minigun.player = car;
        minigun.bullet = bullet;
        minigun.shootPos = Muzzle(minigunObject);
        minigun.shootFEX = flash;
        minigun.MaxCooldownTime = 0.2f;
        minigun.MinCooldownTime = 0.05f;
        minigun.recoil = 0.1f;
        minigun.AmmoMax = 100;
        minigun.rotateTime = 1;
        minigun.Aud_Shoot = Sound("ShootSound", minigunObject);

        // The missile homes at speed 25 and has damage 0 on the hit itself. Its explode flag makes
        // the blast prefab its hit effect.
        var missile = Bullet("Missile", 25, 0, true, true);
        var launcher = Weapon("Missiles", rocketMount).AddComponent<ShootingMissilelaunchers>();
        launcher.player = car;
        launcher.bullet = missile;
        // The launcher takes its two muzzles as Transforms, 0.5 either side. The twin launcher
        // below takes them as GameObjects.
        launcher.shootPos1 = Obj("Muzzle1", launcher.gameObject, -0.5f, 0, 1).transform;
        launcher.shootPos2 = Obj("Muzzle2", launcher.gameObject, 0.5f, 0, 1).transform;
        launcher.cooldownTime = 0.5f;
        launcher.AmmoMax = 6;
        launcher.Aud_Shoot = Sound("ShootSound", launcher.gameObject);
        var turret = launcher.gameObject.AddComponent<ShriekerRotate>();
        turret.player = car;
        turret.barrel = Obj("Turret", launcher.gameObject);

        // The grenade object expires after 10 s, while its own fuse timer is 3.
        var grenade = Timed(Prefab("Grenade"), 10);
        var fuse = grenade.AddComponent<Grenade>();
        fuse.hitEffect = s_Explosion;
        fuse.timer = 3;
        fuse.DisTime = 0.5f;
        fuse.MinDis = 0.2f;
        grenade.AddComponent<GrenadeMove>().thrust = 500;
        grenade.AddComponent<Rigidbody>().drag = 1;
        // The grenade gets a trigger and a solid box of the same size, so it both reports trigger
        // contact and collides physically.
        Box(grenade, 0.4f, 0.4f, 0.4f, true);
        Box(grenade, 0.4f, 0.4f, 0.4f);
        var twin = Weapon("TwinBrownies", rocketMount).AddComponent<ShootingTwinBrownies>();
        twin.player = car;
        twin.bullet = grenade;
        twin.shootFEX = flash;
        twin.cooldownTime = 1;
        twin.recoil = 0.05f;
        twin.shootPos1 = Obj("Muzzle1", twin.gameObject, -0.5f, 0, 1);
        twin.shootPos2 = Obj("Muzzle2", twin.gameObject, 0.5f, 0, 1);
        twin.Aud_Shoot = Sound("ShootSound", twin.gameObject);
        // The order must match the HUD's weapon sprites, and pickup weapon numbers 1 to 5 index
        // Auto through TwinBrownies here.
        weapons.m_weaponForUse = new[] { single.gameObject, auto.gameObject, shotgun.gameObject, minigunObject, launcher.gameObject, twin.gameObject };

        var bodies = car.AddComponent<CarGetBody>();
        bodies.m_CarBodys = new[] { CarBody("Body1"), CarBody("Body2") };
        bodies.m_Colliders = colliders;
        car.AddComponent<PlayerMoneySystem>();
        car.AddComponent<PlayerTrigger>();
        var carUi = car.AddComponent<CarUI>();
        carUi.m_ImagePlayerHead_L = Img("HeadL", car);
        carUi.m_ImagePlayerHead_R = Img("HeadR", car);
        car.AddComponent<PlayerBoost>();
        return car;
    }

    static GameObject Weapon(string name, GameObject mount, bool active = false) { return Obj(name, mount, active: active); }
    static Transform Muzzle(GameObject weapon) { return Obj("Muzzle", weapon, 0, 0, 1.5f).transform; }

    /// <summary>A body: coloured parts, a weapon point per mount, four wheels (two in front) and the crash-collider point.</summary>
    static GameObject CarBody(string name)
    {
        var body = Prefab(name);
        var control = body.AddComponent<CarBodyControl>();
        control.m_CarParts = new[] { "Hull", "Roof" }.Select(part =>
        {
            var renderer = Obj(part, body).AddComponent<MeshRenderer>();
            renderer.materials = new[] { new Material(part, Color.white) };
            return renderer;
        }).ToArray();
        control.m_WeaponsTransform = new[] { Obj("GunPoint", body, 0, 0.6f, 0).transform, Obj("RocketPoint", body, 0, 0.8f, -1).transform };
        // SelectMany yields wheels at (-1, 1.4), (-1, -1.4), (1, 1.4) and (1, -1.4), so indices 0
        // and 2 are the front wheels, since z > 0.
        control.m_CarWheelControls = new[] { -1, 1 }.SelectMany(x => new[] { 1.4f, -1.4f }.Select(z =>
        {
            var wheel = Obj("Wheel", body, x, 0.4f, z).AddComponent<CarWheelControl>();
            wheel.m_Wheel = Obj("Tyre", wheel.gameObject);
            wheel.m_IsFront = z > 0;
            return wheel;
        })).ToArray();
        // This point matches the car's CrashCollider offset of 2.2.
        control.crashColliderTransform = Obj("CrashPoint", body, 0, 0, 2.2f).transform;
        return body;
    }

    static void Arena()
    {
        var ground = Obj("Ground", null, 0, -0.5f, 0);
        ground.tag = "Ground";
        // The box is centred at y -0.5 with height 1, so its top is y 0, and its size of 120 spans
        // -60 to 60.
        Box(ground, 120, 1, 120);
        var wall = Obj("Wall", null, 0, 1.5f, -45);
        wall.tag = "Environment";
        Box(wall, 40, 3, 1);
        // The ground spans -60 to 60 on x and z; a board beyond each edge catches a car that leaves.
        foreach (var (x, z) in new[] { (0, 70), (0, -70), (70, 0), (-70, 0) })
        {
            var edge = Obj("DestroyBoard", null, x, 1, z);
            edge.tag = "destroyBoard";
            // Boards at z ±70 are 200 wide along x and 18 deep, covering z 61 to 79. The side
            // boards swap those sizes, leaving a 1-unit gap past each ground edge.
            Box(edge, x == 0 ? 200 : 18, 4, x == 0 ? 18 : 200, true);
        }
    }

    static void Items()
    {
        var places = Obj("ItemPlaces");
        places.tag = "ItemPlaces";
        // Six spots, all 0.5 above the ground, under the ItemPlaces object.
        var spots = new[] { Obj("ItemSpot1", places, 0, 0.5f, 0), Obj("ItemSpot2", places, -8, 0.5f, 0), Obj("ItemSpot3", places, 8, 0.5f, 0),
            Obj("ItemSpot4", places, 0, 0.5f, 8), Obj("ItemSpot5", places, -8, 0.5f, -8), Obj("ItemSpot6", places, 8, 0.5f, -8) };
        var script = places.AddComponent<PlaceItems>();
        script.m_ItemPlaces = spots.Select(s => s.transform).ToArray();
        GameObject Money(string name, int amount)
        {
            var m = Item(name, "Money", 1);
            m.AddComponent<ItemMoney>().money = amount;
            return m;
        }
        GameObject Gun(string name, int weapon, int price, int level)
        {
            // Guns and the body pickup are levels 2 and 3 and the rest level 1. The tags are kept
            // exactly as written here.
            var w = Item(name, "Wapon", level);
            var shop = w.AddComponent<ItemWapon>();
            shop.WaponNumber = weapon;
            shop.price = price;
            return w;
        }
        var kit = Item("FirstAidKit", "FirstAidKit", 1);
        kit.AddComponent<ItemFirstAiDkit>().HealthPiont = 30;
        var carItem = Item("CarItem", "CarItem", 2);
        var bodyShop = carItem.AddComponent<ItemCars>();
        bodyShop.m_CarNumber = 2;
        bodyShop.m_Price = 100;
        // Item has already added an ItemEvent, so GetComponent finds that one. Only the car pickup
        // sets this flag.
        carItem.GetComponent<ItemEvent>().m_IsWeaponOrCar = true;
        // Nine prefabs in this order. Gun numbers 1 to 5 line up with the car's weapon indices 1
        // to 5.
        script.m_Items = new[] { Money("Money", 50), kit, Money("BigMoney", 100), Gun("AutoItem", 1, 50, 2), Gun("ShotgunItem", 2, 100, 2),
            Gun("MiniGunItem", 3, 150, 2), Gun("MissilesItem", 4, 200, 2), carItem, Gun("TwinBrowniesItem", 5, 300, 3) };
    }

    /// <summary>A pickup: ItemEvent with its light, spinning model, sound and trigger.</summary>
    static GameObject Item(string name, string tag, int level)
    {
        var item = Prefab(name);
        item.tag = tag;
        item.AddComponent<AudioSource>();
        // A 1.5 cube trigger on the pickup root.
        Box(item, 1.5f, 1.5f, 1.5f, true);
        var events = item.AddComponent<ItemEvent>();
        events.m_WeaponLevel = level;
        events.m_Light = Obj("Light", item, 0, 2, 0);
        events.m_Light.AddComponent<Light>();
        events.m_item = Obj("Model", item);
        events.m_item.AddComponent<RotateItems>();
        return item;
    }

    static void Hazards()
    {
        // GunTower and Tower share this bullet prefab: speed 30, damage 10.
        var bullet = Bullet("TowerBullet", 30, 10, false);
        var gunTower = Obj("GunTower", null, 0, 0, -30);
        var gun = gunTower.AddComponent<GunTower>();
        gun.bullet = bullet;
        gun.shootPoint = Obj("ShootPoint", gunTower, 0, 0.5f, 0).transform;
        gun.cooldownTime = 2;
        gun.shootRange = 20;
        gun.Aud_shoot = Sound("ShootSound", gunTower);

        var towerObject = Obj("Tower", null, 40, 0, 0);
        var tower = towerObject.AddComponent<Tower>();
        tower.bullet = bullet;
        tower.shootingPosition = Obj("ShootPoint", towerObject, 0, 0.5f, 0).transform;
        tower.attackCooldownTime = 1.5f;
        // Tower stands at (40, 0, 0) and the missile silo mirrors it at (-40, 0, 0). Both have 12
        // by 4 by 12 triggers reaching 6 units either way.
        Box(towerObject, 12, 4, 12, true);

        var missiles = Obj("GreatMissileManager", null, -40, 0, 0);
        var manager = missiles.AddComponent<GreatMissileManager>();
        Box(missiles, 12, 4, 12, true);
        var great = Prefab("GreatMissile");
        var greatMissile = great.AddComponent<GreatMissile>();
        greatMissile.moveSpeed = 2;
        greatMissile.flySpeed = 20;
        greatMissile.stopTime = 1;
        greatMissile.stopPoint = 2;
        greatMissile.startUpPoint = 40;
        greatMissile.hitEffect = s_Explosion;
        greatMissile.Aud_shoot = great.AddComponent<AudioSource>();
        Box(great, 1, 3, 1, true);
        var small = Bullet("SmallMissile", 40, 0, true);
        small.AddComponent<RotatingMissile>().speed = 360;
        var crosshair = Timed(Prefab("MissileCrosshair"), 5);
        var aim = crosshair.AddComponent<MoveingMissileCrosshair>();
        // Crosshairs set out from the arena's centre, and the small missiles fall on them from
        // above it about 4 s later, so they must cover the 46 units to the far side of the silo
        // by then.
        aim.MoveSpeed = 12;
        aim.SmallMissile = small;
        manager.GreatMissile = great;
        manager.MoveingMissileCrosshair = crosshair;
        manager.SmallMissile = small;
        // Both launch positions share this one Hole transform, 3 below the silo.
        manager.ShootGreatMissilePos = Obj("Hole", missiles, 0, -3, 0).transform;
        manager.ShootSmallMissilePos = manager.ShootGreatMissilePos;
        manager.shootRange = 30;
        manager.CoolingTime = 10;
        manager.MissileHole = Obj("MissileHole", missiles).AddComponent<Animator>();
        manager.Aud_LockOn = Sound("LockOnSound", missiles);
        manager.Aud_Door = Sound("DoorSound", missiles);

        var plate = Obj("PressurePlate", null, 0, 0, 30);
        Box(plate, 3, 1, 3, true, 0.5f);
        // This lowercase button component is a separate script type that holds the two door
        // references.
        var doors = plate.AddComponent<button>();
        doors.DoorA = Door("DoorA", -5);
        doors.DoorB = Door("DoorB", 5);

        // The dynamite reuses BulletHitObject as an exploding hit with the blast effect, and it
        // carries a 120 s ExplodeObjectByTime timer.
        var dynamite = Obj("Dynamite", null, 20, 0.5f, -20);
        dynamite.tag = "Dynamite";
        dynamite.AddComponent<DynamiteHitObject>();
        dynamite.AddComponent<ExplodeObjectByTime>().timer = 120;
        var charge = dynamite.AddComponent<BulletHitObject>();
        charge.hitEffect = s_Explosion;
        charge.isItExplodeBullet = true;
        Box(dynamite, 1, 1, 1, true);

        var mine = Obj("Mine", null, -20, 0, -20);
        var mines = mine.AddComponent<Mines>();
        mines.hitEffect = s_Explosion;
        mines.damage = 30;
        Box(mine, 1, 1, 1, true, 0.5f);

        var blades = Obj("Blades", null, -20, 0, 20);
        blades.AddComponent<RotateObject>().speed = 90;
        // The blade is centred 3 from the pivot and is 4 long, so it sweeps from 1 to 5 units
        // around (-20, 0, 20).
        var blade = Obj("Blade", blades, 3, 0, 0);
        var melee = blade.AddComponent<MeleeWeapon>();
        melee.hitEffect = s_Effect;
        melee.damage = 15;
        melee.cooldownTime = 1;
        Box(blade, 4, 1, 1, true, 0.5f);

        var jump = Obj("JumpPad", null, 20, 0, 20);
        jump.AddComponent<ExplosionPhysicsForceUp>().power = 500;
        // A 3 by 3 trigger raised 0.5 at (20, 0, 20), with power 500.
        Box(jump, 3, 1, 3, true, 0.5f);
    }

    static GameObject Door(string name, float x)
    {
        // Both doors stand at z 35, 5 beyond the plate at z 30.
        var door = Obj(name, null, x, 0, 35);
        door.AddComponent<Animator>();
        door.AddComponent<DoorSwitch>();
        return door;
    }
}
