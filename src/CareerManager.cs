/*
 * Keeps career progress in one MonoBehaviour that persists across scene loads and hands each
 * championship step to the current ICareer object, one of six built in Awake. When notFirstTime is
 * false, UpdateState sets up a fresh championship; it then lets the championship pick the next
 * race, which sets the type flags and counters that InitialiseRace and LoadRace read. After a
 * race, GenerateResults pays the player and, for cup races, adds points to overallChampScores.
 * MainStandings ranks those scores, and PlayerPos stores the player's place, which C6 reads once
 * its last race is done. The CMLoadVariables methods restore saved fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MovementEffects;

public class CareerManager : MonoBehaviour {

	private static CareerManager instance;

	public static CareerManager m_Instance
	{
		get
		{
			// Unity's null check is also true for a destroyed object, so a lost instance is
			// searched for again.
			if (!instance)
			{
				instance = FindObjectOfType (typeof(CareerManager)) as CareerManager;
			}
			return instance;
		}
	}

	public int competitionNo;
	/// <summary>
	/// C6 ends its championship when raceNo reaches this count.
	/// </summary>
	public int noOfRaces = 10;
	/// <summary>
	/// Championship points for places 1 to 4, before penalties.
	/// </summary>
	public int firstPos = 10;
	public int secPos = 8;
	public int thirdPos = 6;
	public int fourthPos = 3;
	/// <summary>
	/// champRaceNo and sponsorRaceNo are 1-based once a race is picked, since C6 raises them before
	/// LoadRace indexes the scene arrays with them minus one.
	/// </summary>
	public int champRaceNo;
	public int sponsorRaceNo;
	public int champAndSponsorRaceNo;
	public string m_ChampionshipName;
	public string m_RaceTypeName;
	public float m_Champ1Money;
	public float m_Champ2Money;
	public float m_Champ3Money;
	public float m_Champ4Money;
	public float m_ChampRaceMoney1st;
	public float m_ChampRaceMoney2nd;
	public float m_ChampRaceMoney3rd;
	public float m_ChampRaceMoney4th;
	private float raceChampMoney;
	public float m_OneOnOneMoney;
	private float raceOnOneMoney;
	public float m_SR1Money;
	public float m_SR2Money;
	public float m_SR3Money;
	private float raceSponsorMoney;
	[HideInInspector]
	public ICareer m_CurrentChampionship;

	[HideInInspector]
	public C1 m_C1;
	[HideInInspector]
	public C2 m_C2;
	[HideInInspector]
	public C3 m_C3;
	[HideInInspector]
	public C4 m_C4;
	[HideInInspector]
	public C5 m_C5;
	[HideInInspector]
	public C6 m_C6;

	/// <summary>
	/// False means the next UpdateState starts a new championship; ChampionshipCompleted and
	/// RestartLevel set it back to false.
	/// </summary>
	[SerializeField]
	bool notFirstTime;
	/// <summary>
	/// Five race numbers filled by BreakPointsF; C6 reads indices 0 to 4 to pick sponsor and
	/// one-on-one races.
	/// </summary>
	public int[] breakPoints;
	/// <summary>
	/// Counts races picked so far in this championship; C6 raises it once per picked race.
	/// </summary>
	public int raceNo;
	[SerializeField]
	int[] m_CRScenes;
	[SerializeField]
	int[] m_SRScenes;
	public int m_OneOneOneScene;
	/// <summary>
	/// Per-car arrays of four, where index 0 is the player's car, as PlayerPos treats it.
	/// </summary>
	public int[] champPositions = new int[4];
	public int[] penaltyIncurred = new int[4];
	public int[] overallChampScores = new int[4];
	public bool[] scoreListBool = new bool[4];
	private int finalPosition = 0;
	private int recentRacePos = 0;
	public int m_champ1GoldBars = 0;
	public int championshipXPLevel;

	/// <summary>
	/// Type of the current race. C6 sets exactly one to true when it picks a race, and a completed
	/// championship leaves them as they were.
	/// </summary>
	public bool m_CR = false;
	public bool m_OOO = false;
	public bool m_SR = false;
	public bool notFirst1on1 = false;

	[SerializeField]
	private bool completedC1;
	[SerializeField]
	private bool completedC2;
	[SerializeField]
	private bool completedC3;
	[SerializeField]
	private bool completedC4;
	[SerializeField]
	private bool completedC5;
	[SerializeField]
	private bool completedC6;

	public bool currentChampCompleted;
	public bool beginSentenceCount;
	public int timeSinceSentenceStarted;

	public List<int> scoreList;

	#region Properties
	public bool CompletedC1
	{
		get
		{
			return completedC1;
		}
	}

	public bool CompletedC2
	{
		get
		{
			return completedC2;
		}
	}

	public bool CompletedC3
	{
		get
		{
			return completedC3;
		}
	}

	public bool CompletedC4
	{
		get
		{
			return completedC4;
		}
	}

	public bool CompletedC5
	{
		get
		{
			return completedC5;
		}
	}

	public bool CompletedC6
	{
		get
		{
			return completedC6;
		}
	}

	public bool NotFirstTime
	{
		get
		{
			return notFirstTime;
		}
	}

	public int CompetitionNo
	{
		get
		{
			return competitionNo;
		}
	}

	public int ChampRaceNo
	{
		get
		{
			return champRaceNo;
		}
	}

	public int SponsorRaceNo
	{
		get
		{
			return sponsorRaceNo;
		}
	}

	public int ChampAndSponsorRaceNo
	{
		get
		{
			return champAndSponsorRaceNo;
		}
	}

	public string ChampionshipName
	{
		get
		{
			return m_ChampionshipName;
		}
	}

	public string RaceTypeName
	{
		get
		{
			return m_RaceTypeName;
		}
	}

	public float Champ1Money
	{
		get
		{
			return m_Champ1Money;
		}
	}
	
	public float Champ2Money
	{
		get
		{
			return m_Champ2Money;
		}
	}

	public float Champ3Money
	{
		get
		{
			return m_Champ3Money;
		}
	}

	public float Champ4Money
	{
		get
		{
			return m_Champ4Money;
		}
	}

	public float ChampRaceMoney1st
	{
		get
		{
			return m_ChampRaceMoney1st;
		}
	}

	public float ChampRaceMoney2nd
	{
		get
		{
			return m_ChampRaceMoney2nd;
		}
	}

	public float ChampRaceMoney3rd
	{
		get
		{
			return m_ChampRaceMoney3rd;
		}
	}

	public float ChampRaceMoney4th
	{
		get
		{
			return m_ChampRaceMoney4th;
		}
	}

	public float OneOnOneMoney
	{
		get
		{
			return m_OneOnOneMoney;
		}
	}

	public float SR1Money
	{
		get
		{
			return m_SR1Money;
		}
	}

	public float SR2Money
	{
		get
		{
			return m_SR2Money;
		}
	}

	public float SR3Money
	{
		get
		{
			return m_SR3Money;
		}
	}

	/// <summary>
	/// Returns the array itself, so a caller's changes reach the break points C6 reads.
	/// </summary>
	public int[] BreakPoints
	{
		get
		{
			return breakPoints;
		}
	}

	public int RaceNo
	{
		get
		{
			return raceNo;
		}
	}

	public int[] CRScenes
	{
		get
		{
			return m_CRScenes;
		}
	}

	public int[] SRScenes
	{
		get
		{
			return m_SRScenes;
		}
	}

	public int OneOneOneScene
	{
		get
		{
			return m_OneOneOneScene;
		}
	}

	public int FinalPosition
	{
		get
		{
			return finalPosition;
		}
	}

	public int Champ1GoldBars
	{
		get
		{
			return m_champ1GoldBars;
		}
	}

	public int ChampionshipXPLevel
	{
		get
		{
			return championshipXPLevel;
		}
	}

	public bool CR
	{
		get
		{
			return m_CR;
		}
	}

	public bool OOO
	{
		get
		{
			return m_OOO;
		}
	}

	public bool SR
	{
		get
		{
			return m_SR;
		}
	}

	public bool NotFirst1on1
	{
		get
		{
			return notFirst1on1;
		}
	}

	public bool CurrentChampCompleted
	{
		get
		{
			return currentChampCompleted;
		}
	}

	public bool BeginSentenceCount
	{
		get
		{
			return beginSentenceCount;
		}
	}

	public int TimeSinceSentenceStarted
	{
		get
		{
			return timeSinceSentenceStarted;
		}
	}

	public int[] OverallChampScores
	{
		get
		{
			return overallChampScores;
		}
	}
	#endregion

	void Awake()
	{
		
		if (instance == null) 
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
		else if(instance != this)
		{
			Destroy (gameObject);
		}

		// Each championship object keeps a reference to this manager and writes its settings into
		// it.
		m_C1 = new C1(this);
		m_C2 = new C2(this);
		m_C3 = new C3(this);
		m_C4 = new C4(this);
		m_C5 = new C5(this);
		m_C6 = new C6(this);
	}

	public void CSProps()
	{
		m_CurrentChampionship.SetChampProperties();
	}

	public void UpdateState()
	{
		// Setup order matters: championship properties first, then scenes, break points and a
		// cleared score table. This way the championship finds its break points when it picks the
		// first race just below.
		if(!notFirstTime)
		{
			currentChampCompleted = false;
			PlayerData.Instance.ResetPerChampioshipValues();
			m_CurrentChampionship.SetChampProperties();
			Scenes();
			BreakPointsF();
			ClearResultsTable();
			BettingFraternity.m_Instance.SetOfferTime();
			DisciplinaryCommittee.m_Instance.SetNewCompetition(true);
			PlayerData.Instance.ResetFinancialReport();
			// Set last, so every later call takes the else branch until the championship ends.
			notFirstTime = true;
		}
		else
		{
			BettingFraternity.m_Instance.CheckOfferCompletion();
		}

		// In C6 this picks the next race or, after the last one, calls ChampionshipCompleted,
		// which sets currentChampCompleted and resets the counters.
		m_CurrentChampionship.UpdateState();
		
		//update character sentence count
		if (beginSentenceCount)
		{
			// One-on-one races do not add to the count.
			if (m_CR || m_SR)
			{
				timeSinceSentenceStarted++;
			}
		}
		
		
		//generate fraternity offer for champ race
		if (m_CR && !currentChampCompleted)
		{
			// champRaceNo was just raised by the championship, so an offer time of 2 fires as the
			// second cup race is set up.
			if (champRaceNo == BettingFraternity.m_Instance.firstOfferTime || champRaceNo == BettingFraternity.m_Instance.secOfferTime)
			{
				BettingFraternity.m_Instance.FraternityOffer();
			}
		}

		if (m_CR || m_SR)
		{
			// After the last race the flags still hold that race's type, so this check keeps the
			// completion step from counting an extra race.
			if (!currentChampCompleted)
			{
				champAndSponsorRaceNo++;
			}
		}
		
		if (GameController.instance.canUpdateAchievements)
		{
			Achievements.Instance.UpdateState();
			// The flag is cleared so achievements are checked once each time the GameController
			// sets it.
			GameController.instance.canUpdateAchievements = false;
		}
				
		CareerControl.instance.SetCCSProperties();
		GameController.instance.SetCanSet(true);
	}

	public void InitialiseRace()
	{
		// With no current championship, one is picked from competitionNo, which must be 1 to 6, or
		// the next call throws a NullReferenceException.
		if (m_CurrentChampionship != null)
		{
			m_CurrentChampionship.InitialiseRace();
		}
		else
		{
			SetChampionship();
			m_CurrentChampionship.InitialiseRace();
		}
	}

	public int FinalPositionF()
	{
		return finalPosition;
	}

	public int RecentRacePos()
	{
		return recentRacePos;
	}

	void BreakPointsF ()
	{
		// Five break points, one for each index C6 checks.
		breakPoints = SceneLoader.m_Instance.GenerateBreakPoints (5);
	}

	void Scenes()
	{
		// Five cup scenes and three sponsor scenes, one per race of each type, which LoadRace
		// indexes in order.
		m_CRScenes = new int[5];
		m_CRScenes = SceneLoader.m_Instance.GenerateScenes (5);
		
		m_SRScenes = new int[3];
		m_SRScenes = SceneLoader.m_Instance.GenerateScenes (3);
	}

	public void OneOnOne()
	{
		m_OneOneOneScene = SceneLoader.m_Instance.GenerateOneScene ();
	}

	public void LoadRace()
	{
		if (m_CR)
		{
			// The counter is 1-based here, so the first cup race loads m_CRScenes[0].
			StartCoroutine (SceneLoader.m_Instance.LoadSceneInBackGround (m_CRScenes [(champRaceNo - 1)]));
		}
		else if (m_SR)
		{
			StartCoroutine (SceneLoader.m_Instance.LoadSceneInBackGround (m_SRScenes [(sponsorRaceNo - 1)]));
		}
		else if (m_OOO)
		{
			// One-on-ones pick a new scene each time instead of reading a stored list.
			OneOnOne ();
			StartCoroutine (SceneLoader.m_Instance.LoadSceneInBackGround (m_OneOneOneScene));
		}
	}

	public void ChampionshipCompleted()
	{
		VictoryScreen.m_Instance.EnableVictoryPanel ();
		// Counters go to zero and notFirstTime to false so the next UpdateState runs a fresh
		// setup; scores stay until ClearResultsTable runs in that setup.
		ResetValues ();
		notFirstTime = false;
		Sponsors.m_Instance.SetSponsor (false);
		GameController.instance.hasChampionshipPlayer = false;
		GameController.instance.SetPlayerID(0);
		GameController.instance.competitionInProgress = false;
		Sponsors.m_Instance.SetDealMade(false);
		Achievements.Instance.UpdateCompAchievements();
		// The next competition's properties, its number among them, so the car chosen next is
		// checked against its grade.
		CSProps ();
	}

	void ResetValues()
	{
		raceNo = 0;
		champRaceNo = 0;
		sponsorRaceNo = 0;
		champAndSponsorRaceNo = 0;
	}

	void ClearResultsTable()
	{
		// Fresh arrays of four, one slot per car, for the new championship.
		overallChampScores = new int[4];
		penaltyIncurred = new int[4];
		champPositions = new int[4];
		scoreListBool = new bool[4];
	}

	public void SetState (ICareer championship)
	{
		m_CurrentChampionship = championship;
	}

	public void SetCompetitionNumber (int no)
	{
		competitionNo = no;
	}

	public void ExitState ()
	{
		GameController.instance.UpdateState ();
	}

	public void RestartLevel(int value)
	{
		// The competition's properties, its number among them, so the car chosen next is checked
		// against its grade.
		CSProps ();
		// Unlike ChampionshipCompleted, this shows no victory panel and updates no achievements.
		ResetValues ();
		notFirstTime = false;
		Sponsors.m_Instance.SetSponsor (false);
		GameController.instance.hasChampionshipPlayer = false;
		GameController.instance.SetPlayerID(0);
		GameController.instance.competitionInProgress = false;
		Sponsors.m_Instance.SetDealMade(false);
		if (value == 1)
		{
			CareerControl.instance.ToSponsors();
		}
		else
		{
			CareerControl.instance.ToSponsors(true);
		}
	}

	public void GenerateResults(int pos)
	{
		// The flags set by the championship choose how results are paid; with neither the cup nor
		// the sponsor flag set, the race is paid as a one-on-one.
		if (m_CR)
		{
			Timing.RunCoroutine (ChampRaceResults (pos));
		}
		else if (m_SR)
		{
			// playerShare is the share the player keeps. With a cut of 0.15 and a prize of 875, 875 *
			// 0.85 = 743.75, which rounds to 744.
			float playerShare = 1.0f - GameController.instance.ScoutPercentageCut();
			float totalMoney = 0.0f;
			// Only places 1 to 3 carry a sponsor prize, and only a win counts as an extra win for
			// the championship.
			switch (pos)
			{
			case 1:
				totalMoney = m_SR1Money;
				raceSponsorMoney = Mathf.Round(m_SR1Money * playerShare);
				PlayerData.Instance.m_ExtraWinsPerChampionship++;
				break;

			case 2:
				totalMoney = m_SR2Money;
				raceSponsorMoney = Mathf.Round(m_SR2Money * playerShare);
				break;

			case 3:
				totalMoney = m_SR3Money;
				raceSponsorMoney = Mathf.Round(m_SR3Money * playerShare);
				break;
			}

			// Double money doubles both the full prize and the player's share, so 744 becomes
			// 1488.
			if (GameController.instance.DoubleMoneyF())
			{
				totalMoney = totalMoney * 2;
				raceSponsorMoney = raceSponsorMoney * 2;
				PlayerData.Instance.AddToNetWorth(raceSponsorMoney);
			}
			else
			{
				PlayerData.Instance.AddToNetWorth(raceSponsorMoney);
			}
			
			// Finances get both the full prize and the player's share after the scout cut.
			PlayerData.Instance.CalculateMoneyEarnedFinances(totalMoney, raceSponsorMoney);
			Timing.RunCoroutine (RaceUI.Instance.DisplayResults (raceSponsorMoney, pos));
		}
		else
		{
			Timing.RunCoroutine (OneOnOneResults (pos));
		}
	}

	IEnumerator<float> ChampRaceResults(int pos)
	{
		float totalMoney = 0.0f;
		float playerShare = 1.0f - GameController.instance.ScoutPercentageCut();
		// Kept for RecentRacePos, which returns the latest cup race place.
		recentRacePos = pos;

		if (pos == 1)
		{
			RaceUI.Instance.raceCompleteText.text = "Finished 1st";
			PlayerData.Instance.m_WinsPerChampionship++;
		}
		else if (pos == 2)
		{
			RaceUI.Instance.raceCompleteText.text = "Finished 2nd";
		}
		else if (pos == 3)
		{
			RaceUI.Instance.raceCompleteText.text = "Finished 3rd";
		}
		else if (pos == 4)
		{
			RaceUI.Instance.raceCompleteText.text = "Finished 4th";
			PlayerData.Instance.m_LossesPerChampionship++;
		}

		RaceUI.Instance.raceCompletePanel.SetActive (true);
		// The place banner shows for two seconds before the results table replaces it.
		yield return Timing.WaitForSeconds(2.0f);

		// champPositions[i] is the finish place of car i. A car scores the place's points minus
		// its penalty, never below 0. For example, 2nd with a penalty of 3 gets 8 - 3 = 5, and 4th
		// with a penalty of 5 gets 0. Car 0, the player's, comes last, so the race money is its place's.
		for (int i = champPositions.Length - 1; i >= 0; i--)
		{
			if (champPositions[i] == 1)
			{
				int pointsEarned = firstPos - penaltyIncurred[i];
				RaceUI.Instance.pos1Name.text = GameController.instance.savedChampCars[i].name;
				RaceUI.Instance.pos1Penalty.text = penaltyIncurred[i].ToString();
				if (pointsEarned < 0)
				{
					pointsEarned = 0;
				}

				RaceUI.Instance.pos1points.text = pointsEarned.ToString();
				// Points build up in overallChampScores across the championship and are only
				// cleared by ClearResultsTable.
				overallChampScores[i] = overallChampScores[i] + pointsEarned;
				totalMoney = m_ChampRaceMoney1st;
				raceChampMoney = Mathf.Round (m_ChampRaceMoney1st * playerShare);
			}
			else if (champPositions[i] == 2)
			{
				int pointsEarned = secPos - penaltyIncurred[i];
				RaceUI.Instance.pos2Name.text = GameController.instance.savedChampCars[i].name;
				RaceUI.Instance.pos2Penalty.text = penaltyIncurred[i].ToString();
				if (pointsEarned < 0)
				{
					pointsEarned = 0;
				}

				RaceUI.Instance.pos2points.text = pointsEarned.ToString();
				overallChampScores[i] = overallChampScores[i] + pointsEarned;
				totalMoney = m_ChampRaceMoney2nd;
				raceChampMoney = Mathf.Round (m_ChampRaceMoney2nd * playerShare);
			}
			else if (champPositions[i] == 3)
			{
				int pointsEarned = thirdPos - penaltyIncurred[i];
				RaceUI.Instance.pos3Name.text = GameController.instance.savedChampCars[i].name;
				RaceUI.Instance.pos3Penalty.text = penaltyIncurred[i].ToString();
				if (pointsEarned < 0)
				{
					pointsEarned = 0;
				}

				RaceUI.Instance.pos3points.text = pointsEarned.ToString();
				overallChampScores[i] = overallChampScores[i] + pointsEarned;
				totalMoney = m_ChampRaceMoney3rd;
				raceChampMoney = Mathf.Round (m_ChampRaceMoney3rd * playerShare);
			}
			else if (champPositions[i] == 4)
			{
				int pointsEarned = fourthPos - penaltyIncurred[i];
				RaceUI.Instance.pos4Name.text = GameController.instance.savedChampCars[i].name;
				RaceUI.Instance.pos4Penalty.text = penaltyIncurred[i].ToString();
				if (pointsEarned < 0)
				{
					pointsEarned = 0;
				}

				RaceUI.Instance.pos4points.text = pointsEarned.ToString();
				overallChampScores[i] = overallChampScores[i] + pointsEarned;
				totalMoney = m_ChampRaceMoney4th;
				raceChampMoney = Mathf.Round (m_ChampRaceMoney4th * playerShare);
			}
		}
		
		if (GameController.instance.DoubleMoneyF())
		{
			totalMoney = totalMoney * 2;
			raceChampMoney = raceChampMoney * 2;
			PlayerData.Instance.AddToNetWorth(raceChampMoney);
		}
		else
		{
			PlayerData.Instance.AddToNetWorth(raceChampMoney);
		}

		RaceUI.Instance.headerText.text = "Race";
		RaceUI.Instance.penaltyHeaderText.text = "Penalty";
		// The bonus shown is the player's share, already doubled if double money applies.
		RaceUI.Instance.raceBonusText.text = raceChampMoney.ToString();
		RaceUI.Instance.raceCompletePanel.SetActive (false);
		RaceUI.Instance.careerResultsPanel.SetActive (true);
		PlayerData.Instance.CalculateMoneyEarnedFinances(totalMoney, raceChampMoney);
	}

	public void MainStandingsF ()
	{
		Timing.RunCoroutine (MainStandings ());
	}

	IEnumerator<float> OneOnOneResults(int pos)
	{
		float totalRaceMoney = 0.0f;
		float playerShare = 1.0f - GameController.instance.ScoutPercentageCut();

		// A win pays the entry money less the scout cut: 4000 with a cut of 0.1 gives 3600. A loss
		// pays nothing, and unlike the other race types no double money applies.
		if (pos == 1)
		{
			RaceUI.Instance.raceCompleteText.text = "Won";
			totalRaceMoney = m_OneOnOneMoney;
			raceOnOneMoney = Mathf.Round (m_OneOnOneMoney * playerShare);
		}
		else if (pos == 2)
		{
			RaceUI.Instance.raceCompleteText.text = "Lost";
			totalRaceMoney = 0.0f;
			raceOnOneMoney = 0.0f;
		}

		RaceUI.Instance.raceCompletePanel.SetActive (true);
		yield return Timing.WaitForSeconds(2.0f);
		
		RaceUI.Instance.qRPanelText.text = raceOnOneMoney.ToString ();
		RaceUI.Instance.quickRaceInfoPanel.SetActive (true);
		PlayerData.Instance.AddToNetWorth(raceOnOneMoney);
		PlayerData.Instance.CalculateMoneyEarnedFinances(totalRaceMoney, raceOnOneMoney);
		
	}

	public IEnumerator<float> ReqOneOnOneResults(int pos)
	{
		int goldBarsWon;
		
		if (pos == 1)
		{
			RaceUI.Instance.raceCompleteText.text = "Won";
			// A win pays gold bars set by the GameController instead of money, and the info panel
			// text is left empty.
			goldBarsWon = GameController.instance.Req11Fee();
		}
		else
		{
			RaceUI.Instance.raceCompleteText.text = "Lost";
			goldBarsWon = 0;
		}
		
		RaceUI.Instance.raceCompletePanel.SetActive (true);
		yield return Timing.WaitForSeconds(2.0f);
		
		RaceUI.Instance.qRPanelText.text = string.Empty;
		RaceUI.Instance.quickRaceInfoPanel.SetActive (true);
		PlayerData.Instance.AddToGoldBar(goldBarsWon);
		GameController.instance.CheckSuperOneOnOne(pos);
	}

	IEnumerator<float> MainStandings ()
	{
		//This function sorts out the positions of the table
		scoreList.Clear ();
		
		//populate list
		for (int i = 0; i < overallChampScores.Length; i++)
		{
			scoreList.Add (overallChampScores[i]);
			scoreListBool[i] = false;
		}
		
		// Sorted ascending, so scoreList[0] is the lowest score and fills the 4th row, while
		// scoreList[3] fills the 1st row.
		scoreList.Sort ();
		
		yield return Timing.WaitForSeconds(1.0f);
		
		// rowFilled marks rows already written, so cars tied on points fill the next rows down.
		bool[] rowFilled = new bool[4];
		// For scores 12, 20, 12, 30 the sorted list is 12, 12, 20, 30. Car 0 takes row 4 and car 1
		// takes row 2. Car 2 finds row 4 filled and takes row 3, and car 3 takes row 1.
		for (int i = 0; i < overallChampScores.Length; i++)
		{
			if (overallChampScores[i] == scoreList[0] && scoreListBool[i] == false && !rowFilled[0])
			{
				rowFilled[0] = true;
				RaceUI.Instance.pos4Name.text = GameController.instance.savedChampCars[i].name;
				RaceUI.Instance.pos4Penalty.text = string.Empty;
				RaceUI.Instance.pos4points.text = overallChampScores[i].ToString();
				scoreListBool[i] = true;
			}
			else if (overallChampScores[i] == scoreList[1] && scoreListBool[i] == false && !rowFilled[1])
			{
				rowFilled[1] = true;
				RaceUI.Instance.pos3Name.text = GameController.instance.savedChampCars[i].name;
				RaceUI.Instance.pos3Penalty.text = string.Empty;
				RaceUI.Instance.pos3points.text = overallChampScores[i].ToString();
				scoreListBool[i] = true;
			}
			else if (overallChampScores[i] == scoreList[2] && scoreListBool[i] == false && !rowFilled[2])
			{
				rowFilled[2] = true;
				RaceUI.Instance.pos2Name.text = GameController.instance.savedChampCars[i].name;
				RaceUI.Instance.pos2Penalty.text = string.Empty;
				RaceUI.Instance.pos2points.text = overallChampScores[i].ToString();
				scoreListBool[i] = true;
			}
			else if (overallChampScores[i] == scoreList[3] && scoreListBool[i] == false && !rowFilled[3])
			{
				rowFilled[3] = true;
				RaceUI.Instance.pos1Name.text = GameController.instance.savedChampCars[i].name;
				RaceUI.Instance.pos1Penalty.text = string.Empty;
				RaceUI.Instance.pos1points.text = overallChampScores[i].ToString();
				scoreListBool[i] = true;
			}
		}
		RaceUI.Instance.headerText.text = "Standings";
		RaceUI.Instance.penaltyHeaderText.text = string.Empty;
		RaceUI.Instance.careerResultsPanel.SetActive (true);
		RaceUI.Instance.DisablePointsColumn();
		RaceUI.Instance.nextOneButton.SetActive(false);
		RaceUI.Instance.nextButton.SetActive(true);
		// PlayerPos must run after the sort above, since it compares the player's score with
		// scoreList.
		PlayerPos();
	}

	void PlayerPos()
	{
		// Car 0's score is matched from the lowest entry up, so a tie gives the worse place. With
		// scores 10, 20, 30, 30 and the player on 30, the match at scoreList[2] gives 2nd, and C6
		// then does not mark itself completed.
		if (overallChampScores[0] == scoreList[0])
		{
			finalPosition = 4;
		}
		else if (overallChampScores[0] == scoreList[1])
		{
			finalPosition = 3;
		}
		else if (overallChampScores[0] == scoreList[2])
		{
			finalPosition = 2;
		}
		else
		{
			finalPosition = 1;
		}
	}

	public void EnablePredatorBtn()
	{
		CareerControl.instance.ShowPredatorPanel();
	}

	public void DisablePredatorBtn()
	{
		CareerControl.instance.HidePredatorPanel();
	}

	public void EnableChaosButton()
	{
		CareerControl.instance.ShowChaosPanel();
	}

	public void DisableChaosBtn()
	{
		CareerControl.instance.HideChaosPanel();
	}

	void SetChampionship()
	{
		// Values outside 1 to 6 leave the current championship as it was.
		switch (competitionNo)
		{
		case 1:
			m_CurrentChampionship = m_C1;
			break;
			
		case 2:
			m_CurrentChampionship = m_C2;
			break;
			
		case 3:
			m_CurrentChampionship = m_C3;
			break;
			
		case 4:
			m_CurrentChampionship = m_C4;
			break;
			
		case 5:
			m_CurrentChampionship = m_C5;
			break;
			
		case 6:
			m_CurrentChampionship = m_C6;
			break;
			
		default:
			break;
		}
	}

	#region Set competitions Completed

	public void SetCompC1(bool value)
	{
		completedC1 = value;
	}

	public void SetCompC2(bool value)
	{
		completedC2 = value;
	}

	public void SetCompC3(bool value)
	{
		completedC3 = value;
	}

	public void SetCompC4(bool value)
	{
		completedC4 = value;
	}

	public void SetCompC5(bool value)
	{
		completedC5 = value;
	}

	public void SetCompC6(bool value)
	{
		completedC6 = value;
	}

	#endregion

	public void CMLoadVariablesOne(bool cRF, bool oOOF, bool sRF, bool notFirst1on1F, bool currentChampCompF,
	                               bool beginSentenceCountF, bool notFirstTimeF, int timeSinceSenenceStartedF)
	{
		m_CR = cRF;
		m_OOO = oOOF;
		m_SR = sRF;
		notFirst1on1 = notFirst1on1F;
		currentChampCompleted = currentChampCompF;
		beginSentenceCount = beginSentenceCountF;
		notFirstTime = notFirstTimeF;
		timeSinceSentenceStarted = timeSinceSenenceStartedF;
	}

	public void CMLoadVariablesTwo(bool compC1, bool compC2, bool compC3, bool compC4, bool compC5, bool compC6,
	                               int[] overallChampScoresF, int champXPLevelF)
	{
		completedC1 = compC1;
		completedC2 = compC2;
		completedC3 = compC3;
		completedC4 = compC4;
		completedC5 = compC5;
		completedC6 = compC6;
		// The array is stored as passed, not copied, so later score updates also change the
		// caller's array.
		overallChampScores = overallChampScoresF;
		championshipXPLevel = champXPLevelF;
	}

	public void CMLoadVariablesThree(int competitionNoF, int champRaceNoF, int sponsorRaceNoF, int champAndSponRNoF, int OOOSceneF,
	                                 int finalPositionF, int raceNoF, int[] cRScenesF)
	{
		competitionNo = competitionNoF;
		champRaceNo = champRaceNoF;
		sponsorRaceNo = sponsorRaceNoF;
		champAndSponsorRaceNo = champAndSponRNoF;
		m_OneOneOneScene = OOOSceneF;
		finalPosition = finalPositionF;
		raceNo = raceNoF;
		m_CRScenes = cRScenesF;
	}

	public void CMLoadVariablesFour(float champ1MonF, float champ2MonF, float champ3MonF, float champ4MonF, float champRaceMon1F,
	                                float champRaceMon2F, float champRaceMon3F, int champ1GBarsF, int[] sRScenesF)
	{
		// The 4th-place race money is restored by CMLoadVariablesFive, not here.
		m_Champ1Money = champ1MonF;
		m_Champ2Money = champ2MonF;
		m_Champ3Money = champ3MonF;
		m_Champ4Money = champ4MonF;
		m_ChampRaceMoney1st = champRaceMon1F;
		m_ChampRaceMoney2nd = champRaceMon2F;
		m_ChampRaceMoney3rd = champRaceMon3F;
		m_champ1GoldBars = champ1GBarsF;
		m_SRScenes = sRScenesF;
	}

	public void CMLoadVariablesFive(string championshipNameF, string raceTypeF, float oneOnOneMonF, float sR1MonF, float sR2MonF,
	                                float sR3MonF, float champRaceMon4F, int[] breakPointsF)
	{
		m_ChampionshipName = championshipNameF;
		m_RaceTypeName = raceTypeF;
		m_OneOnOneMoney = oneOnOneMonF;
		m_SR1Money = sR1MonF;
		m_SR2Money = sR2MonF;
		m_SR3Money = sR3MonF;
		m_ChampRaceMoney4th = champRaceMon4F;
		breakPoints = breakPointsF;
		// SetChampionship reads competitionNo, so CMLoadVariablesThree must restore it before this
		// call for the right championship to be picked.
		SetChampionship();
	}
}
