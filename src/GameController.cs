using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
	private static GameController s_GameController;
	public static GameController instance
	{
		get {
			if (!s_GameController) {
				s_GameController = FindObjectOfType (typeof(GameController)) as GameController;
			}
			return s_GameController;
		}
	}

	void Awake ()
	{
		s_GameController = this;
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

	public void SetHasLawyer(bool value)
	{
		throw new System.NotImplementedException();
	}

	public bool HasLawyerF()
	{
		throw new System.NotImplementedException();
	}

	public void SetLawyer(int lawyer)
	{
		throw new System.NotImplementedException();
	}

	public int CurrentLawyerF()
	{
		throw new System.NotImplementedException();
	}

	public bool FreeUpgrade()
	{
		throw new System.NotImplementedException();
	}

	public int FreeUpgradeNoF()
	{
		throw new System.NotImplementedException();
	}

	public void TakeFromFreeUpgradeNo()
	{
		throw new System.NotImplementedException();
	}

	public float ScoutPercentageCut()
	{
		throw new System.NotImplementedException();
	}

	public void SetCurrentScout(int scout)
	{
		throw new System.NotImplementedException();
	}

	public int CurrentScoutF()
	{
		throw new System.NotImplementedException();
	}

	public void InitialiseChampCars(int a, int b)
	{
		throw new System.NotImplementedException();
	}

	public void InitialiseOneOnOne(int a, int b)
	{
		throw new System.NotImplementedException();
	}

	public void InitialiseSponsorRace(int a, int b)
	{
		throw new System.NotImplementedException();
	}

	public void SetRepeat(bool value)
	{
		throw new System.NotImplementedException();
	}

	public bool RepeatF()
	{
		throw new System.NotImplementedException();
	}

	public void SetShouldUpdate(bool value)
	{
		throw new System.NotImplementedException();
	}

	public bool ShouldUpdate()
	{
		throw new System.NotImplementedException();
	}

	public void SetQuit(bool value)
	{
		throw new System.NotImplementedException();
	}

	public bool Quit()
	{
		throw new System.NotImplementedException();
	}

	public void SetPlayerID(int id)
	{
		throw new System.NotImplementedException();
	}

	public int PlayerIDF()
	{
		throw new System.NotImplementedException();
	}

	public void SetPlayerOpponentID(int id)
	{
		throw new System.NotImplementedException();
	}

	public int PlayerOpponentIDF()
	{
		throw new System.NotImplementedException();
	}

	public void SetPlayer()
	{
		throw new System.NotImplementedException();
	}

	public GameObject Player()
	{
		throw new System.NotImplementedException();
	}

	public void SetCarChampCarInUse(int carIndex)
	{
		throw new System.NotImplementedException();
	}

	public void SetQrCarInUse(int carIndex)
	{
		throw new System.NotImplementedException();
	}

	public void SaveChampCars()
	{
		throw new System.NotImplementedException();
	}

	public void ResetCars()
	{
		throw new System.NotImplementedException();
	}

	public bool DoubleMoneyF()
	{
		throw new System.NotImplementedException();
	}

	public void UpdateState()
	{
		throw new System.NotImplementedException();
	}

	public void TriggerAdvantages()
	{
		throw new System.NotImplementedException();
	}

	public void StartRace()
	{
		throw new System.NotImplementedException();
	}

	// The current sponsor's name, set by Sponsors when a contract is signed.
	string sponsorName;

	public void SetSponsorName(string name)
	{
		sponsorName = name;
	}

	public string SponsorNameF()
	{
		return sponsorName;
	}

	public string CurrentVehicleName()
	{
		throw new System.NotImplementedException();
	}

	public void SetWarriorUpdated(bool value)
	{
		throw new System.NotImplementedException();
	}

	public bool WarriorUpdatedF()
	{
		throw new System.NotImplementedException();
	}

	public void SetConquerorUpdated(bool value)
	{
		throw new System.NotImplementedException();
	}

	public bool ConquerorUpdatedF()
	{
		throw new System.NotImplementedException();
	}

	public void SetTakingOnPredator(bool value)
	{
		throw new System.NotImplementedException();
	}

	public void SetTakingOnChaos(bool value)
	{
		throw new System.NotImplementedException();
	}

	public void SetNotStartingGame(bool value)
	{
		throw new System.NotImplementedException();
	}

	public bool NotStartingGame()
	{
		throw new System.NotImplementedException();
	}

	public void SetFinancialReportMsg(bool value)
	{
		throw new System.NotImplementedException();
	}

	public bool FinancialReportMsg()
	{
		throw new System.NotImplementedException();
	}

	public void SetCompletedCareer(bool value)
	{
		throw new System.NotImplementedException();
	}

	public bool CompletedCareerF()
	{
		throw new System.NotImplementedException();
	}

	public void SetCanSet(bool value)
	{
		throw new System.NotImplementedException();
	}

	public bool CanSetF()
	{
		throw new System.NotImplementedException();
	}

	public int Req11Fee()
	{
		throw new System.NotImplementedException();
	}

	public int NoOfVaultEntries()
	{
		throw new System.NotImplementedException();
	}

	public void IncNoOfEntries()
	{
		throw new System.NotImplementedException();
	}

	public void CheckSuperOneOnOne(int pos)
	{
		throw new System.NotImplementedException();
	}
}
