using System;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerStateTests : GameTest
{
	// Inspector values, private or public, set by name as a scene would.
	static void Set (object target, string field, object value)
	{
		var f = target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		f.SetValue (target, f.FieldType.IsEnum ? Enum.ToObject (f.FieldType, value) : value);
	}

	// A component on an inactive object, its unset panels, texts, sliders and buttons given blank
	// objects; the test switches it on.
	static T Build<T> (string name, GameObject parent = null) where T : Component
	{
		var go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent.transform);
		go.SetActive (false);
		var c = go.AddComponent<T> ();
		foreach (var f in typeof(T).GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
			if (!(f.IsPublic || f.IsDefined (typeof(SerializeField))) || (UnityEngine.Object)(f.GetValue (c) as UnityEngine.Object) != null)
				continue;
			if (f.FieldType == typeof(GameObject))
				f.SetValue (c, new GameObject (f.Name));
			else if (f.FieldType == typeof(Text) || f.FieldType == typeof(Slider) || f.FieldType == typeof(Button) || f.FieldType == typeof(AudioSource))
				f.SetValue (c, new GameObject (f.Name).AddComponent (f.FieldType));
		}
		return c;
	}

	// The kept objects of the first scene, in the order their state is read back.
	static void KeptObjects (float coins = 0, int gold = 0)
	{
		var pd = Build<PlayerData> ("PlayerData");
		pd.m_NetWorth = coins;
		pd.m_GoldBarsWorth = gold;
		foreach (var c in new Component[] { Build<GameController> ("GameController"), pd, Build<CareerManager> ("CareerManager"),
			Build<DisciplinaryCommittee> ("DC"), Build<Bank> ("Bank"), Build<BettingFraternity> ("BettingFraternity"), Build<PlayerGifts> ("PlayerGifts"), Build<SaveLoad> ("SaveLoad") })
			c.gameObject.SetActive (true);
	}

	static GameObject Car (int id, bool coins, float coinCost, int barCost)
	{
		var car = Host.NewPrefab ("Car" + id);
		var data = car.AddComponent<CarData> ();
		Set (data, "carID", id);
		Set (data, "currency", coins ? 1 : 0);
		Set (data, "goldCoinCost", coinCost);
		Set (data, "goldBarCost", barCost);
		var specs = car.AddComponent<CarSpecs> ();
		specs.id = id;
		Set (specs, "tsUpAmount", 1000f);
		car.AddComponent<PlayerHandle> ();
		return car;
	}

	// The car selection screen (scene 2) with two cars: one for 300 coins, one for 10 gold bars.
	static CarSelectionScreen CarSelection ()
	{
		var cp = Build<CarsProp> ("CarsProp");
		foreach (var f in typeof(CarsProp).GetFields ().Where (f => f.FieldType == typeof(int[])))
			f.SetValue (cp, new int[8]);
		var container = Build<CarsContainer> ("CarsContainer");
		container.allCars = new[] { Car (1, true, 300, 0), Car (2, false, 0, 10) };
		var select = Build<CarSelect> ("CarSelect");
		new GameObject ("shown car").transform.SetParent (select.transform);
		var info = Build<QuickRaceInfo> ("QuickRaceInfo");
		var screen = Build<CarSelectionScreen> ("CarSelectionScreen");
		screen.financeInfo = Build<QRInfo> ("QRInfo", screen.gameObject);
		foreach (var c in new Component[] { cp, container, select, info, screen, screen.financeInfo })
			c.gameObject.SetActive (true);
		return screen;
	}

	static void ShowCar (int index)
	{
		CarSelect.selectInstance.m_SelectionIndex = index;
		CarSelectionScreen.m_Instance.SetCarProperties ();
	}

	[Fact]
	public void BuyingACarSpendsItsPriceAndMarksItBoughtUnlessThePlayerIsShort ()
	{
		KeptObjects (coins: 500, gold: 3);
		var screen = CarSelection ();

		screen.BuyCar ();
		Assert.Equal (200f, PlayerData.Instance.NetWorth ());
		Assert.True (SaveLoad.Instance.HasPurchasedCar (0));
		Assert.True (screen.selectCarButton.activeSelf);

		ShowCar (1);
		screen.BuyCar ();
		Assert.Equal (3, PlayerData.Instance.GoldBarWorth ());
		Assert.False (SaveLoad.Instance.HasPurchasedCar (1));
		Assert.StartsWith ("Sorry, you do not have enough gold bars", QuickRaceInfo.instance.infoText.text);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void SaveOnTheMenuThenAFreshStartRestoresProgress ()
	{
		KeptObjects (coins: 1234.5f, gold: 7);
		var gc = GameController.instance;
		gc.alreadyHasCareer = true;
		gc.competitionInProgress = true;
		gc.SetCurrentScout (3);
		gc.SetHasLawyer (true);
		gc.sponsorName = "Adei";
		CareerManager.m_Instance.CMLoadVariablesThree (2, 3, 1, 4, 0, 2, 5, new[] { 4, 5, 6, 7, 8 });
		SaveLoad.Instance.PurchasedCar (3);
		SaveLoad.Instance.PurchasedSecWep (3);
		SaveLoad.Instance.SetAchievements ((int)EAchievements.Predator);
		Build<MenuMain> ("MenuMain").gameObject.SetActive (true);	// saves on enable

		Host.Reset ();
		KeptObjects ();
		gc = GameController.instance;
		Assert.Equal (1234.5f, PlayerData.Instance.NetWorth ());
		Assert.Equal (7, PlayerData.Instance.GoldBarWorth ());
		Assert.True (gc.alreadyHasCareer && gc.competitionInProgress && gc.HasLawyerF ());
		Assert.Equal (0.15f, gc.ScoutPercentageCut ());
		Assert.Equal ("Adei", gc.SponsorNameF ());
		var cm = CareerManager.m_Instance;
		Assert.Equal (2, cm.competitionNo);
		Assert.Equal (5, cm.raceNo);
		Assert.True (cm.NotFirstTime);
		Assert.Same (cm.m_C2, cm.m_CurrentChampionship);
		Assert.True (SaveLoad.Instance.HasPurchasedCar (3) && SaveLoad.Instance.HasPurchasedSecWep (3));
		Assert.False (SaveLoad.Instance.HasPurchasedCar (2) || SaveLoad.Instance.HasPurchasedPrimWep (3));
		Assert.True (SaveLoad.Instance.AchievementsCompleted ((int)EAchievements.Predator));
		Assert.False (SaveLoad.Instance.AchievementsCompleted ((int)EAchievements.Chaos));
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void AGiftFromThePowerBankIsSpentOnce ()
	{
		KeptObjects ();
		var bank = Bank.m_Instance;
		bank.hasTakenLoan = true;
		bank.amountToBePaid = 800;
		var powerBank = Build<PowerBankUI> ("PowerBankUI");
		powerBank.gameObject.SetActive (true);
		PlayerGifts.instance.AddToHalfLoanNo ();
		PlayerGifts.instance.AddToEraseDebt ();

		powerBank.SetProperties ();
		Assert.Equal ("+1", powerBank.halfCreditText.text);
		powerBank.Use50Off ();
		powerBank.Use50Off ();
		Assert.Equal (400f, bank.amountToBePaid);
		powerBank.SetProperties ();
		Assert.False (powerBank.halfCreditButton.activeSelf);

		PlayerData.Instance.SetEmbargo (true);
		bank.bankEmbargo = true;
		powerBank.UseEraseDebt ();
		Assert.Equal (0f, bank.amountToBePaid);
		Assert.False (bank.hasTakenLoan || bank.bankEmbargo || PlayerData.Instance.PlaceEmbargoF ());
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void TheScoutsCutReachesAnUpgradesPriceAndAFreeUpgradeCostsNothing ()
	{
		KeptObjects (coins: 5000);
		GameController.instance.m_GameState = GameStates.GameState.Career;
		GameController.instance.alreadyHasCareer = true;
		PlayerData.Instance.AddToExperience (5);
		var career = Build<CareerControl> ("CareerControl");
		var scouts = Build<Scouts> ("Scouts");
		career.gameObject.SetActive (true);
		scouts.gameObject.SetActive (true);
		Host.Step (0.1f);
		scouts.HireYaaBaby ();
		Assert.Equal (0.2f, GameController.instance.ScoutPercentageCut ());

		var screen = CarSelection ();
		Build<ButtonClickSounds> ("ButtonClickSounds").gameObject.SetActive (true);
		CarsProp.instance.UpgradeTS (0, 0);	// level 1: 1000 * 1.25 = 1250 before the cut
		screen.ToCarUpgrade ();
		Assert.Equal ("20% Discount", screen.carUpDiscountText.text);
		screen.UpgradeTopSpeed ();
		Assert.Equal (5000f - 1000f, PlayerData.Instance.NetWorth ());
		Assert.Equal (250f, PlayerData.Instance.saveOfUpgrades);
		Assert.Equal (2, CarsProp.instance.TS (0));

		// A free upgrade from the vault is taken before any money.
		PlayerGifts.instance.AddToFreeUpgradeNo ();
		screen.UpgradeTopSpeed ();
		Assert.Equal (4000f, PlayerData.Instance.NetWorth ());
		Assert.Equal (3, CarsProp.instance.TS (0));
		Assert.False (GameController.instance.FreeUpgrade ());
		Assert.Empty (Host.Errors);
	}
}
