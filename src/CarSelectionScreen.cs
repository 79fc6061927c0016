/*
 * Runs the car-selection screen. It shows the car chosen through CarSelect, with its name, its
 * price in coins or gold bars, its grade and four stat sliders, and it lets the player buy that
 * car, upgrade its stats and weapons, pick a weapon, and then start a race or load the next scene.
 * SetCarProperties fills currentCar, currentCarSpecs and carIndex, and every upgrade, weapon and
 * purchase method reads them, so it has to run first; OnEnable and Start both call it. Each
 * purchase checks the PlayerData balance, deducts the cost, records ownership in SaveLoad and then
 * reruns the matching Set...Properties method to refresh the panel. The flags mainOn, selWepOn,
 * windowNo, qrWindow, shopOn and finOn record which panel is open, and BackHandle uses them to
 * close the topmost one.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelectionScreen : MonoBehaviour
{
	/// <summary>
	/// Cached singleton. Awake assigns it, and the m_Instance getter searches the scene only when
	/// it is still unset or the cached object has been destroyed.
	/// </summary>
	private static CarSelectionScreen instance;
	/// <summary>
	/// UpdateText is called after each purchase and after each upgrade or weapon panel refresh, so
	/// the shown balances follow every deduction.
	/// </summary>
	public QRInfo financeInfo;
	//Race Advertisement
	public GameObject raceAdPanel;
	//Race Advertisement Information Panel
	public GameObject raceAdInfoPanel;
	public Text raceAdInfoPanText;
	/// <summary>
	/// ShowRaceAdInfoPan shows entry no - 1, so entries 0 to 3 must be in the same order as the
	/// reward numbers 1 to 4 in its switch.
	/// </summary>
	public GameObject[] adImages;

	//Main Screen
	public GameObject allTextObjects;
	/// <summary>
	/// These three containers, with allTextObjects, are hidden together when an upgrade panel opens
	/// and shown together when it closes.
	/// </summary>
	public GameObject allButtonObjects;
	public GameObject allPanelObjects;
	public GameObject selectCarButton;
	public GameObject buyCarButton;
	public GameObject carUpgradeButton;
	public GameObject weaponUpgradeButton;

	//Car Upgrade Screen
	public GameObject upgradePanel;
	//Weapon Upgrade Screen
	public GameObject weaponUpgradePanel;
	//WeaponSelectionScreen
	public GameObject weaponSelectPanel;

	//Main Screen
	public Text carNameText;
	public Text carPriceText;
	public Text carGradeText;
	/// <summary>
	/// Only one of these two is active at a time, chosen by CoinCurrency in SetCarProperties.
	/// </summary>
	public GameObject coinImage, goldBarImage;

	/// <summary>
	/// The maxValue of each slider comes from tsMax, acMax, bkMax and hdMax in Start, so every car
	/// is drawn on the same scale.
	/// </summary>
	public Slider topSpeedSlider;
	public Slider accSlider;
	public Slider brakeSlider;
	public Slider handlingSlider;

	/// <summary>
	/// Set by SetCarProperties from carIndex. The weapon and upgrade methods read currentCar
	/// without fetching it again, so they rely on that call having run.
	/// </summary>
	GameObject currentCar;
	CarSpecs currentCarSpecs;
	CarData currentCarData;

	PlayerWepCon currentCarWeapon;

	/// <summary>
	/// 1 means Grade A, 2 Grade B and 3 Grade C. SelectVehicle checks it against the career
	/// competition, and ChooseWeaponAndMoveOn passes it to AddCars.
	/// </summary>
	[SerializeField] int gradeNo;
	[SerializeField] int carIndex;

	/// <summary>
	/// True while the main screen is showing; the upgrade screens set it to false. BackHandle
	/// branches on it first.
	/// </summary>
	public bool mainOn;
	/// <summary>
	/// True while the weapon-selection panel is open, so that a back press closes that panel before
	/// it leaves the scene.
	/// </summary>
	public bool selWepOn;

	/// <summary>
	/// 1 means the car upgrade panel and 2 the weapon upgrade panel. BackHandle reads it only while
	/// mainOn is false.
	/// </summary>
	public int windowNo;

	/// <summary>
	/// Nothing in this class writes these three flags. BackHandle only reads them and ignores back
	/// presses while any of them is true.
	/// </summary>
	public bool qrWindow;
	public bool shopOn;
	public bool finOn;

	/// <summary>
	/// Gates BackHandle. OnEnable sets it to true, and it is cleared just before Back() so that
	/// more presses during the scene load cannot start a second load.
	/// </summary>
	bool canCheck;

	// instance of the Singleton
	public static CarSelectionScreen m_Instance 
	{
		// this allows other scripts to quickly access and use this
		get
		{
			// Unity's bool conversion treats a destroyed object as false, so a destroyed instance
			// is also looked up again.
			if (!instance)
			{ 
				instance = FindObjectOfType(typeof(CarSelectionScreen)) as CarSelectionScreen;
			}
			return instance;
		}
	} 

	//Upgrade
	float tsMax = 400f;
	/// <summary>
	/// Together with tsMax above, these caps are the maxValue of both the main-screen and the
	/// upgrade sliders. A Slider clamps its value to maxValue, so a stat above its cap shows as a
	/// full bar.
	/// </summary>
	float acMax = 7000f;
	float hdMax = 85f;
	float bkMax = 8500f;

	/// <summary>
	/// These sliders show the current stats on the upgrade panel. SetCarUpgradeProperties sets
	/// their values again after every upgrade.
	/// </summary>
	public Slider topSpeedUpdrade;
	public Slider accUpdrade;
	public Slider brakeUpdrade;
	public Slider handlingUpdrade;

	public Button topSpeedButton;
	public Button accButton;
	public Button brakeButton;
	public Button handlingButton;

	/// <summary>
	/// Each stat text shows that stat's next upgrade amount, or "Limit Reached" once the cap of 5
	/// is hit. carUpDiscountText shows the discount percentage.
	/// </summary>
	public Text tsText, accText, brakeText, handlingText, carUpDiscountText;
	//Upgrade

	//Weapon Upgrade
	public Slider p1Slider;
	/// <summary>
	/// The damage and range sliders for weapons one and two. Their maxValue comes from the car's
	/// PlayerWepCon fields, so the scale differs from car to car.
	/// </summary>
	public Slider p2Slider;
	public Slider p1RangeSlider;
	public Slider p2RangeSlider;

	public Button p1Button;
	public Button p2Button;
	public Button p1RangeButton;
	public Button p2RangeButton;
	//Wep Up Texts
	public Text p1Text;
	public Text p2Text;
	public Text p1RangeText, p2RangeText;
	public Text carWepDiscountText;

	//Choice Text
	public Text weaponTypeText;
	/// <summary>
	/// weaponPriceText holds the string that WeaponPrice returns. SecWepPriceText is filled only
	/// while the secondary weapon is still unbought.
	/// </summary>
	public Text weaponPriceText, SecWepPriceText;
	public GameObject secWepPanel;
	public GameObject chooseWepButton;
	public GameObject buyWepButton;
	// Use this for initialization
	void Awake ()
	{
		// Awake runs before OnEnable and Start, so m_Instance is set before other scripts reach it
		// in their own Start.
		instance = this;
	}

	/// <summary>
	/// On first activation OnEnable runs before Start. SetCarProperties is therefore called again
	/// here after the maxValues are set: if the inspector left maxValue at its default of 1, a top
	/// speed of 250 written in OnEnable would clamp to 1, and this second call writes 250 against
	/// the 400 cap.
	/// </summary>
	void Start ()
	{
		//Show info
		topSpeedSlider.maxValue = tsMax;
		accSlider.maxValue = acMax;
		brakeSlider.maxValue = bkMax;
		handlingSlider.maxValue = hdMax;
		SetCarProperties ();
	}

	void OnEnable ()
	{
		// Stays true only while this screen is enabled; OnDisable clears it.
		GameController.instance.carSelection = true;
		//Race Advertisement panel is only set to be on for quick races only
		if (GameController.instance.m_GameState == GameStates.GameState.QuickRace) {
			// Shown only in quick race. BackFromCarUpgrade and BackFromWeaponUpgrade repeat this
			// same check when they restore the main screen.
			raceAdPanel.SetActive (true);
		} else {
			raceAdPanel.SetActive (false);
		}
		SetCarProperties ();
		// Every enable starts on the main screen, with back handling allowed again after an
		// earlier Back() cleared canCheck.
		mainOn = true;
		canCheck = true;
	}

	void OnDisable ()
	{
		GameController.instance.carSelection = false;
	}

	/// <summary>
	/// no must be between 1 and 4, and adImages must hold at least four entries. Any other number
	/// leaves the previous text in place but still indexes adImages[no - 1].
	/// </summary>
	public void ShowRaceAdInfoPan (int no)
	{
		switch (no) {
		case 1:
			raceAdInfoPanText.text = "You just gained the Bullet Fill advantage";
			break;
		case 2:
			raceAdInfoPanText.text = "You just gained the Health Fill advantage";
			break;
		case 3:
			raceAdInfoPanText.text = "You just gained the Missile Fill advantage";
			break;
		case 4:
			raceAdInfoPanText.text = "You just gained the Torque Increase advantage";
			break;
		default:
			break;
		} 
		raceAdInfoPanel.SetActive (true);

		// Every image is hidden first, so that only the image for this reward stays visible.
		foreach (GameObject adImage in adImages) {
			adImage.SetActive (false);
		}

		adImages [no - 1].SetActive (true);
	}

	public void CloseRaceAdInfoPanel ()
	{
		raceAdInfoPanel.SetActive (false);
	}

	public void WatchAd ()
	{
		Advertising.Instance.SetAdIssueNumber (5);
		Advertising.Instance.ShowRewardedVId ();
	}

	//Main
	public void SetCarProperties ()
	{
		// carIndex indexes CarsContainer.allCars and is also the key for every SaveLoad ownership
		// lookup and every CarsProp upgrade lookup in this class.
		carIndex = CarSelect.selectInstance.m_SelectionIndex;
		currentCar = CarsContainer.m_Instance.allCars [carIndex];
		currentCarSpecs = currentCar.GetComponent<CarSpecs> ();
		currentCarData = currentCar.GetComponent<CarData> ();

		// Exactly one of Select and Buy is shown, depending on whether this car index is recorded
		// as bought.
		if (SaveLoad.Instance.HasPurchasedCar (carIndex)) {
			//No need to buy it, select it
			selectCarButton.SetActive (true);
			buyCarButton.SetActive (false);
		} else {
			//Buy it first
			selectCarButton.SetActive (false);
			buyCarButton.SetActive (true);
		}

		carNameText.text = currentCar.name;
		//Whether to display coin or gold bar
		if (currentCarData.CoinCurrency ()) {
			carPriceText.text = currentCarData.GoldCoinCost ().ToString ();
			//has coin
			coinImage.SetActive (true);
			goldBarImage.SetActive (false);
		} else {
			carPriceText.text = currentCarData.GoldBarCost ().ToString ();
			//has gold bar
			coinImage.SetActive (false);
			goldBarImage.SetActive (true);
		}

		// Any grade other than A or B ends up as Grade C with gradeNo 3.
		if (currentCarSpecs.CGrade == CarGrade.A) {
			carGradeText.text = "Grade A"; 
			gradeNo = 1;
		} else if (currentCarSpecs.CGrade == CarGrade.B) {
			carGradeText.text = "Grade B";
			gradeNo = 2;
		} else {
			carGradeText.text = "Grade C";
			gradeNo = 3;
		}

		// These values are clamped to the maxValues set in Start.
		topSpeedSlider.value = currentCarSpecs.Topspeed ();
		accSlider.value = currentCarSpecs.EngineTorque ();
		brakeSlider.value = currentCarSpecs.BrakeTorque ();
		handlingSlider.value = currentCarSpecs.LowTurnSteerAngle ();
	}

	/// <summary>
	/// Only career mode is checked here: a competition already running blocks the choice, and then
	/// the grade must suit competitionNo. Quick race goes straight to weapon selection.
	/// </summary>
	public void SelectVehicle ()
	{
		if (GameController.instance.m_GameState == GameStates.GameState.Career) {
			if (GameController.instance.competitionInProgress) {
				QuickRaceInfo.instance.infoText.text = "Sorry, you already have a competition in progress. You can only select a new car once you advance to a new competition or restart the current one.";
				QuickRaceInfo.instance.EnableInfoPanel (2);
				return;
			}
			// Competitions 1 and 2 accept only Grade C (gradeNo 3). A Grade A or B car is rejected
			// and the method returns before the weapon panel opens.
			if (CareerManager.m_Instance.competitionNo == 1 || CareerManager.m_Instance.competitionNo == 2) {
				if (gradeNo != 3) {
					QuickRaceInfo.instance.infoText.text = "The car you are selecting is greater than the car grade required for the current competition. A Grade C car is needed to compete in current competition";
					QuickRaceInfo.instance.EnableInfoPanel (2);
					return;
				}
			}
			// Competitions 3 and 4 accept only Grade B. With gradeNo 2 both tests fail and
			// execution falls through to the weapon panel, while 1 and 3 are rejected.
			if (CareerManager.m_Instance.competitionNo == 3 || CareerManager.m_Instance.competitionNo == 4) { 
				if (gradeNo == 1) {
					QuickRaceInfo.instance.infoText.text = "The car you are selecting is greater than the car grade required for the current competition. A Grade B car is needed to compete in the current competition";
					QuickRaceInfo.instance.EnableInfoPanel (2);
					return;
				} 
				if (gradeNo == 3) {
					QuickRaceInfo.instance.infoText.text = "The car you are selecting is lower than the car grade required for the current competition. A Grade B car is required for compete in the current competition";
					QuickRaceInfo.instance.EnableInfoPanel (2);
					return;
				}
			} else {
				// Competitions 5 and 6 need Grade A. Any competition number above 6 has no grade
				// rule at all.
				if (CareerManager.m_Instance.competitionNo == 5 || CareerManager.m_Instance.competitionNo == 6) {
					if (gradeNo != 1) {
						QuickRaceInfo.instance.infoText.text = "The car you are selecting is lower than the car grade required for the current competition. A Grade A car is needed to compete in the current competition";
						QuickRaceInfo.instance.EnableInfoPanel (2);
						return;
					} 
				}
			}  
		}
		// The weapon panel always opens on weapon one, and selectedWeaponNumber is reset to 1 so
		// that NextWeapon starts in step with the display.
		weaponSelectPanel.SetActive (true); 
		//Set the weapon to number 1 
		GameController.instance.selectedWeaponNumber = 1;
		CarSelect.selectInstance.DisplayWepOne ();
		// DisplayWepOne toggles, so a car still showing weapon one now shows two: toggle it back.
		if (CarSelect.selectInstance.P2Active ())
			CarSelect.selectInstance.DisplayWepOne ();

		//Set Wep Prices/Properties
		SetWeaponChoiceProperties ();
		// Lets BackHandle close this panel with BackFromWepSelection instead of leaving the scene.
		selWepOn = true;

	}

	public void DeselectVehicle ()
	{
		// Hands deselection to CarsContainer; nothing on this screen is refreshed afterwards.
		CarsContainer.m_Instance.DeselectCar ();
	}

	/// <summary>
	/// Cars at indices 14 and 15 each need a completed achievement before the currency check runs.
	/// On success the buttons are switched here directly, without calling SetCarProperties again.
	/// </summary>
	public void BuyCar ()
	{
		//Make sure user meets requirement to purchase certain cars
		if (CarSelect.selectInstance.m_SelectionIndex == 14) {
			if (!SaveLoad.Instance.AchievementsCompleted ((int)EAchievements.Predator)) {
				QuickRaceInfo.instance.infoText.text = "You need to defeat Predator in a one on one race in career mode before you will be able to buy it.";
				QuickRaceInfo.instance.EnableInfoPanel (0);
				return;
			}
		} else if (CarSelect.selectInstance.m_SelectionIndex == 15) {
			if (!SaveLoad.Instance.AchievementsCompleted ((int)EAchievements.Chaos)) {
				QuickRaceInfo.instance.infoText.text = "You need to defeat Chaos in a one on one race in career mode before you will be able to buy it.";
				QuickRaceInfo.instance.EnableInfoPanel (0);
				return;
			}
		} 
		// Coin cars are paid from NetWorth as a float, and gold-bar cars from GoldBarWorth as an
		// int.
		if (currentCarData.CoinCurrency ()) {
			//Coin currency: Check player's net worth and decide if can purchase item
			float carCost = currentCarData.GoldCoinCost ();
			// The comparison is >=, so a balance exactly equal to the cost still buys the car and
			// leaves zero.
			if (PlayerData.Instance.NetWorth () >= carCost) { 
				PlayerData.Instance.TakeFromNetWorth (carCost);
				// The purchase is saved before the buttons change, so SetCarProperties shows
				// Select for this car from now on.
				SaveLoad.Instance.PurchasedCar (carIndex);
				//Do toggle for button
				buyCarButton.SetActive (false);
				selectCarButton.SetActive (true);
				//Update finace information 
				financeInfo.UpdateText ();
			} else {
				//Show player warning
				QuickRaceInfo.instance.infoText.text = "Sorry, you do not have enough money to buy this car. Would you like to get more money from the shop?";
				QuickRaceInfo.instance.EnableInfoPanel (1);
			}

		} else { 
			//Gold Bar Currency
			int carCost = currentCarData.GoldBarCost ();
			// The same flow in gold bars: for example, with 10 bars and a cost of 10 the check
			// passes and 0 bars remain.
			if (PlayerData.Instance.GoldBarWorth () >= carCost) {
				PlayerData.Instance.TakeFromGoldBar (carCost);
				SaveLoad.Instance.PurchasedCar (carIndex);
				//Do toggle for button
				buyCarButton.SetActive (false);
				selectCarButton.SetActive (true);
				//Update finace information 
				financeInfo.UpdateText ();
			} else {
				//Show player warning
				QuickRaceInfo.instance.infoText.text = "Sorry, you do not have enough gold bars to buy this car. Would you like to get more gold bars from the shop?";
				QuickRaceInfo.instance.EnableInfoPanel (1);
			}
		}
	}

	//Car Upgrade
	//To Car Upgrade
	public void ToCarUpgrade ()
	{
		// The main containers are hidden and mainOn is cleared, so BackHandle routes through
		// windowNo to BackFromCarUpgrade.
		ClickLightSound ();
		allTextObjects.SetActive (false);
		allButtonObjects.SetActive (false);
		allPanelObjects.SetActive (false);
		mainOn = false;
		// The ad panel is not inside the three containers, so it has to be hidden separately.
		if (raceAdPanel.activeSelf) {
			raceAdPanel.SetActive (false);
		}
		SetCarUpgradeProperties ();
		upgradePanel.SetActive (true);
		// Tells BackHandle which upgrade panel is open.
		windowNo = 1;
	}

	//Back From Car Upgrades
	public void BackFromCarUpgrade ()
	{
		// SetCarProperties runs again before the main screen reappears, so its sliders show the
		// stats raised on the upgrade panel.
		ClickLightSound ();
		upgradePanel.SetActive (false);

		SetCarProperties ();  

		allTextObjects.SetActive (true);
		allButtonObjects.SetActive (true);
		allPanelObjects.SetActive (true);
		mainOn = true;

		if (GameController.instance.m_GameState == GameStates.GameState.QuickRace) {
			raceAdPanel.SetActive (true);
		}
	}

	/// <summary>
	/// Needs currentCar and carIndex from SetCarProperties. It is called again after every upgrade,
	/// so the sliders, costs and button states follow each step.
	/// </summary>
	public void SetCarUpgradeProperties ()
	{
		// Five is the cap on each stat. Once a row reaches it, the row's button is disabled and
		// the row shows "Limit Reached".
		int upLimit = 5;

		//Current Car
		//Car Specs
		currentCarSpecs = currentCar.GetComponent<CarSpecs> ();
		//Max Values
		topSpeedUpdrade.maxValue = tsMax;
		topSpeedUpdrade.value = currentCarSpecs.Topspeed ();
		accUpdrade.maxValue = acMax;
		accUpdrade.value = currentCarSpecs.EngineTorque ();
		brakeUpdrade.maxValue = bkMax;
		brakeUpdrade.value = currentCarSpecs.BrakeTorque ();
		handlingUpdrade.maxValue = hdMax;
		handlingUpdrade.value = currentCarSpecs.LowTurnSteerAngle ();

		//effects
		carUpDiscountText.text = ((GameController.instance.ScoutPercentageCut ()) * 100).ToString () + "% Discount";

		//Upgrade Change
		if (CarsProp.instance.TS (carIndex) == upLimit) {
			// Disabling the Button component stops it handling clicks, and that is the only thing
			// that stops UpgradeTopSpeed at the cap. The discount text above multiplies
			// ScoutPercentageCut by 100, so 0.25 shows as "25% Discount".
			tsText.text = "Limit Reached";
			topSpeedButton.enabled = false;
		} else {
			// The shown figure is TSAmount(false), while UpgradeTopSpeed charges TSAmount(true).
			tsText.text = currentCarSpecs.TSAmount (false).ToString ();
			topSpeedButton.enabled = true;
		}

		if (CarsProp.instance.AC (carIndex) == upLimit) {
			accText.text = "Limit Reached";
			accButton.enabled = false;
		} else {
			accText.text = currentCarSpecs.TQAmount (false).ToString ();
			accButton.enabled = true;
		}

		if (CarsProp.instance.BK (carIndex) == upLimit) {
			brakeText.text = "Limit Reached";
			brakeButton.enabled = false;
		} else {
			brakeText.text = currentCarSpecs.BKAmount (false).ToString ();
			brakeButton.enabled = true;
		}

		if (CarsProp.instance.HD (carIndex) == upLimit) {
			handlingText.text = "Limit Reached";
			handlingButton.enabled = false;
		} else {
			handlingText.text = currentCarSpecs.STAmount (false).ToString ();
			handlingButton.enabled = true;
		}

		// Refreshed here because each upgrade changes NetWorth before this method runs.
		financeInfo.UpdateText ();
	}

	public void UpgradeTopSpeed ()
	{
		// An embargo blocks every kind of upgrade, free ones included. A free upgrade uses up one
		// free-upgrade count and charges nothing.
		if (!PlayerData.Instance.PlaceEmbargoF ()) {
			//Check player net worth
			if (GameController.instance.FreeUpgrade ()) {
				GameController.instance.TakeFromFreeUpgradeNo ();

				currentCarSpecs.UpgradeTopSpeed (carIndex);
				//Reset current properties
				SetCarUpgradeProperties ();
			} else {
				// Both amounts are read before UpgradeTopSpeed runs, so the figures charged and
				// passed to CalculateUpgradesFinances are those for this step.
				if (PlayerData.Instance.NetWorth () >= currentCarSpecs.TSAmount (true)) {
					float spendAmount = currentCarSpecs.TSAmount (true);
					float finAmount = currentCarSpecs.TSAmount (false);

					// The charge is taken before the upgrade is applied. The method does not
					// itself check the cap of 5.
					PlayerData.Instance.TakeFromNetWorth (spendAmount);
					PlayerData.Instance.CalculateUpgradesFinances (finAmount, spendAmount);

					currentCarSpecs.UpgradeTopSpeed (carIndex);
					//Reset current properties
					SetCarUpgradeProperties ();
				} else {
					//Show player warning
					QuickRaceInfo.instance.infoText.text = "Sorry, you do not have enough money to upgrade this item. Would you like to get more money from the shop?";
					QuickRaceInfo.instance.EnableInfoPanel (1);
				} 
			}
		} else {
			QuickRaceInfo.instance.infoText.text = "Sorry, you cannot do any upgrades till you clear the embargo placed on you.";
			QuickRaceInfo.instance.EnableInfoPanel (1);
		}
	}

	public void UpgradeAcceleration ()
	{
		// Follows the same flow as UpgradeTopSpeed, with the torque amounts from TQAmount.
		if (!PlayerData.Instance.PlaceEmbargoF ()) {
			//Check player net worth
			if (GameController.instance.FreeUpgrade ()) {
				GameController.instance.TakeFromFreeUpgradeNo ();

				currentCarSpecs.UpgradeAcceleration (carIndex);
				//Reset current properties
				SetCarUpgradeProperties ();
			} else {
				if (PlayerData.Instance.NetWorth () >= currentCarSpecs.TQAmount (true)) {
					float spendAmount = currentCarSpecs.TQAmount (true);
					float finAmount = currentCarSpecs.TQAmount (false);

					PlayerData.Instance.TakeFromNetWorth (spendAmount);
					PlayerData.Instance.CalculateUpgradesFinances (finAmount, spendAmount);

					currentCarSpecs.UpgradeAcceleration (carIndex);
					//Reset current properties
					SetCarUpgradeProperties ();
				} else {
					//Show player warning
					QuickRaceInfo.instance.infoText.text = "Sorry, you do not have enough money to upgrade this item. Would you like to get more money from the shop?";
					QuickRaceInfo.instance.EnableInfoPanel (1);
				} 
			}
		} else {
			QuickRaceInfo.instance.infoText.text = "Sorry, you cannot do any upgrades till you clear the embargo placed on you.";
			QuickRaceInfo.instance.EnableInfoPanel (1);
		}
	}

	public void UpgradeBrake ()
	{
		// Follows the same flow as UpgradeTopSpeed, with the brake amounts from BKAmount.
		if (!PlayerData.Instance.PlaceEmbargoF ()) {
			//Check player net worth
			if (GameController.instance.FreeUpgrade ()) {
				GameController.instance.TakeFromFreeUpgradeNo ();

				currentCarSpecs.UpgradeBrake (carIndex);
				//Reset current properties
				SetCarUpgradeProperties ();
			} else {
				if (PlayerData.Instance.NetWorth () >= currentCarSpecs.BKAmount (true)) {
					float spendAmount = currentCarSpecs.BKAmount (true);
					float finAmount = currentCarSpecs.BKAmount (false);

					PlayerData.Instance.TakeFromNetWorth (spendAmount);
					PlayerData.Instance.CalculateUpgradesFinances (finAmount, spendAmount);

					currentCarSpecs.UpgradeBrake (carIndex);
					//Reset current properties
					SetCarUpgradeProperties ();
				} else {
					//Show player warning
					QuickRaceInfo.instance.infoText.text = "Sorry, you do not have enough money to upgrade this item. Would you like to get more money from the shop?";
					QuickRaceInfo.instance.EnableInfoPanel (1);
				} 
			}
		} else {
			QuickRaceInfo.instance.infoText.text = "Sorry, you cannot do any upgrades till you clear the embargo placed on you.";
			QuickRaceInfo.instance.EnableInfoPanel (1);
		}
	}

	public void UpgardeHandling ()
	{
		// Follows the same flow as UpgradeTopSpeed, with the steering amounts from STAmount.
		if (!PlayerData.Instance.PlaceEmbargoF ()) {
			//Check player net worth
			if (GameController.instance.FreeUpgrade ()) {
				GameController.instance.TakeFromFreeUpgradeNo ();

				currentCarSpecs.UpgradeHandling (carIndex);
				//Reset current properties
				SetCarUpgradeProperties ();
			} else {
				if (PlayerData.Instance.NetWorth () >= currentCarSpecs.STAmount (true)) {
					float spendAmount = currentCarSpecs.STAmount (true);
					float finAmount = currentCarSpecs.STAmount (false);

					PlayerData.Instance.TakeFromNetWorth (spendAmount);
					PlayerData.Instance.CalculateUpgradesFinances (finAmount, spendAmount);

					currentCarSpecs.UpgradeHandling (carIndex);
					//Reset current properties
					SetCarUpgradeProperties ();
				} else {
					//Show player warning
					QuickRaceInfo.instance.infoText.text = "Sorry, you do not have enough money to upgrade this item. Would you like to get more money from the shop?";
					QuickRaceInfo.instance.EnableInfoPanel (1);
				} 
			}
		} else {
			QuickRaceInfo.instance.infoText.text = "Sorry, you cannot do any upgrades till you clear the embargo placed on you.";
			QuickRaceInfo.instance.EnableInfoPanel (1);
		}
	}

	//Weapon Upgrade
	//To Wepon Upgrade
	public void ToWeaponUpgrade ()
	{
		// Mirrors ToCarUpgrade, except that windowNo becomes 2 so that BackHandle calls
		// BackFromWeaponUpgrade.
		ClickLightSound ();
		allTextObjects.SetActive (false);
		allButtonObjects.SetActive (false);
		allPanelObjects.SetActive (false);
		mainOn = false;
		if (raceAdPanel.activeSelf) {
			raceAdPanel.SetActive (false);
		}
		SetWeaponUpgradeProperties ();
		weaponUpgradePanel.SetActive (true);
		windowNo = 2;
	}

	//Back From Weapon Upgrades
	public void BackFromWeaponUpgrade ()
	{
		ClickLightSound ();

		// Runs SetCarProperties again first, so the main screen is refreshed before it is shown.
		SetCarProperties ();  

		allTextObjects.SetActive (true);
		allButtonObjects.SetActive (true);
		allPanelObjects.SetActive (true);
		mainOn = true;

		if (GameController.instance.m_GameState == GameStates.GameState.QuickRace) {
			raceAdPanel.SetActive (true);
		}

		weaponUpgradePanel.SetActive (false);
	}

	/// <summary>
	/// Fetches PlayerWepCon again from currentCar each time. The slider ranges come from that
	/// component, not from fixed caps.
	/// </summary>
	public void SetWeaponUpgradeProperties ()
	{
		int upLimit = 5;
		//Current Car
		//Car Specs
		currentCarWeapon = currentCar.GetComponent<PlayerWepCon> ();
		//Max Values
		p1Slider.maxValue = currentCarWeapon.p1maxValue;
		p1Slider.value = currentCarWeapon.P1Damage ();
		p2Slider.maxValue = currentCarWeapon.p2maxValue;
		p2Slider.value = currentCarWeapon.P2Damage ();
		p1RangeSlider.maxValue = currentCarWeapon.p1RangeMax;
		p1RangeSlider.value = currentCarWeapon.P1Range ();
		p2RangeSlider.maxValue = currentCarWeapon.p2RangeMax;
		p2RangeSlider.value = currentCarWeapon.P2Range ();

		carWepDiscountText.text = ((GameController.instance.ScoutPercentageCut ()) * 100).ToString () + "% Discount";

		//Upgrade Change
		if (CarsProp.instance.P1D (carIndex) == upLimit) {
			p1Button.enabled = false;
			p1Text.text = "Limit Reached";
		} else {
			p1Button.enabled = true;
			p1Text.text = currentCarWeapon.P1Amount (false).ToString ();
		}

		if (CarsProp.instance.P1R (carIndex) == upLimit) {
			p1RangeButton.enabled = false;
			p1RangeText.text = "Limit Reached";
		} else {
			p1RangeButton.enabled = true;
			p1RangeText.text = currentCarWeapon.P1RAmount (false).ToString ();
		}

		// A car without a second primary weapon keeps its P2 sliders filled from above, but both
		// P2 buttons are disabled and show "Not Available".
		if (currentCarWeapon.PrimTwoWeapon (carIndex)) {
			if (CarsProp.instance.P2D (carIndex) == upLimit) {
				p2Button.enabled = false;
				p2Text.text = "LimitReached";
			} else {
				p2Button.enabled = true;
				p2Text.text = currentCarWeapon.P2Amount (false).ToString ();
			}

			if (CarsProp.instance.P2R (carIndex) == upLimit) {
				p2RangeButton.enabled = false;
				p2RangeText.text = "Limit Reached";
			} else {
				p2RangeButton.enabled = true;
				p2RangeText.text = currentCarWeapon.P2RAmount (false).ToString ();
			}
		} else {  
			//To make sure it doesnt become interactable 
			p2Text.text = "Not Available";
			p2Button.enabled = false;
			p2RangeText.text = "Not Available";
			p2RangeButton.enabled = false;
		}
		financeInfo.UpdateText ();
	}

	/// <summary>
	/// Follows the same flow as UpgradeTopSpeed on currentCarWeapon, so SetWeaponUpgradeProperties
	/// must have run first to fill it. P2, P1Range and P2Range below work the same way.
	/// </summary>
	public void UpgradeP1 ()
	{
		if (!PlayerData.Instance.PlaceEmbargoF ()) {
			//Check player net worth
			if (GameController.instance.FreeUpgrade ()) {
				GameController.instance.TakeFromFreeUpgradeNo ();

				currentCarWeapon.UpgradePrimaryOne (carIndex);
				//Reset current properties
				SetWeaponUpgradeProperties ();
			} else {
				if (PlayerData.Instance.NetWorth () >= currentCarWeapon.P1Amount (true)) {
					float spendAmount = currentCarWeapon.P1Amount (true);
					float finAmount = currentCarWeapon.P1Amount (false);

					PlayerData.Instance.TakeFromNetWorth (spendAmount);
					PlayerData.Instance.CalculateUpgradesFinances (finAmount, spendAmount);

					currentCarWeapon.UpgradePrimaryOne (carIndex);
					//Reset current properties
					SetWeaponUpgradeProperties ();
				} else {
					//Show player warning
					QuickRaceInfo.instance.infoText.text = "Sorry, you do not have enough money to upgrade this item. Would you like to get more money from the shop?";
					QuickRaceInfo.instance.EnableInfoPanel (1);
				} 
			}
		} else {
			QuickRaceInfo.instance.infoText.text = "Sorry, you cannot do any upgrades till you clear the embargo placed on you.";
			QuickRaceInfo.instance.EnableInfoPanel (1);
		}
	}

	public void UpgradeP2 ()
	{
		if (!PlayerData.Instance.PlaceEmbargoF ()) {
			//Check player net worth
			if (GameController.instance.FreeUpgrade ()) {
				GameController.instance.TakeFromFreeUpgradeNo ();

				currentCarWeapon.UpgradePrimaryTwo (carIndex);
				//Reset current properties
				SetWeaponUpgradeProperties ();
			} else {
				if (PlayerData.Instance.NetWorth () >= currentCarWeapon.P2Amount (true)) {
					float spendAmount = currentCarWeapon.P2Amount (true);
					float finAmount = currentCarWeapon.P2Amount (false);

					PlayerData.Instance.TakeFromNetWorth (spendAmount);
					PlayerData.Instance.CalculateUpgradesFinances (finAmount, spendAmount);

					currentCarWeapon.UpgradePrimaryTwo (carIndex);
					//Reset current properties
					SetWeaponUpgradeProperties ();
				} else {
					//Show player warning
					QuickRaceInfo.instance.infoText.text = "Sorry, you do not have enough money to upgrade this item. Would you like to get more money from the shop?";
					QuickRaceInfo.instance.EnableInfoPanel (1);
				} 
			}
		} else {
			QuickRaceInfo.instance.infoText.text = "Sorry, you cannot do any upgrades till you clear the embargo placed on you.";
			QuickRaceInfo.instance.EnableInfoPanel (1);
		}
	}

	public void UpgradeP1Range ()
	{
		if (!PlayerData.Instance.PlaceEmbargoF ()) {
			//Check player net worth
			if (GameController.instance.FreeUpgrade ()) {
				GameController.instance.TakeFromFreeUpgradeNo ();

				currentCarWeapon.UpgradeP1Range (carIndex);
				//Reset current properties
				SetWeaponUpgradeProperties ();
			} else {
				if (PlayerData.Instance.NetWorth () >= currentCarWeapon.P1RAmount (true)) {
					float spendAmount = currentCarWeapon.P1RAmount (true);
					float finAmount = currentCarWeapon.P1RAmount (false);

					PlayerData.Instance.TakeFromNetWorth (spendAmount);
					PlayerData.Instance.CalculateUpgradesFinances (finAmount, spendAmount);

					currentCarWeapon.UpgradeP1Range (carIndex);
					//Reset current properties
					SetWeaponUpgradeProperties ();
				} else {
					//Show player warning
					QuickRaceInfo.instance.infoText.text = "Sorry, you do not have enough money to upgrade this item. Would you like to get more money from the shop?";
					QuickRaceInfo.instance.EnableInfoPanel (1);
				}
			}
		} else {
			QuickRaceInfo.instance.infoText.text = "Sorry, you cannot do any upgrades till you clear the embargo placed on you.";
			QuickRaceInfo.instance.EnableInfoPanel (1);
		}
	}

	public void UpgradeP2Range ()
	{
		if (!PlayerData.Instance.PlaceEmbargoF ()) {
			//Check player net worth
			if (GameController.instance.FreeUpgrade ()) {
				GameController.instance.TakeFromFreeUpgradeNo ();

				currentCarWeapon.UpgradeP2Range (carIndex);
				//Reset current properties
				SetWeaponUpgradeProperties ();
			} else {
				if (PlayerData.Instance.NetWorth () >= currentCarWeapon.P2RAmount (true)) {
					float spendAmount = currentCarWeapon.P2RAmount (true);
					float finAmount = currentCarWeapon.P2RAmount (false);

					PlayerData.Instance.TakeFromNetWorth (spendAmount);
					PlayerData.Instance.CalculateUpgradesFinances (finAmount, spendAmount);

					currentCarWeapon.UpgradeP2Range (carIndex);
					//Reset current properties
					SetWeaponUpgradeProperties ();
				} else {
					//Show player warning
					QuickRaceInfo.instance.infoText.text = "Sorry, you do not have enough money to upgrade this item. Would you like to get more money from the shop?";
					QuickRaceInfo.instance.EnableInfoPanel (1);
				}
			}
		} else {
			QuickRaceInfo.instance.infoText.text = "Sorry, you cannot do any upgrades till you clear the embargo placed on you.";
			QuickRaceInfo.instance.EnableInfoPanel (1);
		}
	}

	//Choosing the Cars' weapon

	public void SetWeaponChoiceProperties ()
	{
		// Called from SelectVehicle, from NextWeapon and after each weapon purchase, so the
		// buttons always match the weapon being displayed.
		currentCarWeapon = currentCar.GetComponent<PlayerWepCon> ();

		//The name of the current weapon
		weaponTypeText.text = CarSelect.selectInstance.weaponName;

		weaponPriceText.text = currentCarWeapon.WeaponPrice ();

		// Once the secondary weapon is owned, its buy panel is hidden and CarSelect shows it on
		// the car. Otherwise the price is shown and the weapon is taken off the car.
		if (SaveLoad.Instance.HasPurchasedSecWep (carIndex)) {
			CarSelect.selectInstance.DisplaySec ();
			secWepPanel.SetActive (false);
		} else {
			SecWepPriceText.text = currentCarWeapon.m_SecWeaponPrice.ToString ();
			secWepPanel.SetActive (true);
			CarSelect.selectInstance.UnDisplaySec ();
		}

		// Weapon one can always be chosen. Weapon two shows Buy until HasPurchasedPrimWep is true
		// for this car.
		if (CarSelect.selectInstance.P2Active ()) {
			if (SaveLoad.Instance.HasPurchasedPrimWep (carIndex)) {
				//Already Bought Primary, choose it
				chooseWepButton.SetActive (true);
				buyWepButton.SetActive (false);
			} else {
				buyWepButton.SetActive (true);
				chooseWepButton.SetActive (false);
			}
		} else {
			buyWepButton.SetActive (false);
			chooseWepButton.SetActive (true);
		}

		financeInfo.UpdateText ();
	}

	/// <summary>
	/// selectedWeaponNumber and the display both flip on every call, so they stay matched only
	/// because SelectVehicle starts them together on weapon one.
	/// </summary>
	public void NextWeapon ()
	{
		if (GameController.instance.selectedWeaponNumber == 1) {
			GameController.instance.selectedWeaponNumber = 2;
		} else {
			GameController.instance.selectedWeaponNumber = 1;
		}
		CarSelect.selectInstance.DisplayWepOne ();
		//SetWeaponInfoPanel
		SetWeaponChoiceProperties ();
	}

	/// <summary>
	/// Always paid from NetWorth. After a successful purchase the refresh swaps Buy for Choose and
	/// updates the finance text.
	/// </summary>
	public void BuyP2Weapon ()
	{
		if (PlayerData.Instance.NetWorth () >= (currentCarWeapon.m_PrimTwoWepPrice)) {
			PlayerData.Instance.TakeFromNetWorth (currentCarWeapon.m_PrimTwoWepPrice);
			SaveLoad.Instance.PurchasedPrimWep (carIndex);

			//RefreshList
			SetWeaponChoiceProperties ();
		} else {
			QuickRaceInfo.instance.infoText.text = "Sorry, you do not have enough money to purchase this weapon. Would you like to get more money from the shop?";
			QuickRaceInfo.instance.EnableInfoPanel (1);
		}
	}

	/// <summary>
	/// After a successful purchase, SetWeaponChoiceProperties hides the secondary panel and
	/// displays the weapon on the car.
	/// </summary>
	public void BuySecWeapon ()
	{
		if (PlayerData.Instance.NetWorth () >= currentCarWeapon.m_SecWeaponPrice) {
			PlayerData.Instance.TakeFromNetWorth (currentCarWeapon.m_SecWeaponPrice);
			SaveLoad.Instance.PurchasedSecWep (carIndex);

			//RefreshList
			SetWeaponChoiceProperties ();
		} else {
			QuickRaceInfo.instance.infoText.text = "Sorry, you do not have enough money to purchase this weapon. Would you like to get more money from the shop?";
			QuickRaceInfo.instance.EnableInfoPanel (1);
		}
	}

	/// <summary>
	/// The weapon is set before the car is selected. Both modes add three cars of the same gradeNo;
	/// quick race then starts at once, while the other modes save the championship cars before
	/// recording the car in use and loading the scene.
	/// </summary>
	public void ChooseWeaponAndMoveOn ()
	{
		currentCarWeapon.SelectWeapon ();

		//Select the vehicle
		CarsContainer.m_Instance.SelectCar ();

		if (GameController.instance.m_GameState == GameStates.GameState.QuickRace) {
			//add 3 cars to the list and then play the game
			CarsContainer.m_Instance.AddCars (3, gradeNo);  

			GameController.instance.SetQrCarInUse (carIndex);
			GameController.instance.StartRace ();
		} else {  // career or season mode
			CarsContainer.m_Instance.AddCars (3, gradeNo);
			GameController.instance.hasChampionshipPlayer = true;

			GameController.instance.SaveChampCars ();  

			GameController.instance.SetCarChampCarInUse (carIndex);
			// The scene is loaded by a coroutine on this component, so the object must stay active
			// until the load finishes.
			StartCoroutine (SceneLoader.m_Instance.LoadSceneInBackGround ((int)SceneIndex.SOSScene));
		}
	}

	public void BackFromWepSelection ()
	{
		// Only the weapon panel closes; mainOn stays true, so the main screen remains in place.
		weaponSelectPanel.SetActive (false);
		selWepOn = false;
	}

	//Back 
	public void Back ()
	{
		// A whereFrom of 1 loads scene index 1, and any other value loads SOSScene.
		if (GameController.instance.whereFrom == 1) {
			StartCoroutine (SceneLoader.m_Instance.LoadSceneInBackGround (1));
		} else {
			StartCoroutine (SceneLoader.m_Instance.LoadSceneInBackGround ((int)SceneIndex.SOSScene));
		}
	}

	void ClickHeavySound ()
	{
		ButtonClickSounds.instance.PlayButtonHeavy ();
	}

	void ClickLightSound ()
	{
		ButtonClickSounds.instance.PlayButtonLight ();
	}

	/// <summary>
	/// Lets other scripts redraw the finance text after changing balances.
	/// </summary>
	public void UpdateQR ()
	{
		financeInfo.UpdateText ();
	}	

	public void UpdateCarInUse ()
	{
		// Passes PlayerID minus one, so a PlayerID of 3 marks car index 2 as in use.
		GameController.instance.SetCarChampCarInUse (GameController.instance.PlayerID - 1);
	}

	/// <summary>
	/// Closes the topmost panel first. On the main screen the order is the ad info panel, then
	/// doing nothing while qrWindow, shopOn or finOn is true, then the weapon panel, and finally
	/// leaving the scene.
	/// </summary>
	public void BackHandle ()
	{
		if (canCheck) {
			if (mainOn) {
				if (raceAdInfoPanel.activeSelf) {
					//First turn off the rewarded panel
					CloseRaceAdInfoPanel ();
				} else if (qrWindow || shopOn || finOn) {
					//In trade off do nothing
				} else {
					if (selWepOn) {
						BackFromWepSelection ();
					} else {
						// Cleared before Back() so that repeated presses during the load do
						// nothing until OnEnable runs again.
						canCheck = false;
						Back ();
					} 
				}
			} else {
				// Ignores back while qrWindow is true, even on an upgrade screen.
				if (qrWindow) {
					return;
				}
				// The value comes from ToCarUpgrade or ToWeaponUpgrade, and any other value does
				// nothing.
				switch (windowNo) {
				case 1:
					//car
					BackFromCarUpgrade ();
					break;
				case 2:
					//Wep
					BackFromWeaponUpgrade ();
					break;

				default:
					break;
				}
			} 
		}
	}
}
