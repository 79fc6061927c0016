/*
 * Runs a per-competition disciplinary cycle over the player's dealings with the Betting
 * Fraternity, held in one MonoBehaviour that survives scene loads. UpdateDC drives the cycle. When
 * a competition starts, it picks a random race for a routine investigation. It warns the player at
 * that race, rolls for a charge two races later using the penalty read from BettingFraternity, and
 * one race after that turns the charge into a sentence through OffensePunishment. The sentence
 * sets weapon and starting-health sanctions, an optional fine and a punishment kind.
 * PunishmentHandling ends the sentence once CareerManager's sentence counter reaches the limit,
 * PayFine lets the player pay off or shorten fined sentences, and the DCLoadVariables methods
 * write saved values back into the state fields.
 */
using UnityEngine;

/// <summary>
/// All state is kept in instance fields and reached through m_Instance, so other classes read and
/// change it only through the public properties and methods below.
/// </summary>
public class DisciplinaryCommittee : MonoBehaviour {

	/// <summary>
	/// Backing field for the single instance; Awake sets it to the first committee, and m_Instance
	/// can also fill it by searching the scene.
	/// </summary>
	private static DisciplinaryCommittee committee;
	public static DisciplinaryCommittee m_Instance
	{
		get
		{
			// Unity's bool conversion on an Object is false both for null and for a destroyed
			// object, so once the stored committee is gone the next access searches the scene
			// again and returns null if no committee exists there.
			if (!committee)
			{
				committee = FindObjectOfType(typeof(DisciplinaryCommittee)) as DisciplinaryCommittee;
			}
			
			return committee;
		}
	}

	/// <summary>
	/// Kind of sentence chosen by OffensePunishment; PunishmentHandling and PayFine both branch on
	/// it. As a public field it is also serialized by Unity.
	/// </summary>
	public Punishment m_Punishment;
	/// <summary>
	/// Raw penalty copied from BettingFraternity.OverallPenaltyF by SetScale just before each roll;
	/// Investigate maps it into bands of ten to choose the charge chance and the scale.
	/// </summary>
	private float offenseScale;
	/// <summary>
	/// Severity from 1 to 10, written by Investigate only when a charge lands, and used as the
	/// switch key in OffensePunishment. An acquittal leaves the previous value in place.
	/// </summary>
	private int scale;

	[SerializeField]
	private	bool charged;
	[SerializeField]
	private bool sentenceStarted;
	/// <summary>
	/// True while weapons and starting health are restricted; set by SanctionResources, and cleared
	/// when a sentence ends or a FineHandicap fine is paid.
	/// </summary>
	private bool sanctionResource;
	/// <summary>
	/// Starting-health cut as a fraction, for example 0.5 for the -50% shown to the player; the
	/// message helpers take the same cut as a whole percent.
	/// </summary>
	public float healthPercentage;
	/// <summary>
	/// Gold owed, built as the Betting Fraternity total plus a percentage of it; PayFine sets it
	/// back to 0 once paid.
	/// </summary>
	private float fine;
	[SerializeField]
	private	int timeLimit;
	[SerializeField]
	private	int minimumTimeLimit;
	[SerializeField]
	private int timeForIvestigation;
	[SerializeField]
	private	bool newCompetition;
	[SerializeField]
	private	bool investigationsOver;
	[SerializeField]
	private bool investigationsStarted;
	[SerializeField]
	private bool underPunishment;
	[SerializeField]
	private	bool fined;
	/// <summary>
	/// Marks an embargo placed by this committee, kept apart from any bank embargo, which is
	/// checked through Bank.BankEmbargoF.
	/// </summary>
	private bool dcPlacedEmbargo;
	/// <summary>
	/// Set when a RepeatHandicap fine is paid; it switches PunishmentHandling to the
	/// minimumTimeLimit check.
	/// </summary>
	private bool paidFine;
	/// <summary>
	/// One-shot exemption set by SetPass: the next Investigate call skips its roll and clears the
	/// flag.
	/// </summary>
	private bool invPass;
	/// <summary>
	/// Guard so the scout's warning is shown once per cycle; NewCompetitionF resets it.
	/// </summary>
	private bool informedInvestigations;
	/// <summary>
	/// Guard so the charge notice is shown once per cycle; NewCompetitionF resets it.
	/// </summary>
	private bool informedCharge;

	/// <summary>
	/// Read-only properties mirroring the fields; the accessor methods near the end of the class
	/// return the same fields.
	/// </summary>
	public Punishment M_Punishment
	{
		get
		{
			return m_Punishment;
		}
	}

	public int Scale
	{
		get
		{
			return scale;
		}
	}

	public bool Charged
	{
		get
		{
			return charged;
		}
	}

	public bool SentenceStarted
	{
		get
		{
			return sentenceStarted;
		}
	}

	public bool SanctionResource
	{
		get
		{
			return sanctionResource;
		}
	}

	/// <summary>
	/// Returns the fraction, not a percent, so 0.3 stands for a 30% cut.
	/// </summary>
	public float HealthPercentage
	{
		get
		{
			return healthPercentage;
		}
	}

	public float Fine
	{
		get
		{
			return fine;
		}
	}

	public int TimeLimit
	{
		get
		{
			return timeLimit;
		}
	}

	public int MinimumTimeLimit
	{
		get
		{
			return minimumTimeLimit;
		}
	}

	public int TimeForInvestigation
	{
		get
		{
			return timeForIvestigation;
		}
	}

	public bool NewCompetition
	{
		get
		{
			return newCompetition;
		}
	}

	public bool InvestigationsOver
	{
		get
		{
			return investigationsOver;
		}
	}

	public bool InvestigationsStarted
	{
		get
		{
			return investigationsStarted;
		}
	}

	public bool Fined
	{
		get
		{
			return fined;
		}
	}

	public bool DcPlacedEmbargo
	{
		get
		{
			return dcPlacedEmbargo;
		}
	}

	public bool PaidFine
	{
		get
		{
			return paidFine;
		}
	}

	public bool InvPass
	{
		get
		{
			return invPass;
		}
	}

	public bool UnderPunishment
	{
		get
		{
			return underPunishment;
		}
	}

	public bool InformedInvestigations
	{
		get
		{
			return informedInvestigations;
		}
	}

	public bool InformedCharge
	{
		get
		{
			return informedCharge;
		}
	}
	
	/// <summary>
	/// Unity calls this before any Start, so the singleton is set up before other scripts use it in
	/// their own Start methods.
	/// </summary>
	void Awake () 
	{	
		//if committee instance already exists, and is not this instance, destroy this instance
		if(committee == null || committee == this)
		{
			// The committee's state, including a running sentence, then carries over from one
			// scene to the next.
			DontDestroyOnLoad (gameObject);
			committee = this;
		}
		
		else
		{
			// Destroying the GameObject rather than only this component also removes anything else
			// attached to the duplicate.
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Advances the cycle for the current race number, CareerManager.champAndSponsorRaceNo. The
	/// steps run in order: competition start, warning, roll, verdict, then sentence upkeep. Flags
	/// keep repeated calls within one race from showing the same panel twice.
	/// </summary>
	public void UpdateDC()
	{
		// A new competition starts a fresh cycle only when no charge is pending; a pending charge
		// keeps its old schedule and the flag is just dropped.
		if(!charged)
		{
			if(newCompetition)
			{
				NewCompetitionF();
			}
		}

		else if(charged){
			if(newCompetition)
			{
				newCompetition = false;
			}
		}

		// Example with timeForIvestigation 3: race 3 shows the warning, race 5 rolls for a charge,
		// and race 6 passes sentence if the roll charged.
		if(!investigationsOver)
		{
			if(timeForIvestigation == CareerManager.m_Instance.champAndSponsorRaceNo && !informedInvestigations)
			{
				TellPlayerOfInvestigation();
				informedInvestigations = true;
			}

			if(CareerManager.m_Instance.champAndSponsorRaceNo == timeForIvestigation + 2)
			{
				// Investigate rolls once per call. An acquittal sets investigationsOver, so later
				// calls in the same race never roll again. A charge is reported once, guarded by
				// informedCharge, and a later call leaves it to the sentence.
				Investigate();
				if(charged && !informedCharge)
				{
					Charge();
					informedCharge = true;
				}
				else if(!charged)
				{
					// An acquittal ends the cycle, so the sentence block for the investigation
					// race plus three does nothing.
					investigationsOver = true;
					investigationsStarted = false;
				}
			}

			// Verdict race: it acts only if a charge still stands, and then clears the charge, the
			// betting penalty and the lawyer so the next cycle starts over.
			if(CareerManager.m_Instance.champAndSponsorRaceNo == timeForIvestigation + 3)
			{
				if(charged)
				{
					// OffensePunishment has to run before SetHasLawyer(false) because it reads
					// whether a lawyer is hired and which tier.
					OffensePunishment();
					charged = false;
					BettingFraternity.m_Instance.SetOverallPenalty(0);
					GameController.instance.SetHasLawyer(false);
					investigationsOver = true;
				}
			}
		}

		// Upkeep runs on every call once a sentence exists, including the very call that passed
		// it.
		if(sentenceStarted)
		{
			PunishmentHandling();
		}
	}

	/// <summary>
	/// Rolls for a charge from the penalty band. With a pass set, the roll is skipped once, the
	/// pass is used up and charged stays false. An offenseScale of 0 or less, or of 100 or more,
	/// matches no band and never charges.
	/// </summary>
	void Investigate()
	{
		if(!invPass)
		{
			SetScale();

			// The int overload of Random.Range excludes the maximum, so roll is 0 to 99. Band n
			// charges when roll < 10n, a 10n% chance. For example, offenseScale 25 falls in band 3,
			// giving a 30% chance and scale 3.
			int roll = Random.Range(0, 100);
			
			// Neighbouring bands overlap by one unit (0 to 11, 10 to 21, and so on) and the first
			// match wins, so a value such as 10.5 falls in band 1.
			if(offenseScale > 0 && offenseScale < 11)
			{
				if(roll < 10){
					charged = true;
					scale = 1;
				}
			}
			else if(offenseScale > 10 && offenseScale < 21)
			{
				if(roll < 20){
					charged = true;
					scale = 2;
				}
			}
			else if(offenseScale > 20 && offenseScale < 31)
			{
				if(roll < 30){
					charged = true;
					scale = 3;
				}
			}
			else if(offenseScale > 30 && offenseScale < 41)
			{
				if(roll < 40){
					charged = true;
					scale = 4;
				}
			}
			else if(offenseScale > 40 && offenseScale < 51)
			{
				if(roll < 50){
					charged = true;
					scale = 5;
				}
			}
			else if(offenseScale > 50 && offenseScale < 61)
			{
				if(roll < 60){
					charged = true;
					scale = 6;
				}
			}
			else if(offenseScale > 50 && offenseScale < 61)
			{
				if(roll < 60){
					charged = true;
					scale = 7;
				}
			}
			else if(offenseScale > 60 && offenseScale < 71)
			{
				if(roll < 70){
					charged = true;
					scale = 7;
				}
			}
			else if(offenseScale > 70 && offenseScale < 81)
			{
				if(roll < 80){
					charged = true;
					scale = 8;
				}
			}
			else if(offenseScale > 80 && offenseScale < 91)
			{
				if(roll < 90){
					charged = true;
					scale = 9;
				}
			}
			else if(offenseScale > 90 && offenseScale < 100)
			{
				// The top band charges without looking at the roll, so a penalty of 95 always
				// gives scale 10.
				charged = true;
				scale = 10;
			}
		}

		else{
			invPass = false;
		}
	}

	/// <summary>
	/// Turns scale into a sentence. Without a lawyer the default sentence applies; with one,
	/// CurrentLawyer 1 to 5 picks a reduced sentence and the lawyer is released afterwards. Scales
	/// 1 and 2 give Handicap, 3 to 6 FineHandicap, 7 and 8 RepeatHandicap, and 9 and 10
	/// DemotionHandicap.
	/// </summary>
	public void OffensePunishment()
	{
		switch(scale)
		{
		case 1:
			// A lawyer tier outside 1 to 5 matches no branch, so no sanction is set in this case,
			// but the lawyer is still released.
			if(Lawyers.m_Instance.HasLawyer())
			{
				if(Lawyers.m_Instance.CurrentLawyer() == 1)
				{
					// In scale 1, tier 1 gives one race and no health cut, and ScaleOneMessage has
					// its own wording for exactly this pair.
					SanctionResources(1, 0);
					ScaleOneMessage(1, 0);
				}

				else if(Lawyers.m_Instance.CurrentLawyer() == 2)
				{
					SanctionResources(1, 0.20f);
					ScaleOneMessage(1, 20);
				}

				else if(Lawyers.m_Instance.CurrentLawyer() == 3)
				{
					SanctionResources(1, 0.30f);
					ScaleOneMessage(1, 30);
				}

				else if(Lawyers.m_Instance.CurrentLawyer() == 4)
				{
					SanctionResources(1, 0.40f);
					ScaleOneMessage(1, 40);
				}

				else if(Lawyers.m_Instance.CurrentLawyer() == 5)
				{
					SanctionResources(1, 0.50f);
					ScaleOneMessage(1, 50);
				}
				GameController.instance.SetHasLawyer(false);
			}
			else
			{
				// Default scale-1 sentence: two races at half starting health and no fine.
				SanctionResources(2, 0.50f);
				DCUI.m_Instance.m_InfoPanelText.text = "Punishment: 2 races without the use of your weapons and -50% starting health";
				DCUI.m_Instance.EnableInfoPanel();
			}
			m_Punishment = Punishment.Handicap;
			underPunishment = true;
			break;

		case 2:	
			if(Lawyers.m_Instance.HasLawyer())
			{
				if(Lawyers.m_Instance.CurrentLawyer() == 1)
				{
					SanctionResources(1, 0.10f);
					ScaleTwoMessage(1, 10);
				}

				else if(Lawyers.m_Instance.CurrentLawyer() == 2)
				{
					SanctionResources(1, 0.20f);
					ScaleTwoMessage(1, 20);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 3)
				{
					SanctionResources(2, 0.30f);
					ScaleTwoMessage(2, 30);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 4)
				{
					SanctionResources(2, 0.40f);
					ScaleTwoMessage(2, 40);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 5)
				{
					SanctionResources(2, 0.50f);
					ScaleTwoMessage(2, 50);
				}
				GameController.instance.SetHasLawyer(false);
			}
			else
			{
				SanctionResources(3, 0.50f);
				DCUI.m_Instance.m_InfoPanelText.text = "Punishment: 3 races without the use of your weapons and -50% starting health";
				DCUI.m_Instance.EnableInfoPanel();
			}
			m_Punishment = Punishment.Handicap;
			underPunishment = true;
			break;

		case 3:
				// Declared in this case, but all switch sections share one scope, so cases 4 to 10
				// reuse the same variable; each path assigns it before reading it.
				float bettingF;

				if(Lawyers.m_Instance.HasLawyer())
				{
					if(Lawyers.m_Instance.CurrentLawyer() == 1)
					{
						// The fine is the Betting Fraternity total plus a surcharge; with a total
						// of 200 and this 5% rate, bettingF is 10 and the fine is 210.
						bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.05f;
						SanctionResources(1, 0);
						fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
						ScaleThreeMessage(3, 1, 0, fine);
					}

					else if(Lawyers.m_Instance.CurrentLawyer() == 2)
					{
						bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.1f;
						SanctionResources(1, 0.20f);
						fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
						ScaleThreeMessage(3, 1, 20, fine);
					}

					else if(Lawyers.m_Instance.CurrentLawyer() == 3)
					{
						bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.15f;
						SanctionResources(2, 0.20f);
						fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
						ScaleThreeMessage(3, 2, 20, fine);
					}

					else if(Lawyers.m_Instance.CurrentLawyer() == 4)
					{
						bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.2f;
						SanctionResources(2, 0.20f);
						fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
						ScaleThreeMessage(3, 2, 20, fine);
					}

					else if(Lawyers.m_Instance.CurrentLawyer() == 5)
					{
						bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.25f;
						SanctionResources(2, 0.2f);
						fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
						ScaleThreeMessage(3, 2, 20, fine);
					}
					GameController.instance.SetHasLawyer(false);
				}
				else
				{
					// Without a lawyer the surcharge is 30%: a total of 200 gives bettingF 60 and
					// a fine of 260.
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.3f;
					SanctionResources(3, 0.5f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					DCUI.m_Instance.m_InfoPanelText.text = "Punishment: 3 races without weapons and a -50% starting health or a fine of " + fine.ToString() + " gold coins";
					DCUI.m_Instance.EnableInfoPanel();
				}
	
				// In a FineHandicap sentence, paying the fine through PayFine ends the whole
				// sentence at once.
				m_Punishment = Punishment.FineHandicap;
				fined = true;
				underPunishment = true;
			break;

		case 4:
			if(Lawyers.m_Instance.HasLawyer())
			{
				if(Lawyers.m_Instance.CurrentLawyer() == 1)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.10f;
					SanctionResources(2, 0);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(4, 2, 0, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 2)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.15f;
					SanctionResources(2, 0.20f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(4, 2, 20, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 3)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.15f;
					SanctionResources(3, 0.30f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(4, 3, 30, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 4)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.25f;
					SanctionResources(3, 0.30f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(4, 3, 30, fine);
				}	
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 5)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.30f;
					SanctionResources(3, 0.35f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(4, 3, 35, fine);
				}
				GameController.instance.SetHasLawyer(false);
			}
			else
			{
				// Scale 4 without a lawyer: a 40% surcharge, so a total of 200 gives a fine of
				// 280, along with four races at -40% health.
				bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.4f;
				SanctionResources(4, 0.40f);
				fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
				DCUI.m_Instance.m_InfoPanelText.text = "Punishment: 4 races without weapons, -40% starting health or a fine of " + fine.ToString() + " gold coins";
				DCUI.m_Instance.EnableInfoPanel();
			}
			m_Punishment = Punishment.FineHandicap;
			fined = true;
			underPunishment = true;
			break;

		case 5:
			if(Lawyers.m_Instance.HasLawyer())
			{
				if(Lawyers.m_Instance.CurrentLawyer() == 1)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.10f;
					SanctionResources(3, 0.10f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(4, 3, 10, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 2)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.15f;
					SanctionResources(1, 0.15f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(4, 1, 15, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 3)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.2f;
					SanctionResources(2, 0.2f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(4, 2, 20, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 4)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.25f;
					SanctionResources(2, 0.25f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(4, 2, 25, fine);
				}	
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 5)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.3f;
					SanctionResources(2, 0.3f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(4, 2, 30, fine);
				}
				GameController.instance.SetHasLawyer(false);
			}
			else
			{
				// Scale 5 without a lawyer: a 50% surcharge, so a total of 200 gives a fine of
				// 300.
				bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.5f;
				SanctionResources(4, 0.50f);
				fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
				DCUI.m_Instance.m_InfoPanelText.text = "Punishment: 4 races without weapons and a -50% starting health or a fine of " + fine.ToString() + " gold coins";
				DCUI.m_Instance.EnableInfoPanel();
			}
			m_Punishment = Punishment.FineHandicap;
			fined = true;
			underPunishment = true;
			break;

		case 6:
			if(Lawyers.m_Instance.HasLawyer())
			{
				if(Lawyers.m_Instance.CurrentLawyer() == 1)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.15f;
					SanctionResources(2, 0.15f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(5, 2, 15, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 2)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.2f;
					SanctionResources(2, 0.2f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(5, 2, 20, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 3)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.25f;
					SanctionResources(3, 0.25f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(5, 3, 25, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 4)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.3f;
					SanctionResources(3, 0.3f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(5, 3, 30, fine);
				}	
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 5)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.35f;
					SanctionResources(3, 0.35f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleThreeMessage(5, 3, 35, fine);
				}
				GameController.instance.SetHasLawyer(false);
			}
			else
			{
				// Scale 6 without a lawyer: a 60% surcharge and five races at half health.
				bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.6f;
				SanctionResources(5, 0.50f);
				fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
				DCUI.m_Instance.m_InfoPanelText.text = "Punishment: 5 races without weapons and a -50% starting health or a fine of " + fine.ToString() + " gold coins";
				DCUI.m_Instance.EnableInfoPanel();
			}
			m_Punishment = Punishment.FineHandicap;
			fined = true;
			underPunishment = true;
			break;

		case 7:
			if(Lawyers.m_Instance.HasLawyer())
			{
				if(Lawyers.m_Instance.CurrentLawyer() == 1)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.2f;
					SanctionResources(5, 0.3f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					// minimumTimeLimit is set before the message so the text shows the same race
					// count that PayFine later applies.
					minimumTimeLimit = 2;
					ScaleSevenMessage(5, 30, minimumTimeLimit, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 2)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.25f;
					SanctionResources(5, 0.35f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					minimumTimeLimit = 2;
					ScaleSevenMessage(5, 35, minimumTimeLimit, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 3)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.30f;
					SanctionResources(5, 0.4f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					minimumTimeLimit = 3;
					ScaleSevenMessage(5, 40, minimumTimeLimit, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 4)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.30f;
					SanctionResources(5, 0.45f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					minimumTimeLimit = 3;
					ScaleSevenMessage(5, 45, minimumTimeLimit, fine);
				}	
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 5)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.40f;
					SanctionResources(5, 0.50f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					minimumTimeLimit = 3;
					ScaleSevenMessage(5, 50, minimumTimeLimit, fine);
				}
				GameController.instance.SetHasLawyer(false);
			}
			else
			{
				bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.5f;
				SanctionResources(6, 0.6f);
				fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
				minimumTimeLimit = 4;
				DCUI.m_Instance.m_InfoPanelText.text = "Punishment: 6 races without weapons, -60% starting health, or a fine of " + fine.ToString() + " gold coins to reduce number of races with restrictions to " + minimumTimeLimit.ToString() + " .You will also restart the competition";
				DCUI.m_Instance.EnableInfoPanel();
				// Only the no-lawyer path of scale 7 sets the competition to repeat; the lawyer
				// paths leave that flag alone.
				GameController.instance.SetRepeat(true);
			}

			// In a RepeatHandicap sentence, paying the fine shortens the sentence to
			// minimumTimeLimit instead of ending it.
			m_Punishment = Punishment.RepeatHandicap;
			fined = true;
			underPunishment = true;
			break;

		case 8:
			if(Lawyers.m_Instance.HasLawyer())
			{
				if(Lawyers.m_Instance.CurrentLawyer() == 1)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.25f;
					SanctionResources(6, 0.3f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					minimumTimeLimit = 3;
					ScaleSevenMessage(6, 30, minimumTimeLimit, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 2)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.3f;
					SanctionResources(6, 0.4f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					minimumTimeLimit = 3;
					ScaleSevenMessage(6, 40, minimumTimeLimit, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 3)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.35f;
					SanctionResources(7, 0.5f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					minimumTimeLimit = 4;
					ScaleSevenMessage(7, 50, minimumTimeLimit, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 4)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.4f;
					SanctionResources(7, 0.5f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					minimumTimeLimit = 4;
					ScaleSevenMessage(7, 50, minimumTimeLimit, fine);
				}	
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 5)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.45f;
					SanctionResources(7, 0.5f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					minimumTimeLimit = 4;
					ScaleSevenMessage(7, 50, minimumTimeLimit, fine);
				}
				GameController.instance.SetHasLawyer(false);
			}
			else
			{
				bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.5f;
				SanctionResources(7, 0.6f);
				fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
				// Scale 8 without a lawyer: seven races at -60% health, cut to five once the fine
				// is paid.
				minimumTimeLimit = 5;
				DCUI.m_Instance.m_InfoPanelText.text = "Punishment: 7 races without weapons and -60% starting health or a fine of " + fine.ToString() + " gold coinsto reduce the number of races with restrictions to " + minimumTimeLimit.ToString() + " and restarting the competition";
				DCUI.m_Instance.EnableInfoPanel();
				GameController.instance.SetRepeat(true);
			}
			
			m_Punishment = Punishment.RepeatHandicap;
			fined = true;
			underPunishment = true;
			break;

		case 9:
			if(Lawyers.m_Instance.HasLawyer())
			{
				if(Lawyers.m_Instance.CurrentLawyer() == 1)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.3f;
					SanctionResources(2, 0.3f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleNineMessage(2, 30, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 2)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.35f;
					SanctionResources(2, 0.35f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleNineMessage(2, 35, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 3)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.4f;
					SanctionResources(3, 0.4f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleNineMessage(3, 40, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 4)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.45f;
					SanctionResources(3, 0.45f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleNineMessage(3, 45, fine);
				}	
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 5)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.5f;
					SanctionResources(3, 0.5f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleNineMessage(3, 50, fine);
				}
				GameController.instance.SetHasLawyer(false);
			}
			else
			{
				bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.5f;
				SanctionResources(4, 0.5f);
				fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
				DCUI.m_Instance.m_InfoPanelText.text = "Punishment: 4 races without weapons, -50% starting health and a fine of " + fine.ToString() + " gold coins. You will also have to restart current competion";
				DCUI.m_Instance.EnableInfoPanel();
			}
			// Scales 9 and 10 set the competition to repeat on every path, with or without a
			// lawyer.
			GameController.instance.SetRepeat(true);
			fined = true;
			// A DemotionHandicap sentence keeps fined set until the fine is paid; until then
			// PunishmentHandling will not end the sentence and keeps placing the embargo.
			m_Punishment = Punishment.DemotionHandicap;
			underPunishment = true;
			break;
			
		case 10:
			if(Lawyers.m_Instance.HasLawyer())
			{
				if(Lawyers.m_Instance.CurrentLawyer() == 1)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.35f;
					SanctionResources(2, 0.3f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleNineMessage(2, 30, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 2)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.4f;
					SanctionResources(2, 0.35f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleNineMessage(2, 35, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 3)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.45f;
					SanctionResources(3, 0.4f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleNineMessage(3, 40, fine);
				}
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 4)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.5f;
					SanctionResources(3, 0.45f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleNineMessage(3, 45, fine);
				}	
				
				else if(Lawyers.m_Instance.CurrentLawyer() == 5)
				{
					bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.55f;
					SanctionResources(3, 0.4f);
					fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
					ScaleNineMessage(3, 40, fine);
				}
				GameController.instance.SetHasLawyer(false);
			}
			else
			{
				bettingF = BettingFraternity.m_Instance.totalAmountOfMoneyGiven * 0.6f;
				SanctionResources(4, 0.5f);
				fine = BettingFraternity.m_Instance.totalAmountOfMoneyGiven + bettingF;
				DCUI.m_Instance.m_InfoPanelText.text = "Punishment: 4 races without weapons, -50% starting health and a fine of " + fine.ToString() + " gold coins. You will also be have to restart the current competition.";
				DCUI.m_Instance.EnableInfoPanel();
			}

			GameController.instance.SetRepeat(true);
			fined = true;
			m_Punishment = Punishment.DemotionHandicap;
			underPunishment = true;
			break;


		// Any other scale passes no sentence, yet the two lines after the switch still mark a
		// sentence as started.
		default:
			break;
		}

		// Starting the sentence hands the race count to CareerManager; PunishmentHandling compares
		// that count with timeLimit.
		sentenceStarted = true;
		CareerManager.m_Instance.beginSentenceCount = true;
	}

	/// <summary>
	/// Reads the penalty again on each roll instead of caching it, so the roll uses the value at
	/// the investigation race.
	/// </summary>
	void SetScale()
	{
			offenseScale = BettingFraternity.m_Instance.OverallPenaltyF();
	}

	/// <summary>
	/// Only records the sanction; percentage is a fraction of starting health, for example 0.2 for
	/// -20%. The result is exposed through ResourcesSanctioned and HealthPercentage.
	/// </summary>
	void SanctionResources(int time, float percentage)
	{
		sanctionResource = true;
		timeLimit = time;
		healthPercentage = percentage;
	}

	/// <summary>
	/// Shows the charge notice and ends the investigation phase; charged itself is already set by
	/// Investigate, and the verdict follows one race later in UpdateDC.
	/// </summary>
	public void Charge()
	{
		investigationsStarted = false;
		DCUI.m_Instance.m_ChargedPanelText.text = "Upon Investigations, it has come to our realisation that you have engaged in some unlawful activities in relation to your dealings with the Betting Fraternity. As a result of these findings, you have been charged with unlawful dealings and will receive disciplinary actions. You have one race interval to hire a lawyer to represent you, pronouncing verdict";
		DCUI.m_Instance.EnableChargedPanel();
	}

	/// <summary>
	/// Re-arms the cycle for a new competition with a new warning race and cleared guards; any
	/// running sentence and its flags are left as they are.
	/// </summary>
	void NewCompetitionF()
	{
		SetTimeForRoutineInvestigation();

		newCompetition = false;
		investigationsOver = false;
		informedCharge = false;
		informedInvestigations = false;
	}

	void SetTimeForRoutineInvestigation()
	{
		// The int overload of Random.Range excludes the maximum, so this gives 2, 3 or 4.
		timeForIvestigation = Random.Range(2, 5);
	}

	/// <summary>
	/// Shows the scout's warning in the career UI and marks the investigation as under way;
	/// UpdateDC sets informedInvestigations afterwards so it appears once.
	/// </summary>
	void TellPlayerOfInvestigation()
	{
		CareerControl.instance.generalInfoText.text = "My sources inside the Disciplinary Committee, have told me the DC have begun investigations concerning dealings with the Betting Fraternity. If you have dealt with the Betting Fraternity, this might be a good time to go to the vault in search of an Investigation Pass or any other vault gift that might help you out";
		CareerControl.instance.generalInfoHeaderText.text = "Scout: DC Investigations";
		CareerControl.instance.EnableGeneralInfoPanel();
		CareerControl.instance.EnableCloseButton();
		investigationsStarted = true;
	}

	/// <summary>
	/// Takes the fine from net worth if the player can afford it, then applies the effect for the
	/// current punishment kind. Example: with a fine of 260 and a net worth of 300, 260 is taken;
	/// with a net worth of 250 only the refusal message is shown and nothing changes.
	/// </summary>
	public void PayFine()
	{
		if(PlayerData.Instance.NetWorth() >= fine)
		{
			PlayerData.Instance.TakeFromNetWorth(fine);
			switch(m_Punishment)
			{
			// Paying ends a FineHandicap sentence outright, resetting CareerManager's counter as
			// well as the sanction flags.
			case Punishment.FineHandicap:
				fined = false;
				dcPlacedEmbargo = false;
				sanctionResource = false;
				fine = 0;
				CareerManager.m_Instance.beginSentenceCount = false;
				CareerManager.m_Instance.timeSinceSentenceStarted = 0;
				sentenceStarted = false;
				underPunishment = false;
				BankUI.instance.msgPanelText.text = "Fine Paid. Punishment completed.";
				BankUI.instance.EnableMessagePanel();
				break;
			// Paying only shortens the sentence: the sanctions stay in place, and paidFine makes
			// PunishmentHandling check the shorter limit.
			case Punishment.RepeatHandicap:
				fined = false;
				paidFine = true;
				dcPlacedEmbargo = false;
				fine = 0;
				timeLimit = minimumTimeLimit;
				BankUI.instance.msgPanelText.text = "Fine Paid. Punishment reduced.";
				BankUI.instance.EnableMessagePanel();
				break;
			// Clearing fined lets PunishmentHandling end the sentence once its limit passes; the
			// player's embargo is lifted now only if the bank holds none of its own.
			case Punishment.DemotionHandicap:
				dcPlacedEmbargo = false;
				fined = false;
				fine = 0;
				if(!Bank.m_Instance.BankEmbargoF())
				{
					PlayerData.Instance.SetEmbargo(false);
					BankUI.instance.msgPanelText.text = "Fine Paid. Embargo Cleared.";
					BankUI.instance.EnableMessagePanel();
				}
				else
				{
					BankUI.instance.msgPanelText.text = "Fine Paid, but for embargo to be cleared you need to sort your issues out with the bank.";
					BankUI.instance.EnableMessagePanel();
				}
				break;
			}

			// Refreshes the bank display after any successful payment, whatever the punishment
			// kind.
			BankUI.instance.UpdateBankInfo();
		}

		else{
			BankUI.instance.msgPanelText.text = "You do not have enough gold coins to pay fine";
			BankUI.instance.EnableMessagePanel();
		}
	}

	/// <summary>
	/// Builds the lawyer-reduced text for scale 1; the one-race, 0% pair gets its own line instead
	/// of showing -0%.
	/// </summary>
	void ScaleOneMessage(int noOfRaces, int healthPerc)
	{
		DCUI.m_Instance.m_InfoPanelText.text = "Orignal Punishment: 2 races without the use of your weapons and -50% starting health";
		DCUI.m_Instance.m_InfoPanelText.text += "\n";
		DCUI.m_Instance.m_InfoPanelText.text += "Due to your lawyer's involvement, punishment has been reduced";
		DCUI.m_Instance.m_InfoPanelText.text += "\n\n";
		if(noOfRaces == 1 && healthPerc == 0)
		{
			DCUI.m_Instance.m_InfoPanelText.text += "New Punishment: 1 race without the use of your weapons and no reduction in starting health";
		}

		else
		{
			DCUI.m_Instance.m_InfoPanelText.text += "New Punishment: " + noOfRaces.ToString() + " race(s) without the use of your weapons " +
				" and -" + healthPerc.ToString() + "% starting health";
		}
		DCUI.m_Instance.EnableInfoPanel();
	}

	/// <summary>
	/// Builds the lawyer-reduced text for scale 2 against its default of three races at -50%
	/// health.
	/// </summary>
	void ScaleTwoMessage(int noOfRaces, int healthPerc)
	{
		DCUI.m_Instance.m_InfoPanelText.text = "Orignal Punishment: 3 races without the use of your weapons and -50% starting health";
		DCUI.m_Instance.m_InfoPanelText.text += "\n";
		DCUI.m_Instance.m_InfoPanelText.text += "Due to your lawyer's involvement, punishment has been reduced";
		DCUI.m_Instance.m_InfoPanelText.text += "\n\n";
		DCUI.m_Instance.m_InfoPanelText.text += "New Punishment: " + noOfRaces.ToString() + " race(s) without the use of your weapons " +
			" and -" + healthPerc.ToString() + "% starting health";

		DCUI.m_Instance.EnableInfoPanel();
	}

	/// <summary>
	/// Used for scales 3 to 6. The original race count comes from originalNo, the original fine
	/// shown is always the total plus 30%, and the reduced fine is passed in as money.
	/// </summary>
	void ScaleThreeMessage(int originalNo, int noOfRaces, int healthPerc, float money)
	{
		DCUI.m_Instance.m_InfoPanelText.text = "Orignal Punishment: " + originalNo.ToString() + "races without weapons and -50% starting health or a fine of " + ((0.3 * BettingFraternity.m_Instance.totalAmountOfMoneyGiven) + BettingFraternity.m_Instance.totalAmountOfMoneyGiven).ToString() + " gold coins";
		DCUI.m_Instance.m_InfoPanelText.text += "\n";
		DCUI.m_Instance.m_InfoPanelText.text += "Due to your lawyer's involvement, punishment has been reduced";
		DCUI.m_Instance.m_InfoPanelText.text += "\n\n";
		DCUI.m_Instance.m_InfoPanelText.text += "New Punishment : You can either go" + noOfRaces.ToString() + " race(s) without weapons and -" + healthPerc.ToString() + "% starting health or pay a fine of" +  money.ToString() + " gold coins";

		DCUI.m_Instance.EnableInfoPanel();
	}

	/// <summary>
	/// Used for scales 7 and 8; it shows the original fine as the total plus 60% and minimum as the
	/// race count left after paying.
	/// </summary>
	void ScaleSevenMessage(int noOfRaces, int healthPerc, int minimum, float money)
	{
		DCUI.m_Instance.m_InfoPanelText.text = "Orignal Punishment: 6 races without weapons and -60% starting health, or a fine of " + ((0.6 * BettingFraternity.m_Instance.totalAmountOfMoneyGiven) + BettingFraternity.m_Instance.totalAmountOfMoneyGiven).ToString() + " gold coins to reduce number of races with restrictions to " + minimum.ToString() + " . You will also restart the competition";
		DCUI.m_Instance.m_InfoPanelText.text += "\n";
		DCUI.m_Instance.m_InfoPanelText.text += "Due to your lawyer's involvement, punishment has been reduced";
		DCUI.m_Instance.m_InfoPanelText.text += "\n\n";
		DCUI.m_Instance.m_InfoPanelText.text += "New Punishment :" + noOfRaces.ToString() + " race(s) without weapons, -" + healthPerc.ToString() + "% starting health or pay a fine of " + money.ToString() + " gold coins and have the number of races to go without weapons and reduced health, reduced to" + minimum.ToString() + ".No restarting of competition";
		
		DCUI.m_Instance.EnableInfoPanel();
	}

	/// <summary>
	/// Used for scales 9 and 10; it shows the original fine as the total plus 60% and the reduced
	/// fine passed in as money.
	/// </summary>
	void ScaleNineMessage(int noOfRaces, int healthPerc, float money)
	{
		DCUI.m_Instance.m_InfoPanelText.text = "Orignal Punishment: 4 races without weapons, -50% starting health and a fine of " + ((0.6 * BettingFraternity.m_Instance.totalAmountOfMoneyGiven) + BettingFraternity.m_Instance.totalAmountOfMoneyGiven).ToString() + " gold coins. You will also have to restart the current competion.";
		DCUI.m_Instance.m_InfoPanelText.text += "\n";
		DCUI.m_Instance.m_InfoPanelText.text += "Due to your lawyer's involvement, punishment has been reduced";
		DCUI.m_Instance.m_InfoPanelText.text += "\n\n";
		DCUI.m_Instance.m_InfoPanelText.text += "New Punishment : " + noOfRaces.ToString() + " race(s) without weapons, -" + healthPerc.ToString() + "% starting health and pay a fine of " + money.ToString() + " gold coins  .Restarting of competition required.";
		
		DCUI.m_Instance.EnableInfoPanel();
	}

	/// <summary>
	/// Sets timeLimit directly, with no check against minimumTimeLimit or a running sentence.
	/// </summary>
	void ReduceTimeLimit(int no)
	{
		timeLimit = no;
	}

	/// <summary>
	/// Ends the sentence for the current kind once CareerManager.timeSinceSentenceStarted reaches
	/// the limit, then resets that counter, the sanction flags and sentenceStarted. Example: with
	/// timeLimit 3 the sentence ends on the first call after the counter reaches 3.
	/// </summary>
	void PunishmentHandling()
	{
		switch(m_Punishment)
		{
		case Punishment.Handicap:
			// A plain Handicap has no fine, so the race count alone decides the end.
			if(CareerManager.m_Instance.timeSinceSentenceStarted >= timeLimit)
			{
							sanctionResource = false;
							CareerManager.m_Instance.beginSentenceCount = false;
							CareerManager.m_Instance.timeSinceSentenceStarted = 0;
							sentenceStarted = false;
							underPunishment = false;

							DCUI.m_Instance.m_InfoPanelText.text = "Punishment completed.";
							DCUI.m_Instance.EnableInfoPanel();
						}
			break;

		case Punishment.FineHandicap:
				if(CareerManager.m_Instance.timeSinceSentenceStarted >= timeLimit){
					sanctionResource = false;
					CareerManager.m_Instance.beginSentenceCount = false;
					CareerManager.m_Instance.timeSinceSentenceStarted = 0;
					fined = false;
					dcPlacedEmbargo = false;
					underPunishment = false;

					// A FineHandicap sentence that runs its full course lifts the player's embargo
					// only when the bank has none; otherwise the message points the player to the
					// bank.
					if(!Bank.m_Instance.BankEmbargoF())
					{
						PlayerData.Instance.SetEmbargo(false);
						DCUI.m_Instance.m_InfoPanelText.text = "Punishment completed.";
						DCUI.m_Instance.EnableInfoPanel();
					}
					else
					{
						DCUI.m_Instance.m_InfoPanelText.text = "Punishment completed. Sort your issues out with the banks so the embargo can be removed.";
						DCUI.m_Instance.EnableInfoPanel();
					}

					sentenceStarted = false;
				}

				break;

		case Punishment.RepeatHandicap:
			// Unpaid, the full timeLimit applies. After payment this branch is skipped and the
			// paidFine branch below checks minimumTimeLimit, clearing paidFine when it ends.
			if(CareerManager.m_Instance.timeSinceSentenceStarted >= timeLimit && !paidFine)
			{
							sanctionResource = false;
							CareerManager.m_Instance.beginSentenceCount = false;
							CareerManager.m_Instance.timeSinceSentenceStarted = 0;
							sentenceStarted = false;
							fined = false;
							underPunishment = false;
							DCUI.m_Instance.m_InfoPanelText.text = "Punishment completed.";
							DCUI.m_Instance.EnableInfoPanel();
						}

						else if(paidFine)
						{
							if(CareerManager.m_Instance.timeSinceSentenceStarted >= minimumTimeLimit)
							{
								sanctionResource = false;
								CareerManager.m_Instance.beginSentenceCount = false;
								CareerManager.m_Instance.timeSinceSentenceStarted = 0;
								paidFine = false;
								fined = false;
								sentenceStarted = false;
								underPunishment = false;
								DCUI.m_Instance.m_InfoPanelText.text = "Punishment completed.";
								DCUI.m_Instance.EnableInfoPanel();
							}
						}
			break;

				case Punishment.DemotionHandicap:
				// While the fine is unpaid the sentence never ends, and each call places the
				// embargo again; once PayFine clears fined, the normal limit check ends the
				// sentence.
				if(CareerManager.m_Instance.timeSinceSentenceStarted >= timeLimit && !fined){
					sanctionResource = false;
					CareerManager.m_Instance.beginSentenceCount = false;
					CareerManager.m_Instance.timeSinceSentenceStarted = 0;
					sentenceStarted = false;
					underPunishment = false;
					DCUI.m_Instance.m_InfoPanelText.text = "Punishment completed.";
					DCUI.m_Instance.EnableInfoPanel();
				}

				if(fined){
					dcPlacedEmbargo = true;

					PlayerData.Instance.SetEmbargo(true);
				}

				break;
		}
	}

	public void SetNewCompetition(bool value)
	{
		// The next UpdateDC call reads this flag, before any other step.
		newCompetition = value;
	}

	public void SetPass(bool value)
	{
		// Arms the one-shot exemption that the next Investigate call uses up.
		invPass = value;
	}

	public bool DCEmbargo()
	{
		// Reports only the embargo this committee placed, not a bank embargo.
		return dcPlacedEmbargo;
	}

	public bool ResourcesSanctioned()
	{
		return sanctionResource;
	}

	public bool InvestigationsStartedF()
	{
		return investigationsStarted;
	}

	public bool BeenCharged()
	{
		return charged;
	}

	public float FineF()
	{
		return fine;
	}

	public bool BeenFined()
	{
		return fined;
	}

	public bool UnderPunishmentF()
	{
		return underPunishment;
	}

	public void SetUnderPunishment(bool value)
	{
		// Sets only the flag; the sentence, the sanctions and CareerManager's counter are left
		// untouched.
		underPunishment = value;
	}

	//Accessors for serializer
	public void DCLoadVariablesOne(bool chargedF, bool sentenceStartedF, bool sanctionResourceF, bool newCompetitionF,
	                               bool investigationsOverF, bool investigationsStartedF, bool finedF)
	{
		// Restores the flags that decide which phase UpdateDC is in. Loading only assigns fields;
		// it reruns no step and shows no panel.
		charged = chargedF;
		sentenceStarted = sentenceStartedF;
		sanctionResource = sanctionResourceF;
		newCompetition = newCompetitionF;
		investigationsOver = investigationsOverF;
		investigationsStarted = investigationsStartedF;
		fined = finedF;
	}

	public void DCLoadVariablesTwo(bool dcPlacedEmbargoF, bool paidFineF, bool invPassF, bool underPunishmentF,
	                               bool informedInvestigationsF, bool informedChargedF, int timeForInvestigationF)
	{
		// Restores the one-shot guards, the pass and the warning race; a race number outside 2 to
		// 4 is stored as given.
		dcPlacedEmbargo = dcPlacedEmbargoF;
		paidFine = paidFineF;
		invPass = invPassF;
		underPunishment = underPunishmentF;
		informedInvestigations = informedInvestigationsF;
		informedCharge = informedChargedF;
		timeForIvestigation = timeForInvestigationF;
	}

	public void DCLoadVariablesThree(Punishment punishmentF, int scaleF, float healthPercentageF,
	                                 float fineF, int timeLimitF, int minimumTimeLimitF)
	{
		// Restores the sentence's numbers; timeLimit and minimumTimeLimit are read again by
		// PunishmentHandling on the next UpdateDC call.
		m_Punishment = punishmentF;
		scale = scaleF;
		healthPercentage = healthPercentageF;
		fine = fineF;
		timeLimit = timeLimitF;
		minimumTimeLimit = minimumTimeLimitF;
	}

}
