using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  This is the placeholder for the save load procedure.
/// </summary>
[Serializable]
public class SaveLoadData
{
    #region FIELDS

    #region INT

    /// <summary>
    /// List for the saving of all the ids of the cars gotten throughout the game.
    /// </summary>
    private int[] savedCarIds;

    /// <summary>
    /// For checking if the game has created a career already.
    /// </summary>
    private bool alreadyHasCareer;

    /// <summary>
    /// Requirement for 1 on 1 races
    /// </summary>
    private int req1on1Fee;

    /// <summary>
    /// Player's ID.
    /// </summary>
    private int playerID;

    /// <summary>
    /// Player's opponent ID.
    /// </summary>
    private int playerOpponentID;

    /// <summary>
    /// Checks if the upcoming race is required to be OOO.
    /// </summary>
    private bool isReqOOO;

    /// <summary>
    /// Bool to check if there is a need to execute the position check algorithm thrice.
    /// </summary>
    private bool isPosCheckNeeded;

    /// <summary>
    /// Doubling the prize money in 1on1 races.
    /// </summary>
    private bool doubleMoney;

    /// <summary>
    /// A bool to check if a championship race is in progress.
    /// </summary>
    private bool competitionInProgress;

    /// <summary>
    /// A bool to check if player managed to win a championship.
    /// </summary>
    private bool hasChampionshipPlayer;
   
    /// <summary>
    /// A bool to order the switch pieces.
    /// </summary>
    private bool canSet;

    /// <summary>
    /// The index of the current possible scout.
    /// </summary>
    private int currentScout;

    /// <summary>
    /// The name of the current sponsor.
    /// </summary>
    private string sponsorName;

    /// <summary>
    /// Tell us if you already have lawyer
    /// </summary>
    private bool hasLawyer;

    /// <summary>
    /// Current lawyer
    /// </summary>
    private int currentLawyer;

    /// <summary>
    /// Checks if the warrior upgrade has already been updated
    /// </summary>
    private bool warriorUpdated;

    /// <summary>
    /// Checks if the conqueror upgrade has already been updated.
    /// </summary>
    private bool conquerorUpdated;

    /// <summary>
    /// Checks if there is a financial report generated.
    /// </summary>
    private bool financialReport;

    /// <summary>
    /// Checks if the race is a repeat of the last race.
    /// </summary>
    private bool repeat;

    /// <summary>
    /// The id of the free upgrade in this level.
    /// </summary>
    private int freeUpgradeNo;

    /// <summary>
    /// The id of the free weapon in this level.
    /// </summary>
    private int weaponNo;

    /// <summary>
    /// Array to save what vehicles the player bought in the shop
    /// </summary>
    private bool[] bVs;

    /// <summary>
    /// Verify if a primary weapon have been bought
    /// </summary>
    private bool[] bPWs;

    /// <summary>
    /// Check if a secondary weapon have been bought
    /// </summary>
    private bool[] bSWs;

    /// <summary>
    /// Tells us if the player has completed the career mode
    /// </summary>
    private bool completedCareer;

    /// <summary>
    /// The check if the time has been saved already.
    /// </summary>
    private bool savedTime;

    /// <summary>
    /// The check for the number of entries in the vault
    /// </summary>
    private int noOfVaultEnt;

    /// <summary>
    /// Checks if the dialog for the rating has already been rated.
    /// </summary>
    private bool rated;

    /// <summary>
    /// Id of the cars player picked for the championship car and championship weapon.
    /// </summary>
    private int[] champCarInUse, 
                  champWepInUse;

    /// <summary>
    /// An object of the Punishment class to handle all the variables regarding punishment
    /// </summary>
    private Punishment m_Punishment;

    /// <summary>
    /// the value of the scale to be added or substracted whilst decreasing time of the sentence
    /// </summary>
    private int scale;

    /// <summary>
    /// to see if a player has been charged with an offence
    /// </summary>
    private bool charged;

    /// <summary>
    /// to see if the sentence has started yet
    /// </summary>
    private bool sentenceStarted;

    /// <summary>
    /// if the investigations seized resources
    /// </summary>
    private bool sanctionResource;

    /// <summary>
    /// The health percentage of the player car when the race ended.
    /// </summary>
    private float healthPercentage;

    /// <summary>
    /// To check how much is the fee amount depending on the DC's decision
    /// </summary>
    private float fine;

    /// <summary>
    /// Time limit for the embargo
    /// </summary>
    private int timeLimit;

    /// <summary>
    /// Minimum Time Limit
    /// </summary>
    private int minimumTimeLimit;

    /// <summary>
    /// Investigation Time
    /// </summary>
    private int timeForIvestigation;

    /// <summary>
    /// If there's a new competition, this would be true
    /// </summary>
    private bool newCompetition;

    /// <summary>
    /// if invests are over 
    /// </summary>
    private bool investigationsOver;

    /// <summary>
    /// if invests started
    /// </summary>
    private bool investigationsStarted;

    /// <summary>
    /// if get fined
    /// </summary>
    private bool fined;

    /// <summary>
    /// Checks if DCs placed an embargo over the player
    /// </summary>
    private bool dcPlacedEmbargo;

    /// <summary>
    /// if player paid fine
    /// </summary>
    private bool paidFine;

    /// <summary>
    /// if invests are okay
    /// </summary>
    private bool invPass;

    /// <summary>
    /// if player is under punishement
    /// </summary>
    private bool underPunishment;

    /// <summary>
    /// if informed investigations
    /// </summary>
    private bool informedInvestigations;

    /// <summary>
    /// if informed charge
    /// </summary>
    private bool informedCharge;

    /// <summary>
    /// Variable for the player's Net Worth
    /// </summary>
    private float m_NetWorth;

    /// <summary>
    /// Variable for the player's Total Debt
    /// </summary>
    private float m_Debt;

    /// <summary>
    /// Variable for the player's gold bars worth
    /// </summary>
    private int m_GoldBarsWorth;

    /// <summary>
    /// Variable for the player's Total Score
    /// </summary>
    private int m_Score;

    /// <summary>
    /// Variable for the player's XP
    /// </summary>
    private int m_Experience;

    /// <summary>
    /// Variable for the player's Corruption Level
    /// </summary>
    private int m_CorruptionLevel;

    /// <summary>
    /// if Embargo has been placed
    /// </summary>
    private bool placeEmbargo;

    /// <summary>
    /// Variable for the player's Number of completed stages.
    /// </summary>
    private int m_NoOfCompletedRaces;

    /// <summary>
    /// Variable for the player's overall  Wins
    /// </summary>
    private int m_AllTimeWins;

    /// <summary>
    /// Variable for the player's overall  losses
    /// </summary>
    private int m_AllTimeLosses;

    /// <summary>
    /// Variable for the player's overall  Points
    /// </summary>
    private int m_AllTimePoints;

    /// <summary>
    /// Variable for the player's overall gained extra wins
    /// </summary>
    private int m_AllTimeExtraWins;

    /// <summary>
    /// Variable for the player's extra wins earned per CHAMPIONSHIP
    /// </summary>
    private int m_ExtraWinsPerChampionship;

    /// <summary>
    /// Variable for the player's current number wins per championship
    /// </summary>
    private int m_WinsPerChampionship;

    /// <summary>
    /// Variable for the player's current number of losses per championship
    /// </summary>
    private int m_LossesPerChampionship;

    /// <summary>
    /// Accumulated revenue
    /// </summary>
    private float grossIncomeEarned;

    /// <summary>
    /// Normal prices of upgrades.
    /// </summary>
    private float totalOriginalAmountOfUpgrades;

    /// <summary>
    /// Saved amount of upgrades.
    /// </summary>
    private float saveOfUpgrades;

    /// <summary>
    /// Accumulated expenditures
    /// </summary>
    private float totalScoutsFeeDeducted;

    /// <summary>
    /// Actual amount of upgrades
    /// </summary>
    private float totalPaidAmountForUpgrades;

    /// <summary>
    /// Actual Net Income
    /// </summary>
    private float netIncomeEarned;

    /// <summary>
    /// The reward for the individual events
    /// </summary>
    private float m_Reward;

    /// <summary>
    /// The Main Objective for each competition - to set correctly once per career
    /// </summary>
    private int mainObj;

    /// <summary>
    /// Total amount of money, both given and taken away during the course of the scenes.
    /// </summary>
    private float totalAmountOfMoneyGiven;

    /// <summary>
    /// The sum of minus scores.
    /// </summary>
    private float overallPenalty;

    /// <summary>
    /// Number of offers availaible when applying for a loan.
    /// </summary>
    private int noOfOffers;

    /// <summary>
    /// If the player accepted the offer given by the bank.
    /// </summary>
    private bool acceptedOffer;

    /// <summary>
    /// Checks when the first offer was made.
    /// </summary>
    private int firstOfferTime;

    /// <summary>
    /// Checks when the second offer was made.
    /// </summary>
    private int secOfferTime;

    /// <summary>
    /// Variable of name of banks
    /// </summary>
    private BankName m_BankName;

    /// <summary>
    /// Variable for the bank's chosen interest rate
    /// </summary>
    private float interestRate;

    /// <summary>
    /// Variable for the bank's chosen debt limit
    /// </summary>
    private float debtLimit;

    /// <summary>
    /// Variable for the bank's overall money to be given
    /// </summary>
    private float amountToBePaid;

    /// <summary>
    /// Variable for the bank's chosen time-limit
    /// </summary>
    private int loanTimeLimit;

    /// <summary>
    /// Variable for the bank's commit to pay
    /// </summary>
    private int count;

    /// <summary>
    /// if player has taken loan
    /// </summary>
    private bool hasTakenLoan;

    /// <summary>
    /// if bank placed embargo
    /// </summary>
    private bool bankEmbargo;

    /// <summary>
    /// name of bank to give loan
    /// </summary>
    private string bankToGiveLoan;

    /// <summary>
    /// if not first
    /// </summary>
    private bool notFirstTime;

    #region Championship Ints
    #region Competition
    /// <summary>
    /// Variable for the current competition number
    /// </summary>
    int competitionNo;
    #endregion
    #region Race
    /// <summary>
    /// Variable for the current race number in Championship Races
    /// </summary>
    private int champRaceNo;
    #endregion
    #endregion

    #region Sponsor Ints
    #region Competition
    /// <summary>
    /// Variable for the current race number in Sponsor Races
    /// </summary>
    private int sponsorRaceNo;

    /// <summary>
    /// Variable for the current race number in Championship & Sponsor Races combined
    /// </summary>
    private int champAndSponsorRaceNo;
    #endregion
    #region Race
    #endregion
    #endregion
    #endregion

    #region STRINGS

    /// <summary>
    /// The Name of the Championship
    /// </summary>
    private string m_ChampionshipName;

    /// <summary>
    /// The Name of the Race Types
    /// </summary>
    private string m_RaceTypeName;

    #endregion

    #region FLOATS

    #region Championship Floats
    #region Championship
    /// <summary>
    /// Variable for the prize money for completing Championship 1
    /// </summary>
    private float m_Champ1Money;

    /// <summary>
    /// Variable for the prize money for completing Championship 2
    /// </summary>
    private float m_Champ2Money;

    /// <summary>
    /// Variable for the prize money for completing Championship 3
    /// </summary>
    private float m_Champ3Money;

    /// <summary>
    /// Variable for the prize money for completing Championship 4
    /// </summary>
    public float m_Champ4Money;
    #endregion
    #region Race
    /// <summary>
    /// Variable for the prize money for 1st place in Championship Races
    /// </summary>
    private float m_ChampRaceMoney1st;

    /// <summary>
    /// Variable for the prize money for 2nd place in Championship Races
    /// </summary>
    private float m_ChampRaceMoney2nd;

    /// <summary>
    /// Variable for the prize money for 3rd place in Championship Races
    /// </summary>
    private float m_ChampRaceMoney3rd;

    /// <summary>
    /// Variable for the prize money for 4th place in Championship Races
    /// </summary>
    private float m_ChampRaceMoney4th;
    #endregion
    #endregion

    #region 1 on 1 & 1 on 1 on 1 Floats
    #region 1on1
    /// <summary>
    /// Variable for the prize money in 1 on 1 Races
    /// </summary>
    private float m_OneOnOneMoney;
    #endregion
    #region 1on1on1
    #endregion
    #endregion

    #region Sponsor Story Floats
    #region Competition
    /// <summary>
    /// Variable for the prize money for 1st place in Sponsor Races
    /// </summary>
    private float m_SR1Money;

    /// <summary>
    /// Variable for the prize money for 2nd place in Sponsor Races
    /// </summary>
    private float m_SR2Money;

    /// <summary>
    /// Variable for the prize money for 3rd place in Sponsor Races
    /// </summary>
    public float m_SR3Money;
    #endregion
    #region Race
    #endregion
    #endregion
    #endregion

    #region ARRAYS

    #region Breakpoints
    /// <summary>
    /// the chosen breakpoints for the player in this competition.
    /// </summary>
    private int[] breakPoints;
    #endregion

    #region Race Int Array
    /// <summary>
    /// current race number.
    /// </summary>
    private int raceNo;
    #endregion

    #region Scenes Array
    /// <summary>
    /// the list of scenes for this competition. Championship Races
    /// </summary>
    private int[] m_CRScenes;

    /// <summary>
    /// the list of scenes for this competition. Sponsor Races
    /// </summary>
    private int[] m_SRScenes;

    /// <summary>
    /// the only scene for this competition. 1on1on1.
    /// </summary>
    int m_OneOneOneScene;
    #endregion

    #region Final Position

    /// <summary>
    ///  The final x position of the player.
    /// </summary>
    int finalPosition;
    #endregion

    #region Championship Ints
    #region Championship
    /// <summary>
    /// Variable for the number of gold bars earned for winning Championship 1
    /// </summary>
    int m_champ1GoldBars;

    #region Championship XP Level
    /// <summary>
    /// This is 0 until set through ChampionshipXPLevel.
    /// </summary>
    int championshipXPLevel;
    #endregion
    #endregion
    #endregion
    #endregion

    #region BOOLS

    #region Race Type Check Bools

    #region CR
    /// <summary>
    /// Variable to determine if the current completed mode is Championship Race
    /// </summary>
    bool m_CR;
    #endregion

    #region OOO
    /// <summary>
    /// Is the race a 1on1on1?
    /// </summary>
    bool m_OOO;
    #endregion

    #region SR
    /// <summary>
    /// Variable to determine if the current completed mode is Sponsor Race
    /// </summary>
    bool m_SR;

    /// <summary>
    /// Checks if the player has already done a 1 on 1 race.
    /// </summary>
    bool notFirst1on1;
    #endregion
    #endregion

    #region Current Championship Completed & Championship Completed Bools
    #region Current Championship Completed Bool
    /// <summary>
    /// Variable to determine if player has already completed 1st Championship
    /// </summary>
    bool completedC1;

    /// <summary>
    /// Variable to determine if player has already completed 2nd Championship
    /// </summary>
    bool completedC2;

    /// <summary>
    /// Variable to determine if player has already completed 3rd Championship
    /// </summary>
    bool completedC3;

    /// <summary>
    /// Variable to determine if player has already completed 4th Championship
    /// </summary>
    bool completedC4;

    /// <summary>
    /// Variable to determine if player has already completed 5th Championship
    /// </summary>
    bool completedC5;

    /// <summary>
    /// Variable to determine if player has already completed 6th Championship
    /// </summary>
    bool completedC6;
    #endregion
    #endregion

    #region Current Championship Bool
    /// <summary>
    /// Variable for the current championship completed check.
    /// </summary>
    bool currentChampCompleted;
    #endregion

    #region Embargo Bool
    /// <summary>
    /// the check for the player if they have completed the sentence or not
    /// </summary>
    private bool beginSentenceCount;
    #endregion

    #region Completion Check Bool
    /// <summary>
    /// The time passed since the sentence started.
    /// </summary>
    private int timeSinceSentenceStarted;
    #endregion

    #region Overall Championship Scores
    /// <summary>
    /// The overall scores of the championships.
    /// </summary>
    private int[] overallChampScores;
    #endregion

    #region Achievements
    /// <summary>
    /// The completed achievements.
    /// </summary>
    private bool[] achievementsCompleted;
    #endregion

    #endregion

    #endregion

    #region METHODS

    /// <summary>
    /// Changes savedCarIds
    /// </summary>
    public int[] SavedCarIds { get { return savedCarIds; } set { savedCarIds = value; } }

    /// <summary>
    /// Changes alreadyHasCareer
    /// </summary>
    public bool AlreadyHasCareer { get { return alreadyHasCareer; } set { alreadyHasCareer = value; } }

    /// <summary>
    /// Changes req1on1Fee
    /// </summary>
    public int Req1on1Fee { get { return req1on1Fee; } set { req1on1Fee = value; } }

    /// <summary>
    /// Changes playerID
    /// </summary>
    public int PlayerID { get { return playerID; } set { playerID = value; } }

    /// <summary>
    /// Changes playerOpponentID
    /// </summary>
    public int PlayerOpponentID { get { return playerOpponentID; } set { playerOpponentID = value; } }

    /// <summary>
    /// Changes  isReqOOO
    /// </summary>
    public bool IsReqOOO { get { return isReqOOO; } set { isReqOOO = value; } }

    /// <summary>
    /// Changes isPosCheckNeeded
    /// </summary>
    public bool IsPosCheckNeeded { get { return isPosCheckNeeded; } set { isPosCheckNeeded = value; } }

    /// <summary>
    /// Changes doubleMoney
    /// </summary>
    public bool DoubleMoney { get { return doubleMoney; } set { doubleMoney = value; } }

    /// <summary>
    /// Changes competitionInProgress
    /// </summary>
    public bool CompetitionInProgress { get { return competitionInProgress; } set { competitionInProgress = value; } }

    /// <summary>
    /// Changes hasChampionshipPlayer
    /// </summary>
    public bool HasChampionshipPlayer { get { return hasChampionshipPlayer; } set { hasChampionshipPlayer = value; } }

    /// <summary>
    /// Changes canSet
    /// </summary>
    public bool CanSet { get { return canSet; } set { canSet = value; } }

    /// <summary>
    /// Changes currentScout
    /// </summary>
    public int CurrentScout { get { return currentScout; } set { currentScout = value; } }

    /// <summary>
    /// Changes sponsorName
    /// </summary>
    public string SponsorName { get { return sponsorName; } set { sponsorName = value; } }

    /// <summary>
    /// Changes hasLawyer
    /// </summary>
    public bool HasLawyer { get { return hasLawyer; } set { hasLawyer = value; } }

    /// <summary>
    /// Changes currentLawyer
    /// </summary>
    public int CurrentLawyer { get { return currentLawyer; } set { currentLawyer = value; } }

    /// <summary>
    /// Changes warriorUpdated
    /// </summary>
    public bool WarriorUpdated { get { return warriorUpdated; } set { warriorUpdated = value; } }

    /// <summary>
    /// Changes conquerorUpdated
    /// </summary>
    public bool ConquerorUpdated { get { return conquerorUpdated; } set { conquerorUpdated = value; } }

    /// <summary>
    /// Changes financialReport
    /// </summary>
    public bool FinancialReport { get { return financialReport; } set { financialReport = value; } }

    /// <summary>
    /// Changes repeat
    /// </summary>
    public bool Repeat { get { return repeat; } set { repeat = value; } }

    /// <summary>
    /// Changes freeUpgradeNo
    /// </summary>
    public int FreeUpgradeNo { get { return freeUpgradeNo; } set { freeUpgradeNo = value; } }

    /// <summary>
    /// Changes weaponNo
    /// </summary>
    public int WeaponNo { get { return weaponNo; } set { weaponNo = value; } }

    /// <summary>
    /// Changes bVs
    /// </summary>
    public bool[] BVS { get { return bVs; } set { bVs = value; } }

    /// <summary>
    /// Changes bPWs
    /// </summary>
    public bool[] BPWS { get { return bPWs; } set { bPWs = value; } }

    /// <summary>
    /// Changes bSWs
    /// </summary>
    public bool[] BSWS { get { return bSWs; } set { bSWs = value; } }

    /// <summary>
    /// Changes completedCareer
    /// </summary>
    public bool CompletedCareer { get { return completedCareer; } set { completedCareer = value; } }

    /// <summary>
    /// Changes savedTime
    /// </summary>
    public bool SavedTime { get { return savedTime; } set { savedTime = value; } }

    /// <summary>
    /// Changes noOfVaultEnt
    /// </summary>
    public int NoOfVaultEnt { get { return noOfVaultEnt; } set { noOfVaultEnt = value; } }

    /// <summary>
    /// Changes rated
    /// </summary>
    public bool Rated { get { return rated; } set { rated = value; } }

    /// <summary>
    /// Changes Championship Car & Weapon
    /// </summary>
    #region Changes Car&Wep
    public int[] ChampCarInUse { get { return champCarInUse; } set { champCarInUse = value; } }

    /// <summary>
    /// Both getters return the stored array itself, not a copy. Writing into an element changes the
    /// saved state without going through the setter. Both arrays are null until assigned.
    /// </summary>
    public int[] ChampWepInUse { get { return champWepInUse; } set { champWepInUse = value; } }
    #endregion

    /// <summary>
    /// Changes m_Punishment
    /// </summary>
    public Punishment M_Punishment { get { return m_Punishment; } set { m_Punishment = value; } }

    /// <summary>
    /// Changes scale
    /// </summary>
    public int Scale { get { return scale; } set { scale = value; } }

    /// <summary>
    /// Changes charged
    /// </summary>
    public bool Charged { get { return charged; } set { charged = value; } }

    /// <summary>
    /// Changes sentenceStarted
    /// </summary>
    public bool SentenceStarted { get { return sentenceStarted; } set { sentenceStarted = value; } }

    /// <summary>
    /// Changes sanctionResource
    /// </summary>
    public bool SanctionResource { get { return sanctionResource; } set { sanctionResource = value; } }

    /// <summary>
    /// Changes healthPercentage
    /// </summary>
    public float HealthPercentage { get { return healthPercentage; } set { healthPercentage = value; } }

    /// <summary>
    /// Changes fine
    /// </summary>
    public float Fine { get { return fine; } set { fine = value; } }

    /// <summary>
    /// Changes timeLimit
    /// </summary>
    public int TimeLimit { get { return timeLimit; } set { timeLimit = value; } }

    /// <summary>
    /// Changes minimumTimeLimit
    /// </summary>
    public int MinimumTimeLimit { get { return minimumTimeLimit; } set { minimumTimeLimit = value; } }

    /// <summary>
    /// Changes timeForIvestigation
    /// </summary>
    public int TimeForInvestigation { get { return timeForIvestigation; } set { timeForIvestigation = value; } }

    /// <summary>
    /// Changes newCompetition
    /// </summary>
    public bool NewCompetition { get { return newCompetition; } set { newCompetition = value; } }

    /// <summary>
    /// Changes investigationsOver
    /// </summary>
    public bool InvestigationsOver { get { return investigationsOver; } set { investigationsOver = value; } }

    /// <summary>
    /// Changes investigationsStarted
    /// </summary>
    public bool InvestigationsStarted { get { return investigationsStarted; } set { investigationsStarted = value; } }

    /// <summary>
    /// Changes fined
    /// </summary>
    public bool Fined { get { return fined; } set { fined = value; } }

    /// <summary>
    /// Changes dcPlacedEmbargo
    /// </summary>
    public bool DcPlacedEmbargo { get { return dcPlacedEmbargo; } set { dcPlacedEmbargo = value; } }

    /// <summary>
    /// Changes paidFine
    /// </summary>
    public bool PaidFine { get { return paidFine; } set { paidFine = value; } }

    /// <summary>
    /// Changes invPass
    /// </summary>
    public bool InvPass { get { return invPass; } set { invPass = value; } }

    /// <summary>
    /// Changes underPunishment
    /// </summary>
    public bool UnderPunishment { get { return underPunishment; } set { underPunishment = value; } }

    /// <summary>
    /// Changes informedInvestigations
    /// </summary>
    public bool InformedInvestigations { get { return informedInvestigations; } set { informedInvestigations = value; } }

    /// <summary>
    /// Changes informedCharge
    /// </summary>
    public bool InformedCharge { get { return informedCharge; } set { informedCharge = value; } }

    /// <summary>
    /// Changes NetWorth
    /// </summary>
    public float Networth { get { return m_NetWorth; } set { m_NetWorth = value; } }

    /// <summary>
    /// Changes Debt
    /// </summary>
    public float Debt { get { return m_Debt; } set { m_Debt = value; } }

    /// <summary>
    /// Changes GoldBars
    /// </summary>
    public int GoldBarsWorth { get { return m_GoldBarsWorth; } set { m_GoldBarsWorth = value; } }

    /// <summary>
    /// Changes Score
    /// </summary>
    public int Score { get { return m_Score; } set { m_Score = value; } }

    /// <summary>
    /// Changes Experience
    /// </summary>
    public int Experience { get { return m_Experience; } set { m_Experience = value; } }

    /// <summary>
    /// Changes CorruptionLevel
    /// </summary>
    public int CorruptionLevel { get { return m_CorruptionLevel; } set { m_CorruptionLevel = value; } }

    /// <summary>
    /// changes placeEmbargo
    /// </summary>
    public bool PlaceEmbargo { get { return placeEmbargo; } set { placeEmbargo = value; } }

    #region Player Stats

    #region Player Career Mode Stats
    /// <summary>
    /// Changes m_NoOfCompletedRaces
    /// </summary>
    public int NoOfCompletedRaces { get { return m_NoOfCompletedRaces; } set { m_NoOfCompletedRaces = value; } }
    #endregion

    #region All Time Stats
    /// <summary>
    /// Changes m_AllTimeWins
    /// </summary>
    public int AllTimeWins { get { return m_AllTimeWins; } set { m_AllTimeWins = value; } }

    /// <summary>
    /// Changes m_AllTimeLosses
    /// </summary>
    public int AllTimeLosses { get { return m_AllTimeLosses; } set { m_AllTimeLosses = value; } }

    /// <summary>
    /// Changes m_AllTimePoints
    /// </summary>
    public int AllTimePoints { get { return m_AllTimePoints; } set { m_AllTimePoints = value; } }

    /// <summary>   
    /// Changes m_AllTimeExtraWins
    /// </summary>
    public int AllTimeExtraWins { get { return m_AllTimeExtraWins; } set { m_AllTimeExtraWins = value; } }
    #endregion

    #region Per Championship Stats
    /// <summary>
    /// Changes m_ExtraWinsPerChampionship
    /// </summary>
    public int ExtraWinsPerChampionship { get { return m_ExtraWinsPerChampionship; } set { m_ExtraWinsPerChampionship = value; } }

    /// <summary>
    /// Changes m_WinsPerChampionship
    /// </summary>
    public int WinsPerChampionship { get { return m_WinsPerChampionship; } set { m_WinsPerChampionship = value; } }

    /// <summary>
    /// Changes m_LossesPerChampionship
    /// </summary>
    public int LossesPerChampionship { get { return m_LossesPerChampionship; } set { m_LossesPerChampionship = value; } }

    #endregion
    #endregion

    #region Financial Stats

    /// <summary>
    /// Changes grossIncomeEarned
    /// </summary>
    public float GrossIncomeEarned { get { return grossIncomeEarned; } set { grossIncomeEarned = value; } }

    /// <summary>
    /// Changes totalOriginalAmountOfUpgrades
    /// </summary>
    public float TotalOriginalAmountOfUpgrades { get { return totalOriginalAmountOfUpgrades; } set { totalOriginalAmountOfUpgrades = value; } }

    /// <summary>
    /// Changes saveOfUpgrades
    /// </summary>
    public float SaveOfUpgrades { get { return saveOfUpgrades; } set { saveOfUpgrades = value; } }

    /// <summary>
    /// Changes totalScoutsFeeDeducted
    /// </summary>
    public float TotalScoutsFeeDeducted { get { return totalScoutsFeeDeducted; } set { totalScoutsFeeDeducted = value; } }

    /// <summary>
    /// Changes totalPaidAmountForUpgrades
    /// </summary>
    public float TotalPaidAmountForUpgrades { get { return totalPaidAmountForUpgrades; } set { totalPaidAmountForUpgrades = value; } }

    /// <summary>
    /// Changes  netIncomeEarned
    /// </summary>
    public float NetIncomeEarned { get { return netIncomeEarned; } set { netIncomeEarned = value; } }

    #endregion

    #region Corruption Level Stats

    #region Corruption Level Enhancements
    /// <summary>
    /// Changes m_Reward
    /// </summary>
    public float Reward { get { return m_Reward; } set { m_Reward = value; } }

    /// <summary>
    /// Changes mainObj
    /// </summary>
    public int MainObj { get { return mainObj; } set { mainObj = value; } }

    /// <summary>
    /// Changes totalAmountOfMoneyGiven
    /// </summary>
    public float TotalAmountOfMoneyGiven
    {
        get
        {
            return totalAmountOfMoneyGiven;
        }

        // No check is made. Any value, including a negative one, is stored as given, since this
        // total counts money both given and taken away.
        set
        {
            totalAmountOfMoneyGiven = value;
        }
    }

    /// <summary>
    /// Changes overallPenalty
    /// </summary>
    public float OverallPenalty
    {
        get
        {
            return overallPenalty;
        }

        // No check is made. Any value is stored as given, and callers keep the running sum of
        // penalties.
        set
        {
            overallPenalty = value;
        }
    }
    #endregion
    #endregion

    #region Loan Stats

    #region Loan Enhancements

    #region General Bank Stats
    /// <summary>
    /// Changes noOfOffers
    /// </summary>
    public int NoOfOffers { get { return noOfOffers; } set { noOfOffers = value; } }

    /// <summary>
    /// Changes acceptedOffer
    /// </summary>
    public bool AcceptedOffer { get { return acceptedOffer; } set { acceptedOffer = value; } }

    /// <summary>
    /// Changes firstOfferTime
    /// </summary>
    public int FirstOfferTime { get { return firstOfferTime; } set { firstOfferTime = value; } }

    /// <summary>
    /// Changes secOfferTime
    /// </summary>
    public int SecOfferTime { get { return secOfferTime; } set { secOfferTime = value; } }

    /// <summary>
    /// Changes m_BankName
    /// </summary>
    public BankName BKName { get { return m_BankName; } set { m_BankName = value; } }

    /// <summary>
    /// Changes interestRate
    /// </summary>
    public float InterestRate { get { return interestRate; } set { interestRate = value; } }

    /// <summary>
    /// Changes debtLimit
    /// </summary>
    public float DebtLimit { get { return debtLimit; } set { debtLimit = value; } }

    /// <summary>
    /// Changes amountToBePaid
    /// </summary>
    public float AmountToBePaid { get { return amountToBePaid; } set { amountToBePaid = value; } }

    /// <summary>
    /// Changes loanTimeLimit
    /// </summary>
    public int LoanTimeLimit { get { return loanTimeLimit; } set { loanTimeLimit = value; } }

    /// <summary>
    /// Changes count
    /// </summary>
    public int Count { get { return count; } set { count = value; } }

    /// <summary>
    /// Changes hasTakenLoan
    /// </summary>
    public bool HasTakenLoan { get { return hasTakenLoan; } set { hasTakenLoan = value; } }

    /// <summary>
    /// Changes bankEmbargo
    /// </summary>
    public bool BankEmbargo { get { return bankEmbargo; } set { bankEmbargo = value; } }

    /// <summary>
    /// Changes bankToGiveLoan
    /// </summary>
    public string BankToGiveLoan { get { return bankToGiveLoan; } set { bankToGiveLoan = value; } }

    /// <summary>
    /// Changes notFirstTime
    /// </summary>
    public bool NotFirstTime { get { return notFirstTime; } set { notFirstTime = value; } }


    #endregion
    #endregion
    #endregion

    #region Championship Stats

    #region Championship Info
    /// <summary>
    /// Changes competitionNo
    /// </summary>
    public int CompetitionNo { get { return competitionNo; } set { competitionNo = value; } }

    /// <summary>
    /// Changes champRaceNo
    /// </summary>
    public int ChampRaceNo { get { return champRaceNo; } set { champRaceNo = value; } }

    /// <summary>
    /// Changes sponsorRaceNo
    /// </summary>
    public int SponsorRaceNo { get { return sponsorRaceNo; } set { sponsorRaceNo = value; } }

    /// <summary>
    /// Changes champAndSponsorRaceNo
    /// </summary>
    public int ChampAndSponsorRaceNo { get { return champAndSponsorRaceNo; } set { champAndSponsorRaceNo = value; } }
    
    /// <summary>
    ///  Changes m_ChampionshipName
    /// </summary>
    public string ChampionshipName { get { return m_ChampionshipName; } set { m_ChampionshipName = value; } }

    /// <summary>
    /// Changes m_RaceTypeName
    /// </summary>
    public string RaceTypeName { get { return m_RaceTypeName; } set { m_RaceTypeName = value; } }

    #endregion

    #region Championship Money
    /// <summary>
    /// Changes m_Champ1Money
    /// </summary>
    public float Champ1Money { get { return m_Champ1Money; } set { m_Champ1Money = value; } }

    /// <summary>
    /// Changes m_Champ2Money
    /// </summary>
    public float Champ2Money { get { return m_Champ2Money; } set { m_Champ2Money = value; } }

    /// <summary>
    /// Changes m_Champ3Money
    /// </summary>
    public float Champ3Money { get { return m_Champ3Money; } set { m_Champ3Money = value; } }

    /// <summary>
    /// Changes m_Champ4Money
    /// </summary>
    public float Champ4Money { get { return m_Champ4Money; } set { m_Champ4Money = value; } }
    #endregion

    #region Championship Race Money
    /// <summary>
    /// Changes m_ChampRaceMoney1st
    /// </summary>
    public float ChampRaceMoney1st { get { return m_ChampRaceMoney1st; } set { m_ChampRaceMoney1st = value; } }

    /// <summary>
    /// Changes m_ChampRaceMoney2nd
    /// </summary>
    public float ChampRaceMoney2nd { get { return m_ChampRaceMoney2nd; } set { m_ChampRaceMoney2nd = value; } }

    /// <summary>
    /// Changes m_ChampRaceMoney3rd
    /// </summary>
    public float ChampRaceMoney3rd { get { return m_ChampRaceMoney3rd; } set { m_ChampRaceMoney3rd = value; } }

    /// <summary>
    /// Changes m_ChampRaceMoney4th
    /// </summary>
    public float ChampRaceMoney4th { get { return m_ChampRaceMoney4th; } set { m_ChampRaceMoney4th = value; } }
    #endregion

    #region 1 on 1 & 1 on 1 on 1 Championship Races Money
    #region 1on1
    /// <summary>
    /// Changes m_OneOnOneMoney
    /// </summary>
    public float OneOnOneMoney { get { return m_OneOnOneMoney; } set { m_OneOnOneMoney = value; } }
    #endregion
    #endregion

    #region Sponsor Story Races Money
    #region SR1Money
    /// <summary>
    /// Changes m_SR1Money
    /// </summary>
    public float SR1Money { get { return m_SR1Money; } set { m_SR1Money = value; } }
    #endregion
    #region SR2Money
    /// <summary>
    /// Changes m_SR2Money
    /// </summary>
    public float SR2Money { get { return m_SR2Money; } set { m_SR2Money = value; } }
    #endregion
    #region SR3Money
    /// <summary>
    /// Changes m_SR3Money
    /// </summary>
    public float SR3Money { get { return m_SR3Money; } set { m_SR3Money = value; } }
    #endregion
    #endregion

    #region Misc Championship
    #region Breakpoints
    /// <summary>
    /// Changes the breakpoints.
    /// </summary>
    public int[] BreakPoints { get { return breakPoints; } set { breakPoints = value; } }
    #endregion

    #region Race No
    /// <summary>
    /// Changes raceNo
    /// </summary>
    public int RaceNo { get { return raceNo; } set { raceNo = value; } }
    #endregion

    #region Championship Race Scenes
    /// <summary>
    /// Changes m_CRScenes
    /// </summary>
    public int[] CRScenes { get { return m_CRScenes; } set { m_CRScenes = value; } }
    #endregion

    #region Sponsor Race Scenes
    /// <summary>
    /// Changes m_SRScenes
    /// </summary>
    public int[] SRScenes { get { return m_SRScenes; } set { m_SRScenes = value; } }
    #endregion

    #region Final Position
    /// <summary>
    /// Changes finalPosition
    /// </summary>
    public int FinalPosition { get { return finalPosition; } set { finalPosition = value; } }
    #endregion

    #region Championship 1 Actual Bars
    /// <summary>
    /// Changes m_champ1GoldBars
    /// </summary>
    public int Champ1GoldBars { get { return m_champ1GoldBars; } set { m_champ1GoldBars = value; } }
    #endregion

    #region 1 on 1 & 1 on 1 on 1 Championship Races Scenes
    #region 1on1on1 Scene
    /// <summary>
    /// Changes m_OneOneOneScene
    /// </summary>
    public int OneOneOneScene { get { return m_OneOneOneScene; } set { m_OneOneOneScene = value; } }
    #endregion
    #endregion

    #region Championship XP Level
    /// <summary>
    /// Changes championshipXPLevel
    /// </summary>
    public int ChampionshipXPLevel { get { return championshipXPLevel; } set { championshipXPLevel = value; } }
    #endregion
    #endregion
    #endregion

    #region Race Types Misc

    #region Check Bools
    /// <summary>
    /// Changes m_CR
    /// </summary>
    public bool CR { get { return m_CR; } set { m_CR = value; } }

    /// <summary>
    /// Changes m_OOO
    /// </summary>
    public bool OOO { get { return m_OOO; } set { m_OOO = value; } }

    /// <summary>
    /// Changes m_SR
    /// </summary>
    public bool SR { get { return m_SR; } set { m_SR = value; } }

    /// <summary>
    /// Changes notFirst1on1
    /// </summary>
    public bool NotFirst1on1 { get { return notFirst1on1; } set { notFirst1on1 = value; } }
    #endregion
    #endregion

    #region Championship Completed & Current Championship Bools

    #region Current Championship Completed Bool
    /// <summary>
    /// Changes completedC1
    /// </summary>
    public bool CompletedC1 { get { return completedC1; } set { completedC1 = value; } }

    /// <summary>
    /// Changes completedC2
    /// </summary>
    public bool CompletedC2 { get { return completedC2; } set { completedC2 = value; } }

    /// <summary>
    /// Changes completedC3
    /// </summary>
    public bool CompletedC3 { get { return completedC3; } set { completedC3 = value; } }

    /// <summary>
    /// Changes completedC4
    /// </summary>
    public bool CompletedC4 { get { return completedC4; } set { completedC4 = value; } }

    /// <summary>
    /// Changes completedC5
    /// </summary>
    public bool CompletedC5 { get { return completedC5; } set { completedC5 = value; } }

    /// <summary>
    /// Changes completedC6
    /// </summary>
    public bool CompletedC6 { get { return completedC6; } set { completedC6 = value; } }
    #endregion

    #region Current Championship Completed Bool
    /// <summary>
    /// Changes currentChampCompleted
    /// </summary>
    public bool CurrentChampCompleted { get { return currentChampCompleted; } set { currentChampCompleted = value; } }
    #endregion
    #endregion

    #region Embargo
    /// <summary>
    /// Changes beginSentenceCount
    /// </summary>
    public bool BeginSentenceCount { get { return beginSentenceCount; } set { beginSentenceCount = value; } }
    #endregion

    #region Completion Check
    /// <summary>
    ///  Changes timeSinceSentenceStarted
    /// </summary>
    public int TimeSinceSentenceStarted { get { return timeSinceSentenceStarted; } set { timeSinceSentenceStarted = value; } }
    #endregion

    #region Overall Championship Scores

    /// <summary>
    /// Changes overallChampScores
    /// </summary>
    public int[] OverallChampScores { get { return overallChampScores; } set { overallChampScores = value; } }

    #endregion

    /// <summary>
    ///  Changes the array of achievements
    /// </summary>
         public bool[] AchievementsCompleted { get { return achievementsCompleted; } set { achievementsCompleted = value; } }
    #endregion

}
