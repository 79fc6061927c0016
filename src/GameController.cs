using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's state across scenes: the mode and the line-up of the next race, the chosen cars and
/// their upgrade levels, and the career flags and counters that SaveLoad keeps. Kept across scenes.
/// </summary>
public class GameController : MonoBehaviour
{
	private static GameController m_GameController;
	public static GameController instance
	{
		get {
			if (!m_GameController) {
				m_GameController = FindObjectOfType (typeof(GameController)) as GameController;
			}
			return m_GameController;
		}
	}

	void Awake ()
	{
		// The first one survives scene loads. Any later copy destroys its GameObject.
		if (m_GameController == null) {
			DontDestroyOnLoad (gameObject);
			m_GameController = this;
		} else if (m_GameController != this) {
			Destroy (gameObject);
		}
	}

	public GameStates.GameState m_GameState;
	public GameObject[] cars;
	public GameObject[] savedChampCars;
	public int[] champCarInUse;
	public int[] qrCarInUse;
	public int[] champWepInUse;
	public int[] qrWepInUse;
	public int PlayerID;
	public int selectedWeaponNumber;
	public int noOfRacers;
	public int totalLaps;
	public int whereFrom;
	public int noOfRacesWithoutAd;
	public bool isPosCheckNeeded;
	public bool competitionInProgress;
	public bool hasChampionshipPlayer;
	public bool isReqOOO;
	public bool carSelection;
	public bool alreadyHasCareer;
	public bool canUpdateAchievements;
	public bool gameRunning;
	public bool rated;
	public bool watchedAd;

	// Kept by SaveLoad under SaveLoadData's names. Sponsors writes the sponsor's name, PlayerGifts
	// adds free upgrades and turns on the double prize.
	public string sponsorName;
	public int freeUpgradeNo;
	public int noOfVaultEnt;
	public bool doubleMoney;
	/// <summary>
	/// Ids of the championship cars, so savedChampCars can be found again after a restart.
	/// </summary>
	public int[] savedCarIds;
	/// <summary>
	/// Gold bars won in a requested one-on-one (Predator or Chaos), set in the inspector.
	/// </summary>
	public int req1on1Fee;

	bool hasLawyer;
	int currentLawyer;
	int currentScout;
	int playerOpponentID;
	bool repeat;
	bool shouldUpdate;
	bool quit;
	bool warriorUpdated;
	bool conquerorUpdated;
	bool takingOnPredator;
	bool takingOnChaos;
	bool notStartingGame;
	bool financialReport;
	bool completedCareer;
	bool canSet;

	public void SetHasLawyer(bool value)
	{
		hasLawyer = value;
	}

	public bool HasLawyerF()
	{
		return hasLawyer;
	}

	public void SetLawyer(int lawyer)
	{
		currentLawyer = lawyer;
	}

	public int CurrentLawyerF()
	{
		return currentLawyer;
	}

	public bool FreeUpgrade()
	{
		return freeUpgradeNo > 0;
	}

	public int FreeUpgradeNoF()
	{
		return freeUpgradeNo;
	}

	public void TakeFromFreeUpgradeNo()
	{
		freeUpgradeNo--;
	}

	/// <summary>
	/// The hired scout's cut as a fraction, by the ids Scouts hires them with: Dogo Yaro 0.25, Yaa
	/// Baby 0.2, Atuguba 0.15, Sampana 0.1, Yaa Siriboe 0.05. No scout takes nothing.
	/// </summary>
	public float ScoutPercentageCut()
	{
		switch (currentScout) {
		case 1:
			return 0.25f;
		case 2:
			return 0.2f;
		case 3:
			return 0.15f;
		case 4:
			return 0.1f;
		case 5:
			return 0.05f;
		}
		return 0f;
	}

	public void SetCurrentScout(int scout)
	{
		currentScout = scout;
	}

	public int CurrentScoutF()
	{
		return currentScout;
	}

	/// <summary>
	/// A cup race: the cars picked at car selection, and the numbers of racers and laps. After a
	/// restart only the cars' ids are left, and CarsHolder finds the cars again.
	/// </summary>
	public void InitialiseChampCars(int racers, int laps)
	{
		if (savedChampCars.Length == 0) {
			savedChampCars = new GameObject[savedCarIds.Length];
			for (int i = 0; i < savedCarIds.Length; i++) {
				savedChampCars [i] = CarsHolder.Instance.FindCarByID (savedCarIds [i]);
			}
		}

		cars = new GameObject[savedChampCars.Length];
		for (int i = 0; i < savedChampCars.Length; i++) {
			cars [i] = savedChampCars [i];
		}

		noOfRacers = racers;
		totalLaps = laps;
	}

	/// <summary>
	/// CarsHolder.AddOneOnOneCars has filled cars; this sets the numbers of racers and laps.
	/// </summary>
	public void InitialiseOneOnOne(int racers, int laps)
	{
		noOfRacers = racers;
		totalLaps = laps;
	}

	/// <summary>
	/// CarsHolder.AddSponsorCars has filled cars; this sets the numbers of racers and laps.
	/// </summary>
	public void InitialiseSponsorRace(int racers, int laps)
	{
		noOfRacers = racers;
		totalLaps = laps;
	}

	public void SetRepeat(bool value)
	{
		repeat = value;
	}

	public bool RepeatF()
	{
		return repeat;
	}

	public void SetShouldUpdate(bool value)
	{
		shouldUpdate = value;
	}

	/// <summary>
	/// A championship not yet set up (a new career, or one ended or restarted: CareerManager's
	/// NotFirstTime is false) needs an update as well, to draw its first race.
	/// </summary>
	public bool ShouldUpdate()
	{
		return shouldUpdate || !CareerManager.m_Instance.NotFirstTime;
	}

	public void SetQuit(bool value)
	{
		quit = value;
	}

	public bool Quit()
	{
		return quit;
	}

	public void SetPlayerID(int id)
	{
		PlayerID = id;
	}

	public int PlayerIDF()
	{
		return PlayerID;
	}

	public void SetPlayerOpponentID(int id)
	{
		playerOpponentID = id;
	}

	public int PlayerOpponentIDF()
	{
		return playerOpponentID;
	}

	/// <summary>
	/// The first car of the line-up is driven by the player, the others by the computer.
	/// </summary>
	public void SetPlayer()
	{
		for (int i = 0; i < cars.Length; i++) {
			cars [i].GetComponent<PlayerHandle> ().SetPlayer (i == 0);
		}
	}

	/// <summary>
	/// The championship car, found by PlayerID in the career's CarsHolder.
	/// </summary>
	public GameObject Player()
	{
		return CarsHolder.Instance.FindCarByID (PlayerID);
	}

	/// <summary>
	/// Marks the car at carIndex (PlayerID is one higher) as the championship car and takes its
	/// upgrade levels from CarsProp: top speed, acceleration, brake, handling, then P1 and P2 damage
	/// and range.
	/// </summary>
	public void SetCarChampCarInUse(int carIndex)
	{
		PlayerID = carIndex + 1;
		champCarInUse = CarLevels (carIndex);
		champWepInUse = WeaponLevels (carIndex);
	}

	public void SetQrCarInUse(int carIndex)
	{
		qrCarInUse = CarLevels (carIndex);
		qrWepInUse = WeaponLevels (carIndex);
	}

	int[] CarLevels(int carIndex)
	{
		CarsProp cp = CarsProp.instance;
		return new int[] { cp.TS (carIndex), cp.AC (carIndex), cp.BK (carIndex), cp.HD (carIndex) };
	}

	int[] WeaponLevels(int carIndex)
	{
		CarsProp cp = CarsProp.instance;
		return new int[] { cp.P1D (carIndex), cp.P2D (carIndex), cp.P1R (carIndex), cp.P2R (carIndex) };
	}

	/// <summary>
	/// Keeps the line-up just picked as the championship's cars, for every cup race and the
	/// standings.
	/// </summary>
	public void SaveChampCars()
	{
		savedChampCars = new GameObject[cars.Length];
		savedCarIds = new int[cars.Length];
		for (int i = 0; i < cars.Length; i++) {
			savedChampCars [i] = cars [i];
			savedCarIds [i] = cars [i].GetComponent<CarData> ().CarID ();
		}
	}

	/// <summary>
	/// After a race: no car stays marked as the player's, and the line-up is emptied.
	/// </summary>
	public void ResetCars()
	{
		for (int i = 0; i < cars.Length; i++) {
			cars [i].GetComponent<PlayerHandle> ().SetPlayer (false);
		}
		cars = new GameObject[0];
	}

	public bool DoubleMoneyF()
	{
		return doubleMoney;
	}

	/// <summary>
	/// After a career race: the double prize gift is used up by a cup or sponsor race, then the
	/// career and the mechanic move on, and the disciplinary committee only when the race drawn next
	/// is one it counts (cup or sponsor), not a one-on-one. A completed championship opens the
	/// financial report again.
	/// </summary>
	public void UpdateState()
	{
		if (CareerManager.m_Instance.m_CR || CareerManager.m_Instance.m_SR) {
			doubleMoney = false;
		}

		CareerManager.m_Instance.UpdateState ();
		if (CareerManager.m_Instance.m_CR || CareerManager.m_Instance.m_SR) {
			DisciplinaryCommittee.m_Instance.UpdateDC ();
		}
		Mechanic.m_Instance.UpdateMechanic ();

		if (CareerManager.m_Instance.currentChampCompleted) {
			financialReport = false;
		}
	}

	/// <summary>
	/// At the start of a race, a held advantage (other than the torque, which CarSpecs adds) is fed
	/// to the player every 30 seconds through the event RaceEventsListener waits for.
	/// </summary>
	public void TriggerAdvantages()
	{
		CancelInvoke ("FeedAdvantage");
		if (RaceAdvantage.instance.HasAdvantage () || RaceAdvantage.instance.HasQuickRaceAdvantage ()) {
			InvokeRepeating ("FeedAdvantage", 30f, 30f);
		}
	}

	void FeedAdvantage()
	{
		if (!gameRunning) {
			CancelInvoke ("FeedAdvantage");
			return;
		}

		switch (RaceAdvantage.instance.AdvantageNumber ()) {
		case 1:
			EventManager.TriggerEvent (GameEvents.FIRE_HIT);
			break;
		case 2:
			EventManager.TriggerEvent (GameEvents.GAIN_POINT);
			break;
		case 3:
			EventManager.TriggerEvent (GameEvents.RACE_POINT);
			break;
		}
	}

	/// <summary>
	/// A quick race takes every car of the line-up over two laps, as the career races do, on a track
	/// drawn from SceneLoader's list. In career the championship's next race is loaded.
	/// </summary>
	public void StartRace()
	{
		if (m_GameState == GameStates.GameState.QuickRace) {
			noOfRacers = cars.Length;
			totalLaps = 2;
			StartCoroutine (SceneLoader.m_Instance.LoadSceneInBackGround (SceneLoader.m_Instance.GenerateOneScene ()));
		} else {
			CareerManager.m_Instance.LoadRace ();
		}
	}

	public string SponsorNameF()
	{
		return sponsorName;
	}

	public string CurrentVehicleName()
	{
		return Player ().name;
	}

	public void SetWarriorUpdated(bool value)
	{
		warriorUpdated = value;
	}

	public bool WarriorUpdatedF()
	{
		return warriorUpdated;
	}

	public void SetConquerorUpdated(bool value)
	{
		conquerorUpdated = value;
	}

	public bool ConquerorUpdatedF()
	{
		return conquerorUpdated;
	}

	public void SetTakingOnPredator(bool value)
	{
		takingOnPredator = value;
	}

	public void SetTakingOnChaos(bool value)
	{
		takingOnChaos = value;
	}

	public void SetNotStartingGame(bool value)
	{
		notStartingGame = value;
	}

	public bool NotStartingGame()
	{
		return notStartingGame;
	}

	public void SetFinancialReportMsg(bool value)
	{
		financialReport = value;
	}

	public bool FinancialReportMsg()
	{
		return financialReport;
	}

	public void SetCompletedCareer(bool value)
	{
		completedCareer = value;
	}

	public bool CompletedCareerF()
	{
		return completedCareer;
	}

	public void SetCanSet(bool value)
	{
		canSet = value;
	}

	public bool CanSetF()
	{
		return canSet;
	}

	public int Req11Fee()
	{
		return req1on1Fee;
	}

	public int NoOfVaultEntries()
	{
		return noOfVaultEnt;
	}

	public void IncNoOfEntries()
	{
		noOfVaultEnt++;
	}

	/// <summary>
	/// After a requested one-on-one: beating Predator or Chaos completes its achievement, and the
	/// next career update pays its prize (Achievements.UpdateState). Win or lose, the challenge is
	/// over.
	/// </summary>
	public void CheckSuperOneOnOne(int pos)
	{
		if (pos == 1) {
			if (takingOnPredator) {
				SaveLoad.Instance.SetAchievements ((int)EAchievements.Predator);
				canUpdateAchievements = true;
			}
			if (takingOnChaos) {
				SaveLoad.Instance.SetAchievements ((int)EAchievements.Chaos);
				canUpdateAchievements = true;
			}
		}

		takingOnPredator = false;
		takingOnChaos = false;
	}
}
