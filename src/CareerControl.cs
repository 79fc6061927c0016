/*
 * Drives the career hub screen: it shows the first-run scout and sponsor introduction, switches
 * between the hub's panels, fills the status labels from the career, player and scout singletons,
 * and turns the back input into the right close or exit. Panels come in two kinds. Overlays are
 * tracked through currentPanel. Full sub-screens hide m_CSElements and record their index in
 * panNo. Other UI scripts set the public flags, such as dcOn, vsOn and o11, while their own
 * dialogs are open, and BackHandle reads those flags to decide whether back closes something, does
 * nothing or loads the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CareerControl : MonoBehaviour
{
	private static CareerControl m_Instance;
	/// <summary>
	/// The overlay shown most recently, which Close and BackHandle act on. Both branches of Start
	/// set it, so it is only null before Start has run.
	/// </summary>
	GameObject currentPanel;
	public GameObject scoutsPanel;
	public GameObject firstSponsorPanel;
	public GameObject generalInfoPanel;
	public GameObject shop;
	public GameObject closeButton;
	public GameObject nextGeneralButton;
	public Button nextButton;
	public Text scoutText;
	public Text firstSponsorText;
	public Text generalInfoHeaderText;
	public Text generalInfoText;
	public GameObject m_CSElements;
	public GameObject scoutListPanel;
	public GameObject vaultPanel;
	public GameObject competitionsPanel;
	public GameObject advantagesPanel;
	public GameObject powerBankPanel;
	public GameObject lawyersPanel;
	public GameObject sponsorsPanel;
	public GameObject bankPanel;
	public GameObject embargoAlertObject;
	public GameObject predatorPanel;
	public GameObject chaosPanel;
	public GameObject tipsPanel;

	public Text competitionText;
	public Text posText;
	public Text vehicleText;
	public Text raceTypeText;
	public Text scoutsText;
	public Text sponsorText;
	public Text experienceLevelText;
	/// <summary>
	/// The open full sub-screen: 1 vault, 2 competitions, 3 advantages, 4 power bank, 5 sponsors, 6
	/// bank. OnEnable resets it to 0, and BackHandle reads it only while the status elements are
	/// hidden.
	/// </summary>
	public int panNo;
	/// <summary>
	/// OneOnOneScreen sets this while a one-on-one dialog is open; while it is true, BackHandle
	/// ignores the back input completely.
	/// </summary>
	public bool o11 = false;

	/// <summary>
	/// True while m_CSElements is shown. BackHandle uses it to choose between overlay handling and
	/// the panNo switch.
	/// </summary>
	private bool cseOn; //Current State Elements

	/// <summary>
	/// achievementOn makes back close the achievements UI. While any of the other flags below is
	/// set, back does nothing on the hub. DCUI sets and clears dcOn, and VictoryScreen sets and
	/// clears vsOn.
	/// </summary>
	public bool achievementOn;
	public bool betOfferOn;
	public bool dcOn;
	public bool vsOn;
	public bool shopOn;
	public bool bankOn;
	public bool finOn;

	public TheVaultUI tvu;
	public CometitionsUI cu;
	public SponsorsUI su;
	public AchievementsUI au;

	/// <summary>
	/// Cleared once back starts the main-menu load, so repeated presses start no second load;
	/// OnEnable sets it again.
	/// </summary>
	bool canCheck;

	public GameObject ratePanel;

	/// <summary>
	/// Returns the object that Awake stored, or searches the scene when none is stored or the
	/// stored one was destroyed. Unity's bool test treats a destroyed object as false.
	/// </summary>
	public static CareerControl instance{
		get {if (!m_Instance) {
				m_Instance = FindObjectOfType (typeof (CareerControl)) as CareerControl;
			}
			return m_Instance;
		}
	}
	void Awake(){
		m_Instance = this;
	}
	/// <summary>
	/// The first career entry sets the starting career state, shows the scout welcome and marks the
	/// career as started. Later entries skip straight to the general info panel as currentPanel.
	/// </summary>
	void Start(){
		if (!GameController.instance.alreadyHasCareer) {
			CareerManager.m_Instance.SetState (CareerManager.m_Instance.m_C1);
			WelcomeScreen ();
			GameController.instance.alreadyHasCareer = true;
			Scouts.m_Instance.SetCurrentScout (5);
		} else {
			currentPanel = generalInfoPanel;
		}
	}
	/// <summary>
	/// Labels are refreshed only when GameController.CanSetF allows it. The back-handling state is
	/// then reset: no sub-screen, status elements on, back enabled.
	/// </summary>
	void OnEnable(){
		if (GameController.instance.CanSetF ()) {
			SetCCSProperties ();
		}
		
		panNo = 0;
		cseOn = true;
		canCheck = true;
	}
	void WelcomeScreen(){
		scoutText.text = "Hello Chaos Racer,\n";
		scoutText.text += "                  I am your scout and will be guiding you through your amazing career as a Chaos Racer. I'll be helping you on getting good deals on upgrades and getting you one on one races, which will put save and put money in your pocket respectively. I'll do all this just at a rate of 5% of all the income you earn.\n";
		scoutText.text += "You can always check out the scout screen to explore other scouting options. For now you need a sponsor so lets get you one";
		GameController.instance.SetCurrentScout (5);
		scoutsPanel.SetActive (true);
		currentPanel = scoutsPanel;

	}
	/// <summary>
	/// Needs currentPanel to be set already, which WelcomeScreen does, because the current panel is
	/// hidden first.
	/// </summary>
	public void EnableFirstSponsorPanel(){
		firstSponsorText.text = "Since you are just starting, your experience level is at its lowest. Hence you are only eligle  to sign for Eno Ama Network. As you gain more experience you can always switch sponsors at the beginning of a competition and earn higher sponsor bonuses.";

		currentPanel.SetActive (false);
		firstSponsorPanel.SetActive (true);
		currentPanel = firstSponsorPanel;
	}
	public void EnableGeneralInfoPanel(){
		currentPanel.SetActive (false);
		generalInfoPanel.SetActive (true);
		currentPanel = generalInfoPanel;
		// Refreshing here makes the info panel open over up-to-date status labels.
		SetCCSProperties ();
	}
	/// <summary>
	/// Removes every listener before adding the new one, so each call rebinds the next button
	/// instead of stacking actions.
	/// </summary>
	public void GenericGeneralInfo(UnityEngine.Events.UnityAction nextAction){
		nextButton.onClick.RemoveAllListeners ();
		nextButton.onClick.AddListener (nextAction);
	}
	/// <summary>
	/// currentPanel keeps pointing at the hidden panel. That is how BackHandle later finds it
	/// inactive and moves on to the main menu.
	/// </summary>
	public void Close(){
		ClickSounds ();
		currentPanel.SetActive (false);
	}
	/// <summary>
	/// Exactly one of the close and next buttons is shown at a time; EnableNextButton is the mirror
	/// case.
	/// </summary>
	public void EnableCloseButton(){
		closeButton.SetActive (true);
		nextGeneralButton.SetActive (false);
	}
	public void EnableNextButton(){
		nextGeneralButton.SetActive (true);
		closeButton.SetActive (false);
	}

	/// <summary>
	/// The shop opens over the hub without changing currentPanel. While shopOn is set, BackHandle
	/// takes no action on the hub.
	/// </summary>
	public void ToShop(){
		ClickSounds ();
		shop.SetActive (true);
		shopOn = true;
	}
	public void ToCarSelectionScreen(){
		ClickSounds ();
		
		// Records origin 2 before loading build index 2. MenuMain records 1 for the same scene
		// from quick race.
		GameController.instance.whereFrom = 2;
		StartCoroutine(SceneLoader.m_Instance.LoadSceneInBackGround(2));

	}
	public void ToScouts(){
		ClickSounds ();
		currentPanel.SetActive (false);
		scoutListPanel.SetActive (true);
		currentPanel = scoutListPanel;

	}
	public void ToVault(){
		ClickSounds ();
		// Hiding the status elements switches BackHandle to the panNo branch. The index set below
		// is what routes back to tvu.Close.
		DisableCSElements ();
		vaultPanel.SetActive (true);
		panNo = 1;
	}
	public void ToCompetitions(){
		ClickSounds ();
		DisableCSElements ();
		competitionsPanel.SetActive (true);
		panNo = 2;
	}
	public void ToAdvantages(){
		ClickSounds ();
		DisableCSElements ();
		advantagesPanel.SetActive (true);
		panNo = 3;
	}
	public void ToPowerBank(){
		ClickSounds ();
		DisableCSElements ();
		powerBankPanel.SetActive (true);
		panNo = 4;
	}
	/// <summary>
	/// An overlay: it keeps the status elements and panNo, so back closes it through currentPanel.
	/// </summary>
	public void ToLawyers(){
		ClickSounds ();
		lawyersPanel.SetActive (true);

		currentPanel = lawyersPanel;

	}
	public void LawyerClose(){
		ClickSounds ();
		lawyersPanel.SetActive (false);
	}
	public void ToSponsors(){
		ClickSounds ();
		DisableCSElements ();
		sponsorsPanel.SetActive (true);
		panNo = 5;
	}
	/// <summary>
	/// Swaps the competitions panel for sponsors instead of hiding the status elements. The
	/// argument only selects this overload.
	/// </summary>
	public void ToSponsors(bool fromCompUI){
		ClickSounds ();
		competitionsPanel.SetActive (false);
		sponsorsPanel.SetActive (true);
		panNo = 5;
	}
	public void ToBank(){
		ClickSounds ();
		DisableCSElements ();
		bankPanel.SetActive (true);
		panNo = 6;
	}
	public void ToTips(){
		ClickSounds ();
		tipsPanel.SetActive (true);
		currentPanel = tipsPanel;
	}
	public void TipsClose(){
		ClickSounds ();
		tipsPanel.SetActive (false);
	}
	public void ShowPredatorPanel(){
		predatorPanel.SetActive (true);
	}
	public void HidePredatorPanel(){
		predatorPanel.SetActive (false);
	}
	public void ShowChaosPanel(){
		chaosPanel.SetActive (true);
	}
	public void HideChaosPanel(){
		chaosPanel.SetActive (false);
	}
	/// <summary>
	/// Copies the career state into the status labels. Null names become empty text, and the
	/// vehicle label shows a placeholder until a championship car is chosen.
	/// </summary>
	public void SetCCSProperties(){
		if (PlayerData.Instance.PlaceEmbargoF ()) {
			embargoAlertObject.SetActive (true);
		} else {
			embargoAlertObject.SetActive (false);
		}

		if (CareerManager.m_Instance.m_ChampionshipName != null) {
			competitionText.text = CareerManager.m_Instance.m_ChampionshipName;
		} else {
			competitionText.text = string.Empty;
		}
		posText.text = CareerManager.m_Instance.FinalPositionF ().ToString ();
		if (GameController.instance.hasChampionshipPlayer) {
			vehicleText.text = GameController.instance.CurrentVehicleName ();
		} else {
			vehicleText.text = "Not yet selected";
		}

		if (Scouts.m_Instance.CurrentScoutName () != null) {
			scoutsText.text = Scouts.m_Instance.CurrentScoutName ();
		} else {
			scoutsText.text = string.Empty;
		}
		if (CareerManager.m_Instance.m_RaceTypeName != null) {
			raceTypeText.text = CareerManager.m_Instance.m_RaceTypeName;
		} else {
			raceTypeText.text = string.Empty;
		}
		sponsorText.text = GameController.instance.SponsorNameF ();
		experienceLevelText.text = PlayerData.Instance.ExperienceF ().ToString ();
	}
	public void EnableCSElements(){
		m_CSElements.SetActive (true);
		cseOn = true;
	}
	public void DisableCSElements(){
		m_CSElements.SetActive (false);
		cseOn = false;
	}

	public void ToNextRace(){
		
		ClickSounds ();

		// A pending repeat restarts the level and clears the flag instead of starting a new race.
		if (GameController.instance.RepeatF ()) {
			CareerManager.m_Instance.RestartLevel (1);
			GameController.instance.SetRepeat (false);
		} else {

			// Without a chosen car, the info panel explains why, and the method returns before any
			// race state changes.
			if (!GameController.instance.hasChampionshipPlayer) {
				generalInfoHeaderText.text = string.Empty;
				generalInfoText.text = "You need to select a car for this championship from the car selection screen.";
				EnableGeneralInfoPanel ();
				EnableCloseButton ();
				return;
			}

			CareerManager.m_Instance.InitialiseRace ();

			if (!GameController.instance.competitionInProgress) {
				GameController.instance.competitionInProgress = true;
			}
			// Every car is first marked as non-player, then only cars[0] is made the player, so
			// the player's car must sit at index 0.
			for (int x = 0; x < GameController.instance.cars.Length; x++) {
				PlayerHandle vehicle = GameController.instance.cars [x].GetComponent<PlayerHandle> ();
				vehicle.SetPlayer (false);
			}
			PlayerHandle playerVehicle = GameController.instance.cars [0].GetComponent<PlayerHandle> ();
			playerVehicle.SetPlayer (true);
			GameController.instance.SetShouldUpdate (true);
			// Counts races since the last ad. A watched ad clears its flag instead of adding to
			// the count, so the flag covers one race. For example, with watchedAd false, a count
			// of 3 becomes 4.
			if (!GameController.instance.watchedAd) {
				GameController.instance.noOfRacesWithoutAd++;
			} else {
				GameController.instance.watchedAd = false;
			}
			CareerManager.m_Instance.LoadRace ();
		}
	}
	public void ToMainMenu(){
		ClickSounds ();
		StartCoroutine(SceneLoader.m_Instance.LoadSceneInBackGround(1));
	}
	void ClickSounds(){
		ButtonClickSounds.instance.PlayButtonLight ();
	}

	public void NoThanksBtnPanel(){
		ratePanel.SetActive (false);
		GameController.instance.rated = true;
	}
	public void ShowRatePanel(){
		ratePanel.SetActive (true);
	}

	/// <summary>
	/// Checks run in order. An intro panel or a one-on-one dialog blocks back. With the status
	/// elements shown, the rate panel is dismissed first, then achievements close. If no other
	/// dialog flag is set, the open overlay closes, or the main menu loads once when none is open.
	/// With a sub-screen open, panNo picks that screen's own close, and 0 does nothing.
	/// </summary>
	public void BackHandle(){
		if (canCheck) {
			
		
		
			if (scoutsPanel.activeSelf || firstSponsorPanel.activeSelf || generalInfoPanel.activeSelf || o11) {
				return;
			}
		
			if (cseOn) {
				if (ratePanel.activeSelf) {
					NoThanksBtnPanel ();

				} else if (achievementOn) {
					au.Close ();
				} else if (!(betOfferOn || dcOn || vsOn || shopOn || bankOn || finOn)) {
					if (currentPanel != null && currentPanel.activeSelf) {
						Close ();
					} else if (currentPanel == null || !currentPanel.activeSelf) {
						canCheck = false;
						ToMainMenu ();
					}

				}
			} else
			{
				switch (panNo) {
				case 1:
					tvu.Close ();
					break;
				case 2:
					cu.BackHClose ();
					break;
				case 3:
					RaceAdvantageUI.instance.BackHClose ();
					break;
				case 4:
					PowerBankUI.instance.BackHClose ();
					break;
				case 5:
					su.BackHClose ();
					break;
				case 6:
					BankUI.instance.BackHClose ();
					break;
				}

			}
		}
	}
}
