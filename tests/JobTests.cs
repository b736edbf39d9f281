/*
 * Runs the example's scenes through this program's UnityEngine classes. Each test loads a scene,
 * plays frames with Time.Step, then calls components directly and asserts on the profile, texts,
 * active flags and positions. Load always adds one frame, so the active objects of the new scene
 * have had Awake and Start before a test touches them. LoadLevel destroys the previous test's
 * objects, so an Invoke left pending from them is skipped because its behaviour reads as false.
 * Time.time is never reset and only grows.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, then the rules they rest on, in the example's scenes. The
// profile, the level and the input are static, so each test starts with them cleared.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one. Screen.lockCursor
    /// is not reset here, which is why the cursor test sets it itself.
    /// </summary>
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        MApplication.CurrentLevel = 1;
        Input.axes.Clear();
        Scenes.Register();
    }

    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    static void Step(float seconds = 0.1f) => Time.Step(seconds);

    static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Step();
    }

    static void Enter(CodeChecker codes, string code)
    {
        codes.codeInput.text = code;
        codes.CheckCode();
    }

    [Fact]
    public void OpenShop()
    {
        Load("Menu");
        LoadShop button = Find<LoadShop>();
        button.Click();
        Assert.True(button.LoadingPanel.active);
        // Load's frame came before the click, so 0.4 s after it the menu is still there and the
        // next 0.1 s brings the shop. RunInvokes' small tolerance keeps the summed float steps
        // from missing that moment.
        Step(0.4f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Step();
        Assert.Equal("Shop", Application.loadedLevelName);
    }

    [Fact]
    public void SoundOnOffIsKept()
    {
        Load("Menu");
        Find<TestScript>().test();
        // Reloading wakes a new SoundManager that reads the volume back from the profile, so 0
        // here shows the click was stored, not only set on the listener.
        Load("Menu");
        Assert.Equal((0f, 0f), (SoundManager.instance.GetSoundValue(), AudioListener.volume));
        Find<TestScript>().test();
        Assert.Equal((1f, 1f), (SoundManager.instance.GetSoundValue(), AudioListener.volume));
    }

    [Fact]
    public void MoneyShown()
    {
        Load("Shop");
        BaseProfile.Money = 1234;
        Step();
        Assert.Equal("1234", Find<Shop>().moneyCount.text);
    }

    [Fact]
    public void BuyOnlyWithMoneyAndBelowTheCap()
    {
        BaseProfile.Money = 250;
        Load("Shop");
        BuyItem item = Find<BuyItem>();
        Assert.Equal(("HPup", "Price: 100", Color.green), (item.baseProfileName, item.priceText.text, item.priceText.color));
        // 250 − 100 leaves 150, below the new price of 200, so the second Buy must do nothing and
        // the price turns red.
        item.Buy();
        Step();
        item.Buy();
        Assert.Equal((150, 2, "Price: 200", Color.red), (BaseProfile.Money, BaseProfile.HPup, item.priceText.text, item.priceText.color));
        BaseProfile.Money = 10000;
        BaseProfile.HPup = item.maxUpgrade;
        Step();
        // At the cap the price reads MAX, and a Buy must take no money even with 10000 to spend.
        item.Buy();
        Assert.Equal(("MAX", Color.red, 10000, item.maxUpgrade), (item.priceText.text, item.priceText.color, BaseProfile.Money, BaseProfile.HPup));
    }

    [Fact]
    public void EveryItemSoldRaisesTheProfileValueOfItsName()
    {
        BaseProfile.Money = 100000;
        Load("Shop");
        foreach (GameObject item in GameObject.FindGameObjectsWithTag("Upgrade")) item.GetComponent<BuyItem>().Buy();
        Assert.All(new[] { BaseProfile.HPup, BaseProfile.Speedup, BaseProfile.HPregen, BaseProfile.numbMain, BaseProfile.rateMain,
            BaseProfile.damageMain, BaseProfile.rateMG, BaseProfile.damageMG, BaseProfile.spreadMG, BaseProfile.rateRL,
            BaseProfile.damageRL, BaseProfile.seekerRL }, level => Assert.Equal(2, level));
        Assert.True(BaseProfile.MachGun && BaseProfile.RockLaunch);
    }

    [Fact]
    public void ShopCodes()
    {
        // Level 3 everywhere makes the reset code's return to 1 visible.
        foreach (string upgrade in Scenes.Upgrades) BaseProfile.StoreValue(3, upgrade);
        Load("Shop");
        CodeChecker codes = Find<CodeChecker>();
        // The gold code pays 500 only once; reused, it is refused like the empty code. The bonus
        // code adds 10000 with no notice. Each notice must be gone 2.1 s later.
        foreach ((string code, int money, string notice) in new[] { ("goldforthegoldgod", 500, "Successful! +500 money!"),
            ("goldforthegoldgod", 500, "Invalid code!"), ("", 500, "Invalid code!"), ("BonusRulez!", 10500, "") })
        {
            Enter(codes, code);
            Assert.Equal((money, notice), (BaseProfile.Money, codes.codeNotification.text));
            Step(2.1f);
            Assert.Equal("", codes.codeNotification.text);
        }
        BaseProfile.MachGun = BaseProfile.RockLaunch = true;
        Enter(codes, "ResetRulez!");
        Assert.All(Scenes.Upgrades, upgrade => Assert.Equal(1, BaseProfile.ResolveValue(upgrade, 0)));
        Assert.Equal((0, false, false, false), (BaseProfile.Money, BaseProfile.GetMoney, BaseProfile.MachGun, BaseProfile.RockLaunch));
        // The guns were refreshed from numbMain 1, not 3, before the shop reloaded.
        Assert.False(BaseProfile.ResolveValue("MainGun2", true));
        // The reset code reloads the shop, so the old CodeChecker has been destroyed and reads as
        // false.
        Assert.False(codes);
    }

    [Fact]
    public void ShopCameraEasesTowardTheDisplay()
    {
        Load("Shop");
        CameraPositionController camera = Find<CameraPositionController>();
        camera.ChangeCameraPosition(1);
        Vector3 display = camera.cameraPosition[1].transform.position;
        float before = Vector3.Distance(camera.transform.position, display);
        Step();
        // Each frame the distance shrinks to 1 − speed × 0.1 = 0.8 of itself, compared to three
        // decimals.
        Assert.Equal(before * (1 - camera.speed * 0.1f), Vector3.Distance(camera.transform.position, display), 3);
    }

    [Fact]
    public void GunsShownInTheShopAndTheGame()
    {
        BaseProfile.MachGun = true;
        BaseProfile.numbMain = 2;
        foreach (string scene in new[] { "Shop", "Game" })
        {
            Load(scene);
            // With MachGun bought and numbMain 2, the machine gun and the second main gun show, on
            // the shop's tank and the game's turret alike.
            Assert.Equal(new[] { true, false, true, false }, Find<GunActivator>().Weapons.Select(w => w.gun.active));
        }
        BaseProfile.numbMain = 3;
        // CheckActive refreshes the guns in place after numbMain changes, without a reload.
        Find<GunActivator>().CheckActive();
        Assert.True(Find<GunActivator>().Weapons[3].gun.active);
    }

    [Fact]
    public void TurningDisplay()
    {
        Load("Shop");
        Step();
        Assert.Equal(new Vector3(0, 2, 0), Find<TorqueAdder>().transform.localEulerAngles);
    }

    [Fact]
    public void LevelLayoutCyclesAndMovesThePlayer()
    {
        // Level 5 must land on the same layout and respawn point as level 2, the second of three.
        foreach (int level in new[] { 2, 5 })
        {
            MApplication.CurrentLevel = level;
            Load("Game");
            LevelController controller = Find<LevelController>();
            Assert.Equal(new[] { false, true, false }, controller.levels.Select(layout => layout.active));
            Assert.Equal(controller.playerRespawn[1].transform.position, controller.transform.position);
        }
    }

    [Fact]
    public void EnemiesSpawned()
    {
        Load("Game");
        SpawnEnemy spawner = Find<SpawnEnemy>();
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(spawner.startSpawn, enemies.Length);
        foreach (GameObject enemy in enemies)
        {
            Assert.True(Vector3.Distance(enemy.transform.position, spawner.player.transform.position) > 20);
            Assert.InRange(enemy.GetComponent<DamageManager>().HP, 300, 700);
            Assert.InRange(enemy.GetComponentInChildren<AILook>().distanceToAttack, 40, 50);
            Assert.InRange(enemy.GetComponent<AITankMover>().loseAttentionTime, 3, 4);
        }
    }

    [Fact]
    public void KillsCountOnceAndCompleteTheLevelOnce()
    {
        Load("Game");
        KillCounter counter = Find<KillCounter>();
        UIGame ui = Find<UIGame>();
        Assert.Equal("4", counter.mission.text);
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        // This enemy is destroyed with HP still above 0, so KillNotifier does not count it and the
        // kill numbers below start from 1.
        Object.Destroy(enemies[0]);
        for (int i = 1; i < enemies.Length; i++)
        {
            Hitter hitter = enemies[i].GetComponentInChildren<Hitter>();
            // The second hit lands on an enemy already destroyed and must not count it again.
            hitter.ApplyDamage(1000, default);
            hitter.ApplyDamage(1000, default);
            Step();
            // The level needs four kills: the panel shows from the fourth and stays for the fifth.
            Assert.Equal((i.ToString(), i >= 4), (counter.killCount.text, ui.completePanel.active));
        }
        // The 50 money must be paid only once, although a fifth kill comes after completion.
        Assert.Equal(("3", 50), (ui.starsText.text, BaseProfile.Money));
    }

    [Fact]
    public void HitsReachTheParentOnce()
    {
        Load("Game");
        PlayerDamage player = Find<PlayerDamage>();
        Hitter hull = player.GetComponentInChildren<Hitter>();
        // At HPup 1 the player has 1200, so 50 on the hull leaves 1150. The enemy's body Hitter
        // must likewise take 50 off its DamageManager exactly once.
        hull.ApplyDamage(50, default);
        DamageManager enemy = Find<KillNotifier>().GetComponent<DamageManager>();
        int enemyHP = enemy.HP;
        enemy.GetComponentInChildren<Hitter>().ApplyDamage(50, default);
        Assert.Equal((1150, enemyHP - 50), (player.HP, enemy.HP));
        hull.ApplyDamage(1150, default);
        Assert.False(player);
    }

    [Fact]
    public void PlayerHealthRegeneratesToItsMaximumOnlyAboveHPregenOne()
    {
        BaseProfile.HPup = 2;
        BaseProfile.HPregen = 3;
        Load("Game");
        PlayerDamage player = Find<PlayerDamage>();
        Assert.Equal(("140", 1400f), (player.maxHp.text, player.hpSlider.maxValue));
        // 15 off 1400 leaves 1385. After 0.6 s it has risen to 1395, and after another 0.6 s it
        // stops at 1400 instead of passing it.
        player.ApplyDamage(15, default);
        Step();
        Step(0.5f);
        Assert.Equal(1395, player.HP);
        Step(0.5f);
        Step();
        Assert.Equal((1400, "140", 1400f), (player.HP, player.currentHp.text, player.hpSlider.value));

        // At HPregen 1 there is no regeneration: a full second later HP is still 1385.
        BaseProfile.HPregen = 1;
        Load("Game");
        Find<PlayerDamage>().ApplyDamage(15, default);
        Step(1);
        Assert.Equal(1385, Find<PlayerDamage>().HP);
    }

    [Fact]
    public void UpgradesApplied()
    {
        BaseProfile.MachGun = BaseProfile.RockLaunch = true;
        BaseProfile.rateMG = 3;
        BaseProfile.spreadMG = 2;
        BaseProfile.damageRL = 2;
        BaseProfile.seekerRL = 2;
        BaseProfile.Speedup = 3;
        // With launchers built at FireRate 1 and Spread 10 and the missile at 100: rateMG 3 gives
        // 0.85, spreadMG 2 gives 8, damageRL 2 gives 140, seekerRL 2 keeps homing on, and Speedup
        // 3 sets the turret's sensitivity to 15.3.
        Load("Game");
        GunActivator.Guns[] guns = Find<GunActivator>().Weapons;
        WeaponLauncher machGun = guns[0].gun.GetComponent<WeaponLauncher>();
        WeaponLauncher launcher = guns[1].gun.GetComponent<WeaponLauncher>();
        Assert.Equal(0.85, machGun.FireRate, 4);
        Assert.Equal(8, machGun.Spread);
        Assert.True(launcher.Seeker && launcher.GetComponentInChildren<MoverMissile>().Seeker);
        Assert.Equal(140, launcher.GetComponentInChildren<Damage>().Damage);
        Assert.Equal(15.3, Find<LookAround>().sensitivityX, 4);
    }

    [Fact]
    public void HomingOffAtLevelOne()
    {
        // Loading the menu clears the previous scene. The launcher is then built by hand with
        // homing on, and the default seekerRL of 1 must turn it off on the first frame.
        Load("Menu");
        GameObject launcher = new GameObject("Launcher with a missile");
        WeaponLauncher weapon = launcher.AddComponent<WeaponLauncher>();
        MoverMissile missile = launcher.AddComponent<MoverMissile>();
        weapon.Seeker = missile.Seeker = true;
        launcher.AddComponent<SeekerActivator>().baseProfileName = "seekerRL";
        Step();
        Assert.False(weapon.Seeker || missile.Seeker);
    }

    [Fact]
    public void TurretLooksWithTheMouseOnPCAndTheStickElseClampedInEachMode()
    {
        Load("Game");
        Input.axes["Mouse X"] = 1;
        Input.axes["Mouse Y"] = 2;
        Step();
        Transform turret = Find<LookAround>().transform;
        // One frame of Mouse X 1 and Mouse Y 2 gives −30 in x and 15.1 in y; y is rounded to three
        // places because the float sum is not exact.
        Assert.Equal((-30, 15.1), (turret.localEulerAngles.x, System.Math.Round(turret.localEulerAngles.y, 3)));

        // No frame is played here, so PCflag is false before the new scene's Awake and Start.
        Application.LoadLevel("Game");
        Find<PCController>().PCflag = false;
        Step();
        LookAround look = Find<LookAround>();
        Input.axes["Vertical2"] = 10;
        Step();
        // Stick input of 10 and then −20 must stop at −60 and 60, the clamp on each side.
        Assert.Equal(-60, look.transform.localEulerAngles.x);
        Input.axes["Vertical2"] = -20;
        Step();
        Assert.Equal(60, look.transform.localEulerAngles.x);
        look.axes = LookAround.RotationAxes.MouseX;
        Input.axes["Horizontal2"] = 1;
        Step();
        look.axes = LookAround.RotationAxes.MouseY;
        Input.axes["Vertical2"] = 10;
        Step();
        Assert.Equal((-60, 15.1), (look.transform.localEulerAngles.x, System.Math.Round(look.transform.localEulerAngles.y, 3)));
    }

    [Fact]
    public void CursorLockTogglesOnlyOnPC()
    {
        Load("Game");
        Screen.lockCursor = false;
        foreach ((bool pcMode, bool locked) in new[] { (true, true), (true, false), (false, false) })
        {
            Find<PCController>().PCflag = pcMode;
            // keysDown is cleared at the end of each Step, so F is pressed again for every frame.
            // On PC it locks and then unlocks; off PC the lock is left as it is.
            Input.keysDown.Add("f");
            Step();
            Assert.Equal(locked, Screen.lockCursor);
        }
    }

    [Fact]
    public void FlipReset()
    {
        Load("Game");
        GroundChecker checker = Find<GroundChecker>();
        Collider ground = new GameObject("Ground") { tag = "Ground" }.AddComponent<Collider>();
        foreach ((string message, Collider other, bool shown) in new[] { ("OnTriggerEnter", new GameObject("Wall").AddComponent<Collider>(), false),
            ("OnTriggerEnter", ground, true), ("OnTriggerExit", ground, false) })
        {
            // The trigger messages go straight to the checker. A collider without the Ground tag
            // changes nothing, entering Ground shows the reset button, and leaving it hides it
            // again.
            checker.gameObject.SendMessage(message, other);
            Step();
            Assert.Equal(shown, checker.resetButton.active);
        }
        Transform player = Find<PlayerDamage>().transform;
        player.position = new Vector3(4, 0, 7);
        player.rotation = new Quaternion(1, 0, 0, 0);
        checker.transform.position = new Vector3(3, -3, 6);
        // With the player at (4, 0, 7) and the checker at (3, −3, 6), the reset must put the
        // player at (4, 2, 7) with new Quaternion() as rotation.
        checker.ResetPosition();
        Assert.Equal((new Vector3(4, 2, 7), new Quaternion()), (player.position, player.rotation));
    }

    [Fact]
    public void ListenerActiveOnceNoPlayerIsLeft()
    {
        Load("Game");
        AudioListener listener = Find<ListenerActivator>().GetComponent<AudioListener>();
        Assert.False(listener.enabled);
        Object.Destroy(Find<PlayerDamage>().gameObject);
        Step();
        Assert.True(listener.enabled);
    }

    [Fact]
    public void ProgressKept()
    {
        // On an empty profile each property falls back to its default: money 0, upgrade levels 1,
        // guns false, and Sound the default passed in.
        Assert.Equal((0, 1, false, 1f), (BaseProfile.Money, BaseProfile.HPup, BaseProfile.MachGun, BaseProfile.ResolveValue("Sound", 1f)));
        BaseProfile.HPup = 3;
        BaseProfile.StoreValue(0.5f, "Sound");
        // A bool property reads any non-zero int as true, so 2 under MachGun reads true, while
        // Speedup, never stored, stays 1.
        BaseProfile.StoreValue(2, "MachGun");
        Assert.Equal((3, 1, 0.5f, true), (BaseProfile.ResolveValue("HPup", 1), BaseProfile.Speedup, BaseProfile.ResolveValue("Sound", 1f), BaseProfile.MachGun));
    }
}
