// The engine's part that Unity's scene files play: builds the Menu, Shop and Game scenes in code from
// the real components of src/, with the fields that a scene would set.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Application.LoadLevel after the old scene's objects are gone. What it
/// makes wakes only at the next Time.Step, so every field set here is in place before Awake and
/// Start read it.
/// </summary>
public static class Scenes
{
    /// <summary>The upgrade levels that the shop sells, beside the guns MachGun and RockLaunch.</summary>
    public static readonly string[] Upgrades =
        { "HPup", "Speedup", "HPregen", "numbMain", "rateMain", "damageMain", "rateMG", "damageMG", "spreadMG", "rateRL", "damageRL", "seekerRL" };

    /// <summary>Lists the scenes with Application.LoadLevel, as Unity's build settings would.</summary>
    public static void Register()
    {
        // The keys are the names passed to LoadLevel. Registering again only replaces the entries,
        // which lets the tests call it before each test.
        Application.levels["Menu"] = MenuScene;
        Application.levels["Shop"] = ShopScene;
        Application.levels["Game"] = GameScene;
    }

    static void MenuScene()
    {
        LoadShop shopButton = Add<LoadShop>("Shop button");
        shopButton.MenuPanelManager = Add<MenuPanelManager>("Panels");
        shopButton.LoadingPanel = Add<Animator>("Loading panel");
        // The panel starts hidden; the tests expect the shop button's click to show it.
        shopButton.LoadingPanel.active = false;
        Add<SoundManager>("Sound");
        Add<TestScript>("Sound button");
    }

    static void ShopScene()
    {
        Add<Shop>("Shop").moneyCount = Add<Text>("Money");
        // Every upgrade starts at 100 and caps at level 5, and the guns start at 500 and 800 with
        // a cap of 2. The tests see HPup's price go from 100 to 200 after one purchase.
        foreach (string upgrade in Upgrades) Item(upgrade, 100, 5);
        Item("MachGun", 500, 2);
        Item("RockLaunch", 800, 2);
        CodeChecker codes = Add<CodeChecker>("Codes");
        codes.codeInput = Add<InputField>("Code field");
        codes.codeNotification = Add<Text>("Code notice");
        CameraPositionController camera = Add<CameraPositionController>("Camera");
        camera.speed = 2;
        // The tests move the camera toward index 1 and expect the distance to shrink each frame by
        // speed × frame time: 2 × 0.1 s leaves 80%.
        camera.cameraPosition = new[] { Point("Tank view", 0, 2, -6), Point("Gun view", 3, 1, -2) };
        GameObject tank = Make("Tank");
        // The tests see localEulerAngles (0, 2, 0) after two frames, 1 of y per frame.
        tank.AddComponent<TorqueAdder>().rotation = new Vector3(0, 1, 0);
        tank.AddComponent<GunActivator>().Weapons = Guns(tank.transform);
    }

    static void GameScene()
    {
        GameObject player = Make("Player");
        player.tag = "Player";
        PlayerDamage health = player.AddComponent<PlayerDamage>();
        // The tests find 1200 HP at HPup 1 and 1400 at HPup 2, where the max-HP text shows 140.
        health.HP = 1000;
        health.hpSlider = Add<Slider>("HP bar");
        health.maxHp = Add<Text>("Max HP");
        health.currentHp = Add<Text>("HP");
        // In PC mode the tests expect the turret to follow the mouse axes and F to toggle the
        // cursor lock; with it false, the stick axes are used instead.
        player.AddComponent<PCController>().PCflag = true;
        LevelController levels = player.AddComponent<LevelController>();
        // Three hidden layouts; the tests expect levels 2 and 5 both to show the second one and to
        // move the player to the second respawn point.
        levels.levels = new[] { Make("Layout 1", null, false), Make("Layout 2", null, false), Make("Layout 3", null, false) };
        levels.playerRespawn = new[] { Point("Respawn 1", 0, 0, 0), Point("Respawn 2", 10, 0, 0), Point("Respawn 3", 0, 0, 10) };
        // The hull is a child of the player; the tests expect a hit on its Hitter to come off
        // PlayerDamage's HP exactly once.
        Add<Hitter>("Hull", player.transform).gameObject.AddComponent<Collider>();
        GroundChecker checker = Add<GroundChecker>("Ground checker", player.transform);
        checker.gameObject.AddComponent<Collider>();
        checker.resetButton = Add<Button>("Reset button");

        GameObject turret = Make("Turret", player.transform);
        turret.AddComponent<LookAround>();
        turret.AddComponent<TowerRotationAdder>();
        GameObject mainGun = Launcher(Make("Main gun", turret.transform), "rateMain").gameObject;
        Shell(Make("Shell", mainGun.transform), 50, "damageMain", 10);
        // The order is MachGun, RockLaunch, MainGun2, MainGun3, and the indexes 0 to 3 below rely
        // on it.
        GunActivator.Guns[] guns = Guns(turret.transform);
        turret.AddComponent<GunActivator>().Weapons = guns;
        // From FireRate 1 and Spread 10, the tests expect 0.85 at rateMG 3 and 8 at spreadMG 2.
        SpreadDowner spread = Launcher(guns[0].gun, "rateMG").gameObject.AddComponent<SpreadDowner>();
        spread.baseProfileName = "spreadMG";
        spread.factor = 1;
        Launcher(guns[1].gun, "rateRL").gameObject.AddComponent<SeekerActivator>().baseProfileName = "seekerRL";
        GameObject missile = Make("Missile", guns[1].gun.transform);
        missile.AddComponent<MoverMissile>();
        missile.AddComponent<SeekerActivator>().baseProfileName = "seekerRL";
        // Damage 100 with factor 20 becomes 140 at damageRL 2 in the tests.
        Shell(missile, 100, "damageRL", 20);
        // The second and third main guns share the main gun's rate upgrade.
        Launcher(guns[2].gun, "rateMain");
        Launcher(guns[3].gun, "rateMain");

        GameObject enemy = Make("Enemy");
        // The template stays out of the scene, so neither Find calls nor frames touch it. Copies
        // made by Instantiate don't carry isPrefab, so they do join the scene.
        enemy.isPrefab = true;
        enemy.tag = "Enemy";
        enemy.AddComponent<DamageManager>();
        enemy.AddComponent<AITankMover>();
        enemy.AddComponent<KillNotifier>();
        GameObject body = Make("Body", enemy.transform);
        body.AddComponent<Collider>();
        body.AddComponent<Hitter>();
        body.AddComponent<AILook>();
        SpawnEnemy spawner = Add<SpawnEnemy>("Spawner");
        spawner.enemies = new[] { enemy };
        // The tests expect six enemies, each farther than 20 from the player. None may stand at
        // Near, 15 from the level-1 respawn at the origin.
        spawner.startSpawn = 6;
        spawner.spawn_points = new[]
            { Point("Near", 0, 0, 15), Point("North", 0, 0, 60), Point("East", 60, 0, 0), Point("South", 0, 0, -60), Point("West", -60, 0, 0) };

        KillCounter kills = Add<KillCounter>("Kill counter");
        kills.killCount = Add<Text>("Kills");
        kills.mission = Add<Text>("Mission");
        UIGame ui = Add<UIGame>("UI");
        // The panel starts hidden and the stars text is its child, so both appear together when
        // the level ends.
        ui.completePanel = Make("Complete panel", null, false);
        ui.starsText = Add<Text>("Stars", ui.completePanel.transform);
        // The listener starts off; the tests expect it on once the player is gone.
        Add<ListenerActivator>("Listener").gameObject.AddComponent<AudioListener>().enabled = false;
    }

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        // A child still counts as in the scene only while every parent is active, whatever its own
        // flag says.
        GameObject g = new GameObject(name) { active = active };
        g.transform.parent = parent;
        return g;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    static GameObject Point(string name, float x, float y, float z)
    {
        GameObject point = Make(name);
        point.transform.position = new Vector3(x, y, z);
        return point;
    }

    static void Item(string upgrade, int startPrice, int maxUpgrade)
    {
        BuyItem item = Add<BuyItem>(upgrade);
        // The Upgrade tag is how the example and the tests find every item, the two guns included.
        item.gameObject.tag = "Upgrade";
        item.baseProfileName = upgrade;
        item.startPrice = startPrice;
        item.maxUpgrade = maxUpgrade;
        item.priceText = Add<Text>(upgrade + " price", item.transform);
    }

    /// <summary>The four guns that GunActivator shows: the bought guns, then the second and third main guns.</summary>
    static GunActivator.Guns[] Guns(Transform parent) =>
        new[] { "MachGun", "RockLaunch", "MainGun2", "MainGun3" }
            .Select(gun => new GunActivator.Guns { gun = Make(gun, parent), baseProfileName = gun }).ToArray();

    static WeaponLauncher Launcher(GameObject gun, string rateUpgrade)
    {
        WeaponLauncher launcher = gun.AddComponent<WeaponLauncher>();
        launcher.FireRate = 1;
        launcher.Spread = 10;
        FireRateUper rate = gun.AddComponent<FireRateUper>();
        rate.baseProfileName = rateUpgrade;
        rate.factor = 0.05f;
        return launcher;
    }

    static void Shell(GameObject shell, int damage, string damageUpgrade, int factor)
    {
        shell.AddComponent<Damage>().Damage = damage;
        DamaUpper upper = shell.AddComponent<DamaUpper>();
        upper.baseProfileName = damageUpgrade;
        upper.factor = factor;
    }
}
