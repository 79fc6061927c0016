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
	/// the back key's). A typed tap reaches these and nothing else. "Method:field" names the field in
	/// which the game holds that button or its panel ("Method:Class.field" on the screen that shows
	/// it): the tap answers only while that object is shown.
	/// </summary>
	public static readonly Dictionary<System.Type, string[]> Buttons = new Dictionary<System.Type, string[]> {
		// The main menu, its settings and shop
		{ typeof(MenuMain), new[] { "ToUIElements", "ToQuickRaceMode:UIElements", "ToCareerMode:UIElements", "ToSettings:UIElements", "ToShop", "Back",
				"Beginner:quickRace", "Pro:quickRace", "Quit:UIElements", "BackHandle" } },
		{ typeof(SetiingsEnable), new[] { "SetQualityGood", "SetQualityBetter", "SetQualityBest" } },
		{ typeof(ShopController), new[] { "ToCoinShop", "ToGoldShop", "ToFreeShop", "Close" } },
		{ typeof(InfoPanel), new[] { "ToCoinShop", "ToGoldShop", "ToFreeShop", "ToAchievements" } },
		{ typeof(Purchaser), new[] { "BuyStarterCoinPack", "BuyKiloCoinPackConsumable", "BuyMegaCoinPackConsumable", "BuySuperCoinPackConsumable",
				"BuyStarterGold", "BuyKiloGold", "BuyMegaGold", "BuySuperGold", "RestorePurchases" } },
		// Car selection
		{ typeof(CarSelect), new[] { "NextCar", "PreviousCar" } },
		{ typeof(CarSelectionScreen), new[] { "ShowRaceAdInfoPan", "CloseRaceAdInfoPanel:raceAdInfoPanel", "WatchAd:raceAdPanel",
				"SelectVehicle:selectCarButton", "DeselectVehicle", "BuyCar:buyCarButton", "ToCarUpgrade:carUpgradeButton",
				"BackFromCarUpgrade:upgradePanel", "UpgradeTopSpeed:upgradePanel", "UpgradeAcceleration:upgradePanel",
				"UpgradeBrake:upgradePanel", "UpgardeHandling:upgradePanel", "ToWeaponUpgrade:weaponUpgradeButton",
				"BackFromWeaponUpgrade:weaponUpgradePanel", "UpgradeP1:weaponUpgradePanel", "UpgradeP2:weaponUpgradePanel",
				"UpgradeP1Range:weaponUpgradePanel", "UpgradeP2Range:weaponUpgradePanel", "NextWeapon:weaponSelectPanel",
				"BuyP2Weapon:buyWepButton", "BuySecWeapon:secWepPanel", "ChooseWeaponAndMoveOn:chooseWepButton",
				"BackFromWepSelection:weaponSelectPanel", "Back", "BackHandle" } },
		{ typeof(QuickRaceInfo), new[] { "Close:infoPanel", "ToShop:toShopButtons" } },
		// The career hub and its screens
		{ typeof(CareerControl), new[] { "EnableFirstSponsorPanel:scoutsPanel", "Close", "ToShop", "ToCarSelectionScreen", "ToScouts", "ToVault",
				"ToCompetitions", "ToAdvantages", "ToPowerBank", "ToLawyers", "LawyerClose:lawyersPanel", "ToSponsors", "ToBank", "ToTips",
				"TipsClose:tipsPanel", "ToNextRace", "ToMainMenu", "NoThanksBtnPanel:ratePanel", "BackHandle" } },
		{ typeof(TheVaultUI), new[] { "TryOpenLockOne", "TryOpenLockTwo", "TryOpenLockOneGold", "TryOpenLockTwoGold", "OpenVault:openVaultButton",
				"CloseMsgPanel:messagePanel", "CloseVault", "Close" } },
		{ typeof(CometitionsUI), new[] { "C1", "C2", "C3", "C4", "C5", "C6", "CloseMsgPanel:messagePanel", "Close" } },
		{ typeof(RaceAdvantageUI), new[] { "WatchAd", "Pay", "CollectAd", "CloseMsgPanel:messagePanel", "Close" } },
		{ typeof(PowerBankUI), new[] { "UseWipeRecords:wipeRecordsButton", "UseEraseDebt:eraseDebtButton", "UseInvestigationPass:investigationButton",
				"UseExtendBankLoan:extendLoanButton", "Use50Off:halfCreditButton", "Use20Off:oneFifthButton", "UseFreeLawyer:freeLawyerButton",
				"UseDoubleMoney:doublePrizeButton", "Close" } },
		{ typeof(SponsorsUI), new[] { "FinancialReport", "CloseInfoPanel:infoPanel", "CloseFinancialPanel:financialReportPanel", "Close" } },
		{ typeof(BankUI), new[] { "PayDebt:payDebtBtn", "PayDCFine:payFineBtn", "EnableBankGenInfoPanel", "CloseBankGenPanel:bankGenInfoPanel",
				"CloseMsgPanel:messagePanel", "Close" } },
		{ typeof(AchievementsUI), new[] { "Close" } },
		{ typeof(Scouts), new[] { "HireDogoYaro", "HireYaaBaby", "HireAtuguba", "HireSampana", "HireYaaSiriboe" } },
		{ typeof(Lawyers), new[] { "HireBerko", "HireBrempong", "HireAsemGold", "HireAsemMoney", "HireMansaGold", "HireMansaMoney",
				"HireAgoroGold", "HireAgoroMoney" } },
		{ typeof(DCUI), new[] { "UseFreeLegal:multipleButtonsTwo", "ToLawyersPanel:m_ChargedPanel", "ToShop", "Close" } },
		{ typeof(BettingFratUI), new[] { "Accept:offerPanel", "FirstOfferDecline:multipleButtonsOne", "SecOfferDecline:multipleButtonsTwo",
				"Close:closeButton" } },
		{ typeof(VictoryScreen), new[] { "EnableSponsorRPanel:victoryPanel", "ToSponsor:sponsorRewardPanel", "ResignContract:sponsorRewardPanel",
				"ApplyAdei", "ApplyAdofo", "ApplyEnoAma" } },
		{ typeof(OneOnOneScreen), new[] { "AcceptChallenge:oooPanelOne", "DeclineChallenge", "PayEntryMoney:oooPanelTwo",
				"BorrowEntryMoney", "ToShop", "ApplyBankNBS:oooPanelFour", "ApplyBankOfei:oooPanelFour",
				"ApplyBankBoatemaa:oooPanelFour", "SubmitLoanApplication:oooPanelFive", "Plus10:oooPanelFive", "Plus100:oooPanelFive",
				"Plus500:oooPanelFive", "Clear:oooPanelFive", "GenPanClose:oooGenPanel", "Back", "Close" } },
		{ typeof(SuperOneOnOne), new[] { "RequestPredator:CareerControl.predatorPanel", "RequestChaos:CareerControl.chaosPanel",
				"Pay:payButtons", "Decline:superPanel" } },
		{ typeof(FinanceMessageUI), new[] { "Close:panel" } },
		{ typeof(Mechanic), new[] { "PayFix" } },
		// A race's results
		{ typeof(RaceGameController), new[] { "Next" } },
		{ typeof(CareerManager), new[] { "MainStandingsF:RaceUI.careerResultsPanel" } },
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
