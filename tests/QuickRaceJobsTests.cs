using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Jobs 6 to 10 as a player reaches them from the main menu: car and weapon upgrades, weapon
/// purchases, the quick race itself (driven by example/quick-race.txt), its results, and the race
/// advantages. What the player sees is the example's transcript of text changes.
/// </summary>
public class QuickRaceJobsTests : GameTest
{
	readonly List<string> seen = new List<string> ();

	public QuickRaceJobsTests ()
	{
		Host.TextChanged += text => seen.Add ("[" + text.gameObject.name + "] " + text.text);
	}

	// The documented session, up to the race's end and the results' Next.
	static readonly string[] QuickRace = ReadSession ();

	static string[] ReadSession ()
	{
		var dir = new DirectoryInfo (AppContext.BaseDirectory);
		while (!File.Exists (Path.Combine (dir.FullName, "Game.sln")))
			dir = dir.Parent;
		return File.ReadAllLines (Path.Combine (dir.FullName, "example", "quick-race.txt"));
	}

	/// <summary>Typed lines as the example takes them; probe runs after every frame of a wait.</summary>
	static void Play (IEnumerable<string> lines, Action probe = null)
	{
		foreach (var raw in lines) {
			string line = raw.Trim ();
			if (line.Length == 0 || line.StartsWith ("#") || line == "quit")
				continue;
			if (probe != null && line.StartsWith ("wait ")) {
				int frames = Mathf.RoundToInt (float.Parse (line.Substring (5), CultureInfo.InvariantCulture) / 0.05f);
				for (int i = 0; i < frames; i++) {
					Wait (0.05f);
					probe ();
				}
			} else
				Tap (line);
		}
	}

	static void ToCarSelection (string difficulty = "Beginner")
	{
		Tap ("MenuMain.ToQuickRaceMode");
		Tap ("MenuMain." + difficulty);
		Wait (3f);
	}

	// The store stand-in pays only when a test says so: the player buys coins or gold.
	static void BuyWithRealMoney (string pack)
	{
		UnityPurchasing.StandInPays = true;
		Tap ("Purchaser." + pack);
		UnityPurchasing.StandInPays = false;
	}

	static Transform PlayerCar => RaceGameController.Instance.playerGO1.transform;
	static List<Transform> Racers => SpawnController.Instance.GetAllSpawnedPlayers ();
	static Transform UnshieldedRival => Racers.Skip (1).First (r => !r.GetComponent<PowerUps> ().isShield);

	// Once the weapons are on, 13 s into the race, a rival with no shield put 42 m ahead of the
	// player's car (out of the base range of 40, inside the upgraded 44) and one frame of the trigger:
	// what the shot took.
	static float ShotAtARival ()
	{
		Wait (13f);
		var rival = UnshieldedRival;
		var health = rival.GetComponent<EnemyHealth> ();
		rival.position = PlayerCar.position + PlayerCar.forward * 42f;
		float before = health.currentHealth;
		Tap ("input Fire1 1");
		Wait (0.05f);
		return before - health.currentHealth;
	}

	/// <summary>Missiles held with a rival 20 m ahead: how many are left 2 s later.</summary>
	static int MissilesLeftNearARival ()
	{
		var ammo = PlayerCar.GetComponent<CarAmmo> ();
		ammo.AddMissiles (2);  // as the Missile Fill advantage or a power-up gives them (set past play)
		UnshieldedRival.position = PlayerCar.position + PlayerCar.forward * 20f;
		Wait (2f);
		return ammo.NoOfSecAmmo ();
	}

	void AssertSaw (params string[] lines)
	{
		foreach (var line in lines)
			Assert.Contains (line, seen);
	}

	// Job 6
	[Fact]
	public void CarUpgradesArePricedWithTheScoutsCutSavedAndReachTheCarInTheRace ()
	{
		Boot ();
		GameController.instance.SetCurrentScout (4);  // Sampana, hired in the career: 10% off
		ToCarSelection ();
		BuyWithRealMoney ("BuyStarterCoinPack");
		Tap ("CarSelectionScreen.ToCarUpgrade");
		AssertSaw ("[CarSelectionScreen.carUpDiscountText] 10% Discount", "[CarSelectionScreen.tsText] 1000");

		Tap ("CarSelectionScreen.UpgradeTopSpeed");  // level 0: the base price, no cut
		AssertSaw ("[CarSelectionScreen.tsText] 1250");
		Tap ("CarSelectionScreen.UpgradeTopSpeed");  // 1250 less 10%
		Tap ("CarSelectionScreen.UpgradeAcceleration");
		Tap ("CarSelectionScreen.UpgradeBrake");
		Tap ("CarSelectionScreen.UpgardeHandling");
		Assert.Equal (20000f - 1000f - 1125f - 3 * 1000f, PlayerData.Instance.NetWorth ());
		Assert.Equal ("1562", CarSelectionScreen.m_Instance.tsText.text);
		Assert.Equal (88f, CarSelectionScreen.m_Instance.topSpeedUpdrade.value);
		Tap ("CarSelectionScreen.BackFromCarUpgrade");
		Tap ("CarSelectionScreen.BuyCar");
		Tap ("CarSelectionScreen.SelectVehicle");
		Tap ("CarSelectionScreen.ChooseWeaponAndMoveOn");
		Wait (2f);

		// The race scene's CarsProp read the levels back from CP.dat, and the car has them.
		Assert.True (File.Exists (Path.Combine (dataDir, "CP.dat")));
		Assert.Equal (new[] { 2, 1, 1, 1 }, new[] { CarsProp.instance.TS (0), CarsProp.instance.AC (0), CarsProp.instance.BK (0), CarsProp.instance.HD (0) });
		var specs = PlayerCar.GetComponent<CarSpecs> ();
		Assert.Equal (new[] { 88f, 2600f, 4100f, 34f }, new[] { specs.topspeed, specs.engineTorque, specs.brakeTorque, specs.highSpeedSteerAngle });
		Tap ("input Vertical 1");
		Wait (10f);
		Assert.Equal (88f, PlayerCar.GetComponent<CarEngine> ().speed);
		Assert.Empty (Host.Errors);
	}

	// Job 7
	[Fact]
	public void WeaponUpgradesAndPurchasesThenChooseWeaponAndMoveOnStartsTheRace ()
	{
		Boot ();
		ToCarSelection ();
		BuyWithRealMoney ("BuyStarterCoinPack");
		Tap ("CarSelectionScreen.BuyCar");
		Tap ("CarSelectionScreen.SelectVehicle");
		Tap ("CarSelectionScreen.BackFromWepSelection");
		Tap ("CarSelectionScreen.SelectVehicle");  // chosen again, the choice shows weapon one to choose
		Assert.Equal ("Primary Weapon One", CarSelectionScreen.m_Instance.weaponTypeText.text);
		Assert.True (CarSelectionScreen.m_Instance.chooseWepButton.activeSelf);
		Tap ("CarSelectionScreen.NextWeapon");
		AssertSaw ("[CarSelectionScreen.weaponTypeText] Primary Weapon Two", "[CarSelectionScreen.weaponPriceText] 3000");
		Assert.True (CarSelectionScreen.m_Instance.buyWepButton.activeSelf);
		Tap ("CarSelectionScreen.BuyP2Weapon");
		Assert.True (CarSelectionScreen.m_Instance.chooseWepButton.activeSelf);
		Tap ("CarSelectionScreen.BackFromWepSelection");

		Tap ("CarSelectionScreen.ToWeaponUpgrade");  // the second gun, now bought, can be upgraded
		foreach (var upgrade in new[] { "UpgradeP1", "UpgradeP2", "UpgradeP1Range", "UpgradeP2Range", "UpgradeP2" })
			Tap ("CarSelectionScreen." + upgrade);
		Assert.Equal ("1250", CarSelectionScreen.m_Instance.p1Text.text);
		Assert.Equal ("1562", CarSelectionScreen.m_Instance.p2Text.text);
		Assert.Equal (20000f - 3000f - 4 * 1000f - 1250f, PlayerData.Instance.NetWorth ());
		Tap ("CarSelectionScreen.BackFromWeaponUpgrade");
		Tap ("CarSelectionScreen.SelectVehicle");
		Tap ("CarSelectionScreen.ChooseWeaponAndMoveOn");
		Wait (2f);

		// The first gun fires with its upgraded damage and range; without the secondary weapon no missile flies.
		Assert.Equal (12f, ShotAtARival ());
		Tap ("input Fire1 0");
		Assert.Equal (2, MissilesLeftNearARival ());
		RaceGameController.Instance.RaceComplete (1);  // the race decided, to choose again
		Tap ("RaceGameController.Next");
		Wait (3f);
		ToCarSelection ();
		Tap ("CarSelectionScreen.SelectVehicle");
		Tap ("CarSelectionScreen.NextWeapon");
		Tap ("CarSelectionScreen.BuySecWeapon");
		Assert.False (CarSelectionScreen.m_Instance.secWepPanel.activeSelf);
		Tap ("CarSelectionScreen.ChooseWeaponAndMoveOn");
		Wait (2f);

		// The race: four racers, the player's car with the second gun, the launcher and the levels.
		Assert.Contains (SceneManager.GetActiveScene ().buildIndex, GameScenes.RaceTracks);
		Assert.Equal (4, Racers.Count);
		var weapon = PlayerCar.GetComponentInChildren<CarWeapon> ();
		Assert.True (weapon.m_PrimWepTwo.activeSelf);
		Assert.False (weapon.m_PrimWepOne.activeSelf);
		Assert.True (weapon.m_SecWeapon.activeSelf);
		var wepCon = PlayerCar.GetComponent<PlayerWepCon> ();
		Assert.Equal (new[] { 12f, 14f, 44f, 44f }, new[] { wepCon.p1Damage, wepCon.p2Damage, wepCon.p1Range, wepCon.p2Range });
		Assert.Equal (14f, ShotAtARival ());  // the second gun fires, the first does not
		Tap ("input Fire1 0");
		Assert.Equal (0, MissilesLeftNearARival ());
		Assert.Empty (Host.Errors);
	}

	// Job 8
	[Fact]
	public void AQuickRaceRunsFromTheCountdownToTheFinishUnderThePlayersInput ()
	{
		Boot ();
		UnityEngine.Random.InitState (3);  // the neutral power-up gives missiles
		int bulletsAtActivation = -1, mostMissiles = 0, lowestBullets = int.MaxValue;
		Play (QuickRace.TakeWhile (l => !l.StartsWith ("RaceGameController.Next")), () => {
			if (!GameController.instance.gameRunning || RaceGameController.Instance.playerGO1 == null)
				return;
			var ammo = PlayerCar.GetComponent<CarAmmo> ();
			if (bulletsAtActivation < 0 && seen.Contains ("[RaceUI.levelMessageText] Weapons Activated"))
				bulletsAtActivation = ammo.NoOfAmmo ();
			if (bulletsAtActivation >= 0)
				lowestBullets = Math.Min (lowestBullets, ammo.NoOfAmmo ());
			mostMissiles = Math.Max (mostMissiles, ammo.NoOfSecAmmo ());
		});

		// The countdown, the weapons switched on, both laps and the place; the two rivals ahead drove both laps.
		AssertSaw ("[RaceGameController.anyText] 3", "[RaceGameController.anyText] 2", "[RaceGameController.anyText] 1",
			"[RaceUI.levelMessageText] Weapons Activated", "[RaceGameController.lapText] 2/2", "[RaceGameController.posText] 1/4",
			"[RaceUI.raceCompleteText] Finished 3rd");
		Assert.Equal (2, new[] { 2, 3, 4 }.Select (GlobalRaceManger.Instance.GetLapsDone).Count (l => l == 2));
		// 50 bullets at the start and 200 from the bullet power-up; the held trigger spent them.
		Assert.Equal (250, bulletsAtActivation);
		Assert.True (lowestBullets < 200);
		// The neutral power-up gave two missiles.
		Assert.Equal (2, mostMissiles);
		Assert.Empty (Host.Errors);
	}

	// Job 9
	[Fact]
	public void TheQuickRacePrizeFollowsPlaceAndDifficultyAndNextGoesBackToTheMenu ()
	{
		Boot ();
		UnityEngine.Random.InitState (3);
		Play (QuickRace.Select (l => l == "MenuMain.Beginner" ? "MenuMain.Pro" : l).TakeWhile (l => !l.StartsWith ("RaceGameController.Next")));

		// Pro rivals are faster: fourth place, which pays 2000 on Pro (1000 on Beginner).
		AssertSaw ("[RaceUI.raceCompleteText] Finished 4th", "[RaceUI.qRPanelText] 2000");
		Assert.True (RaceUI.Instance.nextButton.activeSelf);
		Assert.Equal (2000f, PlayerData.Instance.NetWorth ());

		Tap ("RaceGameController.Next");
		Wait (3f);
		Assert.Equal (GameScenes.MainMenu, SceneManager.GetActiveScene ().buildIndex);
		Assert.Equal ("[InfoPanel.goldCoinsText] 2000", seen.Last (l => l.StartsWith ("[InfoPanel.goldCoinsText]")));
		Assert.Empty (GameController.instance.cars);
		Assert.Empty (Host.Errors);
	}

	// Job 10
	[Fact]
	public void AnAdvantageWonByAnAdAndOneBoughtWithGoldApplyInTheRace ()
	{
		Boot ();
		// By ad at car selection: health filled every 30 seconds of the race.
		ToCarSelection ();
		UnityEngine.Random.InitState (3);
		Tap ("CarSelectionScreen.WatchAd");
		AssertSaw ("[CarSelectionScreen.raceAdInfoPanText] You just gained the Health Fill advantage");
		float lastHealth = 0f, refilledFrom = 0f;
		Play (QuickRace.SkipWhile (l => l != "CarSelectionScreen.BuyCar"), () => {
			if (!GameController.instance.gameRunning || RaceGameController.Instance.playerGO1 == null)
				return;
			var health = PlayerCar.GetComponent<PlayerHealth> ();
			if (health.currentHealth == health.startingHealth && lastHealth > 0f && lastHealth < health.startingHealth)
				refilledFrom = lastHealth;
			lastHealth = health.currentHealth;
		});
		Assert.InRange (refilledFrom, 1f, 174f);  // hit by the rivals' guns, then filled up again
		Assert.False (RaceAdvantage.instance.HasQuickRaceAdvantage ());

		// With gold in the career hub: torque, for the next race.
		Tap ("MenuMain.ToCareerMode");
		Wait (3f);
		Tap ("CareerControl.EnableFirstSponsorPanel");
		Tap ("VictoryScreen.ApplyEnoAma");
		Tap ("CareerControl.Close");
		DeclineOffer ();
		Tap ("CareerControl.ToAdvantages");
		Tap ("RaceAdvantageUI.Pay");  // no gold yet
		Assert.Equal ("No Enough", RaceAdvantageUI.instance.headerText.text);
		Tap ("RaceAdvantageUI.CloseMsgPanel");
		BuyWithRealMoney ("BuyStarterGold");
		UnityEngine.Random.InitState (2);
		Tap ("RaceAdvantageUI.Pay");
		Wait (1.1f);
		Assert.Equal (98, PlayerData.Instance.GoldBarWorth ());
		Assert.Equal ("Torque Increase", RaceAdvantageUI.instance.headerText.text);
		Assert.True (RaceAdvantageUI.instance.images [3].activeSelf);
		Tap ("RaceAdvantageUI.CloseMsgPanel");
		Tap ("RaceAdvantageUI.Close");
		Tap ("CareerControl.BackHandle");
		Wait (3f);

		Play (QuickRace.TakeWhile (l => !l.StartsWith ("input")).Where (l => l != "CarSelectionScreen.BuyCar"));  // bought for the first race
		Wait (2f);
		Assert.Equal (3000f, PlayerCar.GetComponent<CarSpecs> ().engineTorque);  // 2500 and 20%
		Assert.Empty (Host.Errors);
	}

	// The rules the shop screens rest on: no money, no upgrade or weapon; five levels at most.
	[Fact]
	public void UpgradesAndWeaponsAreRefusedWithoutMoneyAndStopAtTheFifthLevel ()
	{
		Boot ();
		ToCarSelection ();
		Tap ("CarSelectionScreen.ToCarUpgrade");
		Tap ("CarSelectionScreen.UpgradeTopSpeed");
		AssertSaw ("[QuickRaceInfo.infoText] Sorry, you do not have enough money to upgrade this item. Would you like to get more money from the shop?");
		Assert.Equal (0, CarsProp.instance.TS (0));
		PlayerGifts.instance.AddToFreeUpgradeNo ();  // the vault's free upgrade (set past play)
		Tap ("CarSelectionScreen.UpgradeTopSpeed");  // taken before any money
		Assert.Equal (1, CarsProp.instance.TS (0));
		Assert.False (GameController.instance.FreeUpgrade ());
		Tap ("CarSelectionScreen.BackFromCarUpgrade");
		Tap ("CarSelectionScreen.BuyCar");
		Tap ("CarSelectionScreen.SelectVehicle");
		Tap ("CarSelectionScreen.NextWeapon");
		Tap ("CarSelectionScreen.BuyP2Weapon");
		AssertSaw ("[QuickRaceInfo.infoText] Sorry, you do not have enough money to purchase this weapon. Would you like to get more money from the shop?");
		Assert.True (CarSelectionScreen.m_Instance.buyWepButton.activeSelf);
		Assert.Equal (0f, PlayerData.Instance.NetWorth ());
		Tap ("CarSelectionScreen.BackFromWepSelection");

		BuyWithRealMoney ("BuyKiloCoinPackConsumable");
		Tap ("CarSelectionScreen.ToCarUpgrade");
		for (int i = 0; i < 5; i++)
			Tap ("CarSelectionScreen.UpgradeBrake");  // then the button no longer answers
		Assert.Equal (5, CarsProp.instance.BK (0));
		Assert.Equal ("Limit Reached", CarSelectionScreen.m_Instance.brakeText.text);
		Assert.False (CarSelectionScreen.m_Instance.brakeButton.enabled);
		Assert.Equal (60000f - (1000f + 1250f + 1562f + 1953f + 2441f), PlayerData.Instance.NetWorth ());
		Assert.Empty (Host.Errors);
	}
}
