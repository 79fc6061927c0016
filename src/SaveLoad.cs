/*
 * Save copies state out of the GameController, PlayerData, CareerManager, DisciplinaryCommittee,
 * Bank and BettingFraternity singletons into one SaveLoadData and serializes it. Load runs the
 * same path in reverse: it reads the object back and writes each value into those singletons,
 * through setters or batched loader methods where the target needs them. The purchase and
 * achievement flags belong to SaveLoad itself. Their setters change memory only, so a flag reaches
 * disk only when Save runs afterwards. A new saved value needs three matching changes: a
 * SaveLoadData member, a line in Save and a line in Load.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Saves the player's progress into a SaveLoadData, written with XmlSerializer to SL.dat under
/// persistentDataPath as CarsProp writes CP.dat, but as plain XML. It also keeps the cars and
/// weapons bought and the achievements completed. The save is read back when the game starts.
/// Kept across scenes.
/// </summary>
public class SaveLoad : MonoBehaviour
{
	/// <summary>
	/// Shared by Instance and Awake. Awake sets it to the first instance, and Instance searches the
	/// scene only while it is null or destroyed.
	/// </summary>
	private static SaveLoad m_SaveLoad;
	/// <summary>
	/// Unity's overloaded ! operator also treats a destroyed SaveLoad as missing, so after a
	/// teardown the getter looks the object up again with FindObjectOfType.
	/// </summary>
	public static SaveLoad Instance
	{
		get {
			if (!m_SaveLoad) {
				m_SaveLoad = FindObjectOfType (typeof(SaveLoad)) as SaveLoad;
			}
			return m_SaveLoad;
		}
	}

	/// <summary>
	/// The last state read or written. Save refreshes it from the objects that exist, so the state of
	/// one that is missing in this scene is kept as it was.
	/// </summary>
	SaveLoadData data = new SaveLoadData ();

	// One slot per car, in CarsProp's order (index = CarID - 1).
	bool[] bVs = new bool[16];
	/// <summary>
	/// Primary weapons bought, one per car, read and set by HasPurchasedPrimWep and
	/// PurchasedPrimWep.
	/// </summary>
	bool[] bPWs = new bool[16];
	/// <summary>
	/// Secondary weapons bought, one per car, read and set by HasPurchasedSecWep and
	/// PurchasedSecWep.
	/// </summary>
	bool[] bSWs = new bool[16];
	// 0 to 5 the championships, 6 Predator and 7 Chaos (EAchievements).
	bool[] achievementsCompleted = new bool[8];

	/// <summary>
	/// Built on every access, so Save and Load always agree on the path, for example
	/// persistentDataPath followed by "/SL.dat".
	/// </summary>
	string FilePath
	{
		get { return Application.persistentDataPath + "/SL.dat"; }
	}

	/// <summary>
	/// The save is read while the first SaveLoad wakes, before any Save can overwrite it. The
	/// objects it fills must already be awake.
	/// </summary>
	void Awake ()
	{
		// The first one survives scene loads. Any later copy destroys its GameObject.
		if (m_SaveLoad == null) {
			DontDestroyOnLoad (gameObject);
			m_SaveLoad = this;
			// Only the first instance loads. A later copy would otherwise read the file again and
			// overwrite the state this one already holds.
			Load ();
		} else if (m_SaveLoad != this) {
			// The copy is destroyed before it can load or save, so only one SaveLoad ever writes
			// the file.
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Nothing reaches disk until Serialize at the end. If a singleton throws part way through, the
	/// file on disk is left untouched.
	/// </summary>
	public void Save()
	{
		GameController gc = GameController.instance;
		data.SavedCarIds = gc.savedCarIds;
		data.AlreadyHasCareer = gc.alreadyHasCareer;
		data.Req1on1Fee = gc.req1on1Fee;
		data.PlayerID = gc.PlayerID;
		// Values read here through accessor methods (the F-suffixed calls) are written back in
		// Load through the matching Set methods. Each pair must stay in step.
		data.PlayerOpponentID = gc.PlayerOpponentIDF ();
		data.IsReqOOO = gc.isReqOOO;
		data.IsPosCheckNeeded = gc.isPosCheckNeeded;
		data.DoubleMoney = gc.doubleMoney;
		data.CompetitionInProgress = gc.competitionInProgress;
		data.HasChampionshipPlayer = gc.hasChampionshipPlayer;
		data.CanSet = gc.CanSetF ();
		data.CurrentScout = gc.CurrentScoutF ();
		data.SponsorName = gc.sponsorName;
		data.HasLawyer = gc.HasLawyerF ();
		data.CurrentLawyer = gc.CurrentLawyerF ();
		data.WarriorUpdated = gc.WarriorUpdatedF ();
		data.ConquerorUpdated = gc.ConquerorUpdatedF ();
		data.FinancialReport = gc.FinancialReportMsg ();
		data.Repeat = gc.RepeatF ();
		data.FreeUpgradeNo = gc.freeUpgradeNo;
		data.CompletedCareer = gc.CompletedCareerF ();
		data.NoOfVaultEnt = gc.noOfVaultEnt;
		data.Rated = gc.rated;
		data.ChampCarInUse = gc.champCarInUse;
		data.ChampWepInUse = gc.champWepInUse;

		PlayerData pd = PlayerData.Instance;
		data.Networth = pd.m_NetWorth;
		data.GoldBarsWorth = pd.m_GoldBarsWorth;
		data.Experience = pd.m_Experience;
		data.PlaceEmbargo = pd.placeEmbargo;
		data.WinsPerChampionship = pd.m_WinsPerChampionship;
		data.LossesPerChampionship = pd.m_LossesPerChampionship;
		data.ExtraWinsPerChampionship = pd.m_ExtraWinsPerChampionship;
		data.GrossIncomeEarned = pd.grossIncomeEarned;
		data.NetIncomeEarned = pd.netIncomeEarned;
		data.TotalScoutsFeeDeducted = pd.totalScoutsFeeDeducted;
		data.TotalOriginalAmountOfUpgrades = pd.totalOriginalAmountOfUpgrades;
		data.TotalPaidAmountForUpgrades = pd.totalPaidAmountForUpgrades;
		data.SaveOfUpgrades = pd.saveOfUpgrades;

		CareerManager cm = CareerManager.m_Instance;
		data.CR = cm.CR;
		data.OOO = cm.OOO;
		data.SR = cm.SR;
		data.NotFirst1on1 = cm.NotFirst1on1;
		data.CurrentChampCompleted = cm.CurrentChampCompleted;
		data.BeginSentenceCount = cm.BeginSentenceCount;
		data.TimeSinceSentenceStarted = cm.TimeSinceSentenceStarted;
		data.CompletedC1 = cm.CompletedC1;
		data.CompletedC2 = cm.CompletedC2;
		data.CompletedC3 = cm.CompletedC3;
		data.CompletedC4 = cm.CompletedC4;
		data.CompletedC5 = cm.CompletedC5;
		data.CompletedC6 = cm.CompletedC6;
		data.OverallChampScores = cm.OverallChampScores;
		data.ChampionshipXPLevel = cm.ChampionshipXPLevel;
		data.CompetitionNo = cm.CompetitionNo;
		data.ChampRaceNo = cm.ChampRaceNo;
		data.SponsorRaceNo = cm.SponsorRaceNo;
		data.ChampAndSponsorRaceNo = cm.ChampAndSponsorRaceNo;
		data.OneOneOneScene = cm.OneOneOneScene;
		data.FinalPosition = cm.FinalPosition;
		data.RaceNo = cm.RaceNo;
		data.CRScenes = cm.CRScenes;
		data.Champ1Money = cm.Champ1Money;
		data.Champ2Money = cm.Champ2Money;
		data.Champ3Money = cm.Champ3Money;
		data.Champ4Money = cm.Champ4Money;
		data.ChampRaceMoney1st = cm.ChampRaceMoney1st;
		data.ChampRaceMoney2nd = cm.ChampRaceMoney2nd;
		data.ChampRaceMoney3rd = cm.ChampRaceMoney3rd;
		data.ChampRaceMoney4th = cm.ChampRaceMoney4th;
		data.Champ1GoldBars = cm.Champ1GoldBars;
		data.SRScenes = cm.SRScenes;
		data.ChampionshipName = cm.ChampionshipName;
		data.RaceTypeName = cm.RaceTypeName;
		data.OneOnOneMoney = cm.OneOnOneMoney;
		data.SR1Money = cm.SR1Money;
		data.SR2Money = cm.SR2Money;
		data.SR3Money = cm.SR3Money;
		data.BreakPoints = cm.BreakPoints;

		DisciplinaryCommittee dc = DisciplinaryCommittee.m_Instance;
		data.Charged = dc.Charged;
		data.SentenceStarted = dc.SentenceStarted;
		data.SanctionResource = dc.SanctionResource;
		data.NewCompetition = dc.NewCompetition;
		data.InvestigationsOver = dc.InvestigationsOver;
		data.InvestigationsStarted = dc.InvestigationsStarted;
		data.Fined = dc.Fined;
		data.DcPlacedEmbargo = dc.DcPlacedEmbargo;
		data.PaidFine = dc.PaidFine;
		data.InvPass = dc.InvPass;
		data.UnderPunishment = dc.UnderPunishment;
		data.InformedInvestigations = dc.InformedInvestigations;
		data.InformedCharge = dc.InformedCharge;
		data.TimeForInvestigation = dc.TimeForInvestigation;
		data.M_Punishment = dc.M_Punishment;
		data.Scale = dc.Scale;
		data.HealthPercentage = dc.HealthPercentage;
		data.Fine = dc.Fine;
		data.TimeLimit = dc.TimeLimit;
		data.MinimumTimeLimit = dc.MinimumTimeLimit;

		Bank bank = Bank.m_Instance;
		data.BKName = bank.m_BankName;
		data.InterestRate = bank.interestRate;
		data.DebtLimit = bank.debtLimit;
		data.AmountToBePaid = bank.amountToBePaid;
		data.LoanTimeLimit = bank.loanTimeLimit;
		data.Count = bank.count;
		data.HasTakenLoan = bank.hasTakenLoan;
		data.BankEmbargo = bank.bankEmbargo;
		data.BankToGiveLoan = bank.bankToGiveLoan;
		data.NotFirstTime = bank.notFirstTime;

		BettingFraternity bf = BettingFraternity.m_Instance;
		data.Reward = bf.m_Reward;
		data.MainObj = bf.mainObj;
		data.TotalAmountOfMoneyGiven = bf.totalAmountOfMoneyGiven;
		data.OverallPenalty = bf.overallPenalty;
		data.NoOfOffers = bf.noOfOffers;
		data.AcceptedOffer = bf.acceptedOffer;
		data.FirstOfferTime = bf.firstOfferTime;
		data.SecOfferTime = bf.secOfferTime;

		// These are the same array objects, not copies. Any PurchasedCar or SetAchievements call
		// made after this point is already visible in data before the next Save.
		data.BVS = bVs;
		data.BPWS = bPWs;
		data.BSWS = bSWs;
		data.AchievementsCompleted = achievementsCompleted;

		// XmlSerializer writes the public fields and properties of SaveLoadData. A member it
		// cannot serialize makes this constructor or Serialize throw.
		XmlSerializer serializer = new XmlSerializer (typeof(SaveLoadData));
		// FileMode.Create replaces the whole previous save.
		using (FileStream fileStream = new FileStream (FilePath, FileMode.Create)) {
			serializer.Serialize (fileStream, data);
		}
	}

	/// <summary>
	/// With no save file, every object keeps its inspector values.
	/// </summary>
	void Load()
	{
		// With no file the flag arrays keep their declared lengths, 16 per car list and 8
		// achievements, all false.
		if (!File.Exists (FilePath)) {
			return;
		}

		XmlSerializer serializer = new XmlSerializer (typeof(SaveLoadData));
		using (FileStream fileStream = new FileStream (FilePath, FileMode.Open)) {
			// data becomes the object read from the file. The next Save fills that same object
			// again rather than a fresh one.
			data = serializer.Deserialize (fileStream) as SaveLoadData;
		}

		GameController gc = GameController.instance;
		gc.savedCarIds = data.SavedCarIds;
		gc.alreadyHasCareer = data.AlreadyHasCareer;
		gc.req1on1Fee = data.Req1on1Fee;
		gc.SetPlayerID (data.PlayerID);
		gc.SetPlayerOpponentID (data.PlayerOpponentID);
		gc.isReqOOO = data.IsReqOOO;
		gc.isPosCheckNeeded = data.IsPosCheckNeeded;
		gc.doubleMoney = data.DoubleMoney;
		gc.competitionInProgress = data.CompetitionInProgress;
		gc.hasChampionshipPlayer = data.HasChampionshipPlayer;
		gc.SetCanSet (data.CanSet);
		gc.SetCurrentScout (data.CurrentScout);
		gc.sponsorName = data.SponsorName;
		gc.SetHasLawyer (data.HasLawyer);
		gc.SetLawyer (data.CurrentLawyer);
		gc.SetWarriorUpdated (data.WarriorUpdated);
		gc.SetConquerorUpdated (data.ConquerorUpdated);
		gc.SetFinancialReportMsg (data.FinancialReport);
		gc.SetRepeat (data.Repeat);
		gc.freeUpgradeNo = data.FreeUpgradeNo;
		gc.SetCompletedCareer (data.CompletedCareer);
		gc.noOfVaultEnt = data.NoOfVaultEnt;
		gc.rated = data.Rated;
		gc.champCarInUse = data.ChampCarInUse;
		gc.champWepInUse = data.ChampWepInUse;

		PlayerData pd = PlayerData.Instance;
		pd.m_NetWorth = data.Networth;
		pd.m_GoldBarsWorth = data.GoldBarsWorth;
		pd.m_Experience = data.Experience;
		pd.placeEmbargo = data.PlaceEmbargo;
		pd.m_WinsPerChampionship = data.WinsPerChampionship;
		pd.m_LossesPerChampionship = data.LossesPerChampionship;
		pd.m_ExtraWinsPerChampionship = data.ExtraWinsPerChampionship;
		pd.grossIncomeEarned = data.GrossIncomeEarned;
		pd.netIncomeEarned = data.NetIncomeEarned;
		pd.totalScoutsFeeDeducted = data.TotalScoutsFeeDeducted;
		pd.totalOriginalAmountOfUpgrades = data.TotalOriginalAmountOfUpgrades;
		pd.totalPaidAmountForUpgrades = data.TotalPaidAmountForUpgrades;
		pd.saveOfUpgrades = data.SaveOfUpgrades;

		CareerManager cm = CareerManager.m_Instance;
		// SaveLoadData's notFirstTime is the bank's. The manager's is true exactly while a
		// championship has begun, that is while raceNo is above 0.
		cm.CMLoadVariablesOne (data.CR, data.OOO, data.SR, data.NotFirst1on1, data.CurrentChampCompleted,
		                       data.BeginSentenceCount, data.RaceNo > 0, data.TimeSinceSentenceStarted);
		// The argument order here does not follow Save. Four takes Champ1Money through
		// ChampRaceMoney3rd, then Champ1GoldBars and SRScenes, while ChampRaceMoney4th goes to
		// Five. Check each position against the loader's parameters when editing.
		cm.CMLoadVariablesTwo (data.CompletedC1, data.CompletedC2, data.CompletedC3, data.CompletedC4, data.CompletedC5,
		                       data.CompletedC6, data.OverallChampScores, data.ChampionshipXPLevel);
		cm.CMLoadVariablesThree (data.CompetitionNo, data.ChampRaceNo, data.SponsorRaceNo, data.ChampAndSponsorRaceNo,
		                         data.OneOneOneScene, data.FinalPosition, data.RaceNo, data.CRScenes);
		cm.CMLoadVariablesFour (data.Champ1Money, data.Champ2Money, data.Champ3Money, data.Champ4Money, data.ChampRaceMoney1st,
		                        data.ChampRaceMoney2nd, data.ChampRaceMoney3rd, data.Champ1GoldBars, data.SRScenes);
		// Five picks the championship from competitionNo, so it comes after Three.
		cm.CMLoadVariablesFive (data.ChampionshipName, data.RaceTypeName, data.OneOnOneMoney, data.SR1Money, data.SR2Money,
		                        data.SR3Money, data.ChampRaceMoney4th, data.BreakPoints);

		DisciplinaryCommittee dc = DisciplinaryCommittee.m_Instance;
		// The committee's values are split across three loaders in the same order Save reads them:
		// Charged through Fined, then DcPlacedEmbargo through TimeForInvestigation, then the rest.
		dc.DCLoadVariablesOne (data.Charged, data.SentenceStarted, data.SanctionResource, data.NewCompetition,
		                       data.InvestigationsOver, data.InvestigationsStarted, data.Fined);
		dc.DCLoadVariablesTwo (data.DcPlacedEmbargo, data.PaidFine, data.InvPass, data.UnderPunishment,
		                       data.InformedInvestigations, data.InformedCharge, data.TimeForInvestigation);
		dc.DCLoadVariablesThree (data.M_Punishment, data.Scale, data.HealthPercentage, data.Fine, data.TimeLimit,
		                         data.MinimumTimeLimit);

		Bank bank = Bank.m_Instance;
		bank.m_BankName = data.BKName;
		bank.interestRate = data.InterestRate;
		bank.debtLimit = data.DebtLimit;
		bank.amountToBePaid = data.AmountToBePaid;
		bank.loanTimeLimit = data.LoanTimeLimit;
		bank.count = data.Count;
		bank.hasTakenLoan = data.HasTakenLoan;
		bank.bankEmbargo = data.BankEmbargo;
		bank.bankToGiveLoan = data.BankToGiveLoan;
		bank.notFirstTime = data.NotFirstTime;

		BettingFraternity bf = BettingFraternity.m_Instance;
		bf.m_Reward = data.Reward;
		bf.mainObj = data.MainObj;
		bf.totalAmountOfMoneyGiven = data.TotalAmountOfMoneyGiven;
		bf.overallPenalty = data.OverallPenalty;
		bf.noOfOffers = data.NoOfOffers;
		bf.acceptedOffer = data.AcceptedOffer;
		bf.firstOfferTime = data.FirstOfferTime;
		bf.secOfferTime = data.SecOfferTime;

		// The arrays are replaced by the ones in the file, so their lengths are whatever was
		// saved. An index past a saved array's end throws IndexOutOfRangeException in the
		// accessors below.
		bVs = data.BVS;
		bPWs = data.BPWS;
		bSWs = data.BSWS;
		achievementsCompleted = data.AchievementsCompleted;
	}

	public bool AchievementsCompleted(int index)
	{
		// The index follows the layout on the field: 0 to 5 are championships, 6 and 7 the two
		// named achievements. Anything outside the array throws.
		return achievementsCompleted [index];
	}

	public void SetAchievements(int index)
	{
		// Only ever sets true, so nothing here clears an achievement. The change is in memory
		// until Save runs.
		achievementsCompleted [index] = true;
	}

	public bool HasPurchasedCar(int carIndex)
	{
		// carIndex is the car's CarID minus 1, so CarID 1 reads slot 0 and CarID 16 reads slot 15.
		return bVs [carIndex];
	}

	public void PurchasedCar(int carIndex)
	{
		// Marks the car bought in memory only. It persists through the shared array at the next
		// Save.
		bVs [carIndex] = true;
	}

	public bool HasPurchasedPrimWep(int carIndex)
	{
		// Uses the same per-car index as HasPurchasedCar, CarID minus 1.
		return bPWs [carIndex];
	}

	public void PurchasedPrimWep(int carIndex)
	{
		// Like PurchasedCar, this is kept only in memory until Save.
		bPWs [carIndex] = true;
	}

	public bool HasPurchasedSecWep(int carIndex)
	{
		// Uses the same per-car index, CarID minus 1, into the secondary weapon flags.
		return bSWs [carIndex];
	}

	public void PurchasedSecWep(int carIndex)
	{
		// Like the other purchase setters, this is kept only in memory until Save.
		bSWs [carIndex] = true;
	}
}
