using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// What the game's scene files would hold: each scene's objects, their components and the inspector
/// values that the code needs. Scene numbers come from the code: 1 main menu, 2 car selection, 3 the
/// career hub, and the race tracks of SceneLoader's list.
/// </summary>
public static partial class GameScenes
{
	public const int MainMenu = 1, CarSelection = 2, CareerHub = 3;
	public static readonly int[] RaceTracks = { 4, 5, 6, 7, 8 };

	/// <summary>
	/// The scenes' button wiring: per screen class, the methods that its buttons call (BackHandle is
	/// the back key's). A typed tap reaches these and nothing else.
	/// </summary>
	public static readonly Dictionary<System.Type, string[]> Buttons = new Dictionary<System.Type, string[]> {
		// The main menu, its settings and shop
		{ typeof(MenuMain), new[] { "ToUIElements", "ToQuickRaceMode", "ToCareerMode", "ToSettings", "ToShop", "Back", "Beginner", "Pro", "Quit", "BackHandle" } },
		{ typeof(SetiingsEnable), new[] { "SetQualityGood", "SetQualityBetter", "SetQualityBest" } },
		{ typeof(ShopController), new[] { "ToCoinShop", "ToGoldShop", "ToFreeShop", "Close" } },
		{ typeof(InfoPanel), new[] { "ToCoinShop", "ToGoldShop", "ToFreeShop", "ToAchievements" } },
		{ typeof(Purchaser), new[] { "BuyStarterCoinPack", "BuyKiloCoinPackConsumable", "BuyMegaCoinPackConsumable", "BuySuperCoinPackConsumable",
				"BuyStarterGold", "BuyKiloGold", "BuyMegaGold", "BuySuperGold", "RestorePurchases" } },
		// Car selection
		{ typeof(CarSelect), new[] { "NextCar", "PreviousCar" } },
		{ typeof(CarSelectionScreen), new[] { "ShowRaceAdInfoPan", "CloseRaceAdInfoPanel", "WatchAd", "SelectVehicle", "DeselectVehicle", "BuyCar",
				"ToCarUpgrade", "BackFromCarUpgrade", "UpgradeTopSpeed", "UpgradeAcceleration", "UpgradeBrake", "UpgardeHandling",
				"ToWeaponUpgrade", "BackFromWeaponUpgrade", "UpgradeP1", "UpgradeP2", "UpgradeP1Range", "UpgradeP2Range",
				"NextWeapon", "BuyP2Weapon", "BuySecWeapon", "ChooseWeaponAndMoveOn", "BackFromWepSelection", "Back", "BackHandle" } },
		{ typeof(QuickRaceInfo), new[] { "Close", "ToShop" } },
		// The career hub and its screens
		{ typeof(CareerControl), new[] { "EnableFirstSponsorPanel", "Close", "ToShop", "ToCarSelectionScreen", "ToScouts", "ToVault", "ToCompetitions",
				"ToAdvantages", "ToPowerBank", "ToLawyers", "LawyerClose", "ToSponsors", "ToBank", "ToTips", "TipsClose", "ToNextRace",
				"ToMainMenu", "NoThanksBtnPanel", "BackHandle" } },
		{ typeof(TheVaultUI), new[] { "TryOpenLockOne", "TryOpenLockTwo", "TryOpenLockOneGold", "TryOpenLockTwoGold", "OpenVault", "ClaimReward",
				"CloseMsgPanel", "CloseVault", "Close" } },
		{ typeof(CometitionsUI), new[] { "C1", "C2", "C3", "C4", "C5", "C6", "CloseMsgPanel", "Close" } },
		{ typeof(RaceAdvantageUI), new[] { "WatchAd", "Pay", "CollectAd", "CloseMsgPanel", "Close" } },
		{ typeof(PowerBankUI), new[] { "UseWipeRecords", "UseEraseDebt", "UseInvestigationPass", "UseExtendBankLoan", "Use50Off", "Use20Off",
				"UseFreeLawyer", "UseDoubleMoney", "Close" } },
		{ typeof(SponsorsUI), new[] { "FinancialReport", "CloseInfoPanel", "CloseFinancialPanel", "Close" } },
		{ typeof(BankUI), new[] { "PayDebt", "PayDCFine", "EnableBankGenInfoPanel", "CloseBankGenPanel", "CloseMsgPanel", "Close" } },
		{ typeof(AchievementsUI), new[] { "Close" } },
		{ typeof(Scouts), new[] { "HireDogoYaro", "HireYaaBaby", "HireAtuguba", "HireSampana", "HireYaaSiriboe" } },
		{ typeof(Lawyers), new[] { "HireBerko", "HireBrempong", "HireAsemGold", "HireAsemMoney", "HireMansaGold", "HireMansaMoney",
				"HireAgoroGold", "HireAgoroMoney" } },
		{ typeof(DCUI), new[] { "UseFreeLegal", "ToLawyersPanel", "ToShop", "Close" } },
		{ typeof(BettingFratUI), new[] { "Accept", "FirstOfferDecline", "SecOfferDecline", "Close" } },
		{ typeof(VictoryScreen), new[] { "EnableSponsorRPanel", "ToSponsor", "ResignContract", "ApplyAdei", "ApplyAdofo", "ApplyEnoAma" } },
		{ typeof(OneOnOneScreen), new[] { "AcceptChallenge", "DeclineChallenge", "PayEntryMoney", "BorrowEntryMoney", "ToShop", "ApplyBankNBS",
				"ApplyBankOfei", "ApplyBankBoatemaa", "SubmitLoanApplication", "Plus10", "Plus100", "Plus500", "Clear", "GenPanClose", "Back", "Close" } },
		{ typeof(SuperOneOnOne), new[] { "RequestPredator", "RequestChaos", "Pay", "Decline" } },
		{ typeof(FinanceMessageUI), new[] { "Close" } },
		{ typeof(Mechanic), new[] { "PayFix" } },
		// A race's results
		{ typeof(RaceGameController), new[] { "Next" } },
		{ typeof(CareerManager), new[] { "MainStandingsF" } },
	};

	/// <summary>Builds each scene as it loads, then loads the main menu.</summary>
	public static void Boot ()
	{
		// The project's settings: missiles fly through the cars' detection spheres; a power-up meets
		// only a car's body.
		Physics.IgnoreLayerCollision (DetectLayer, MissileLayer);
		foreach (int layer in new[] { DetectLayer, MissileLayer, HitAreaLayer })
			Physics.IgnoreLayerCollision (layer, PowerUpLayer);
		SceneManager.sceneLoaded += (scene, mode) => Build (scene.buildIndex);
		SceneManager.LoadScene (MainMenu);
	}

	static void Build (int index)
	{
		var b = new SceneBuilder ();
		if (index == MainMenu)
			Kept (b);
		SceneServices (b);
		if (index == MainMenu)
			MainMenuScene (b);
		else if (index == CarSelection)
			CarSelectionScene (b);
		else if (index == CareerHub)
			CareerHubScene (b);
		else if (System.Array.IndexOf (RaceTracks, index) >= 0)
			RaceScene (b, index);
		b.Activate ();
	}

	// The objects kept across scenes. They stand in scene 1, so a return to the menu builds them again
	// and the copies remove themselves, as in the game.
	static void Kept (SceneBuilder b)
	{
		b.One<PlayerData> ();
		b.One<PlayerGifts> ();
		b.One<GameController> ().req1on1Fee = 100;  // gold bars for beating Predator or Chaos
		b.One<Bank> ();
		b.One<BettingFraternity> ();
		b.One<Sponsors> ();
		b.One<CareerManager> ();
		b.One<DisciplinaryCommittee> ();
		var quickRace = b.One<QuickRace> ();
		float[] prizes = { 4000, 3000, 2000, 1000, 8000, 6000, 4000, 2000 };
		string[] prizeFields = { "easyPos1", "easyPos2", "easyPos3", "easyPos4", "proPos1", "proPos2", "proPos3", "proPos4" };
		for (int i = 0; i < prizes.Length; i++)
			SceneBuilder.Set (quickRace, prizeFields [i], prizes [i]);
		b.One<RaceAdvantage> ();
		var music = b.Obj ("MusicManager");
		SceneBuilder.Set (b.Add<MusicManager> (music), "musicSource", b.Add<AudioSource> (music));
		b.One<Advertising> ();
		b.One<TimeMachine> ();
		b.One<Mechanic> ().fixAmount = 500f;
		b.One<SaveLoad> ();
	}

	// Every scene has its own loader, loading screen, click sounds and car levels.
	static void SceneServices (SceneBuilder b)
	{
		var carsProp = b.One<CarsProp> ();
		foreach (var f in typeof(CarsProp).GetFields ())
			if (f.FieldType == typeof(int[]))
				f.SetValue (carsProp, new int[8]);
		var loader = b.One<SceneLoader> ();
		loader.m_DefAds = b.Add<DefaultAds> (loader.gameObject);
		loader.sceneNumbersList = new List<int> (RaceTracks);
		b.One<LoadingScreen> ();
		b.One<ButtonClickSounds> ();
		b.One<Purchaser> ();
		b.One<UnityAdsInitializer> ();
	}

	static void MainMenuScene (SceneBuilder b)
	{
		var canvas = b.Obj ("MainMenu");
		var menu = b.Add<MenuMain> (canvas);
		b.Add<SetiingsEnable> (canvas);
		var shopPanel = b.Obj ("Shop", canvas);
		var shop = b.Add<ShopController> (shopPanel);
		shop.myPanel = shopPanel;
		shopPanel.SetActive (false);
		menu.shop = shopPanel;
		var info = b.Add<InfoPanel> (b.Obj ("InfoPanel", canvas));
		info.shopControl = shop;
	}
}
