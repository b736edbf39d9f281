// The start: plays Unity's part in one short run through the Menu, Shop and Game scenes, clicking and
// stepping frames as a player's engine would, and prints what the player would see after each step.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

// LoadLevel looks the scene's builder up by name in Application.levels and throws for a name that
// is not registered, so Register has to run first.
Scenes.Register();
Application.LoadLevel("Menu");
// LoadLevel only builds the objects. This first frame sends Awake and Start, so SoundManager has
// set AudioListener.volume from the profile before it is printed.
Time.Step(0.1f);
// With no saved value the volume is 1. The tests expect the first click to store 0 and the second
// to bring back 1.
Object.FindObjectOfType<TestScript>().test();
Console.WriteLine($"Menu: sound button clicked, volume {AudioListener.volume}");
Object.FindObjectOfType<TestScript>().test();
Console.WriteLine($"Menu: sound button clicked, volume {AudioListener.volume}");
LoadShop shopButton = Object.FindObjectOfType<LoadShop>();
shopButton.Click();
Console.WriteLine($"Menu: shop button clicked, loading panel shown: {shopButton.LoadingPanel.active}");
// The tests expect the menu to stay until 0.5 s after the click, so five 0.1 s frames are needed;
// fewer would still print Menu.
for (int frame = 0; frame < 5; frame++) Time.Step(0.1f);
Console.WriteLine($"0.5 s later the scene is {Application.loadedLevelName}");

// The new scene has had no frame yet; this one wakes and starts its behaviours before they are
// read.
Time.Step(0.1f);
Shop shop = Object.FindObjectOfType<Shop>();
CodeChecker codes = Object.FindObjectOfType<CodeChecker>();
Console.WriteLine($"Shop: money {shop.moneyCount.text}");
foreach (string code in new[] { "letmein", "goldforthegoldgod" })
{
    codes.codeInput.text = code;
    codes.CheckCode();
    // The shop shows a changed money value only after a frame, as the tests also read it.
    Time.Step(0.1f);
    Console.WriteLine($"Shop: code \"{code}\": \"{codes.codeNotification.text}\", money {shop.moneyCount.text}");
}
// Find keeps creation order, so the first Upgrade item is HPup, the first one ShopScene builds.
BuyItem hpUp = GameObject.FindGameObjectWithTag("Upgrade").GetComponent<BuyItem>();
Console.WriteLine($"Shop: {hpUp.baseProfileName} {hpUp.priceText.text} ({(hpUp.priceText.color == Color.green ? "green" : "red")})");
hpUp.Buy();
Time.Step(0.1f);
Console.WriteLine($"Shop: {hpUp.baseProfileName} bought, money {shop.moneyCount.text}, next {hpUp.priceText.text}");

MApplication.CurrentLevel = 1;
Application.LoadLevel("Game");
Time.Step(0.1f);
PlayerDamage player = Object.FindObjectOfType<PlayerDamage>();
KillCounter kills = Object.FindObjectOfType<KillCounter>();
UIGame ui = Object.FindObjectOfType<UIGame>();
Console.WriteLine($"Game, level {MApplication.CurrentLevel}: HP {player.currentHp.text}/{player.maxHp.text}, " +
    $"{GameObject.FindGameObjectsWithTag("Enemy").Length} enemies, kill target {kills.mission.text}");
player.GetComponentInChildren<Hitter>().ApplyDamage(50, player.transform.position);
Time.Step(0.1f);
Console.WriteLine($"Game: the player is hit for 50, HP {player.currentHp.text}/{player.maxHp.text}");
// In creation order the first Damage is the main gun's shell, made before any missile or enemy.
int shellDamage = Object.FindObjectOfType<Damage>().Damage;
while (!ui.completePanel.active)
{
    GameObject enemy = GameObject.FindGameObjectWithTag("Enemy");
    Hitter hitter = enemy.GetComponentInChildren<Hitter>();
    int shells = 0;
    // An enemy reads as false once destroyed at HP 0, so this counts the shells it took.
    for (; enemy; shells++) hitter.ApplyDamage(shellDamage, enemy.transform.position);
    Time.Step(0.1f);
    Console.WriteLine($"Game: an enemy is down after {shells} shells of {shellDamage}, kills {kills.killCount.text}/{kills.mission.text}");
}
Console.WriteLine($"Game: level complete, stars {ui.starsText.text}, money {BaseProfile.Money}");
