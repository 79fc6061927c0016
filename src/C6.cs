/*
 * Runs one championship through the shared CareerManager. SetChampProperties copies this
 * championship's prize and level values into the manager. UpdateState either ends the championship
 * or picks the next race and prepares it. InitialiseRace then sets up the cars for the race type
 * UpdateState picked. All progress lives on the manager: raceNo, the cup and sponsor counters, and
 * the m_CR, m_OOO and m_SR flags, of which each race branch leaves exactly one true. UpdateState
 * has to run before InitialiseRace, because InitialiseRace only reads those flags.
 */
using UnityEngine;

public class C6 : ICareer {

	private readonly CareerManager m_CManager;
	public ChampStates.RaceType m_RaceType;

	private string c6Name = "Fenmevo Championship";
	private float m_C61Money = 3500.0f;
	private float m_C62Money = 3200.0f;
	private float m_C63Money = 3000.0f;
	private float m_C64Money = 2900.0f;
	/// <summary>
	/// Per-place cup race money, paid by the manager's ChampRaceResults; 2nd place with no scout
	/// cut earns 800.
	/// </summary>
	private float firstPosMoney = 875;
	private float secPosMoney = 800;
	private float thirdPosMoney = 750;
	private float fourthPosMoney = 725;

	public C6(CareerManager manager)
	{ 
		m_CManager = manager;
	}

	/// <summary>
	/// Also sets competitionNo to 6, which the manager's SetChampionship maps back to this object.
	/// </summary>
	public void SetChampProperties()
	{
		m_CManager.EnableChaosButton ();
		m_CManager.m_ChampionshipName = c6Name;
		m_CManager.m_Champ1Money = m_C61Money;
		m_CManager.m_Champ2Money = m_C62Money;
		m_CManager.m_Champ3Money = m_C63Money;
		m_CManager.m_Champ4Money = m_C64Money;
		m_CManager.m_ChampRaceMoney1st = firstPosMoney;
		m_CManager.m_ChampRaceMoney2nd = secPosMoney;
		m_CManager.m_ChampRaceMoney3rd = thirdPosMoney;
		m_CManager.m_ChampRaceMoney4th = fourthPosMoney;
		m_CManager.championshipXPLevel = 6;
		m_CManager.competitionNo = 6;
		m_CManager.m_champ1GoldBars = 12;
	}

	public void UpdateState()
	{
		// raceNo is compared before SetRaceType raises it. With noOfRaces at 10, values 0 to 9
		// start races and the call at 10 ends the championship. Only a final place of 1 marks this
		// championship completed.
		if (m_CManager.raceNo == m_CManager.noOfRaces)
		{
			if (m_CManager.FinalPositionF() == 1)
			{
				m_CManager.SetCompC6(true);
			}

			m_CManager.currentChampCompleted = true;
			m_CManager.ChampionshipCompleted();
		}
		else
		{
			SetRaceType();

			switch (m_RaceType)
			{
			case ChampStates.RaceType.ChampRace:
				m_CManager.m_RaceTypeName = "Cup Race";
				// champRaceNo is raised before the race loads, so the first cup race has 1 and the
				// manager's LoadRace reads scene index 0.
				m_CManager.champRaceNo++;
				SetChampRaceBolean();
				break;
				
			case ChampStates.RaceType.OneOnOne:
				{
				
					CarsHolder.Instance.PotentialOneOnOneCar(1);
					// The entry money must be set before the message below reads m_OneOnOneMoney.
					OneOnOneCompMoney();
				
					OneOnOneScreen.m_Instance.oooMessageText.text = CarsHolder.Instance.playerOpponent.name + " wants a one on one challenge with entry money of " + m_CManager.m_OneOnOneMoney.ToString ();
					OneOnOneScreen.m_Instance.Enable1on1Panel();
					m_CManager.m_RaceTypeName = "1 on 1 Race";
					
					SetOneOnOneBolean();
				}
				break;
				
			case ChampStates.RaceType.SponsorRace:
				m_CManager.m_RaceTypeName = "Sponsor Race";
				Sponsors.m_Instance.GenerateRaceIncome(6);
				m_CManager.m_SR1Money = Sponsors.m_Instance.PrizeMoneyOne();
				m_CManager.m_SR2Money = Sponsors.m_Instance.PrizeMoneyTwo();
				m_CManager.m_SR3Money = Sponsors.m_Instance.PrizeMoneyThree();
				SetSponsorRaceBolean();
				m_CManager.sponsorRaceNo++;
				break;
				
			default:
				break;
			}
		}
	}

	public void InitialiseRace()
	{
		// Only one branch runs, in this order; with no flag set, no race is set up.
		if (m_CManager.m_CR)
		{
			GameController.instance.InitialiseChampCars(4, 2);
		}
		else if (m_CManager.m_OOO)
		{
			CarsHolder.Instance.AddOneOnOneCars();
			GameController.instance.InitialiseOneOnOne(2, 2);
		}
		else if (m_CManager.m_SR)
		{
			CarsHolder.Instance.AddSponsorCars(2, 1);
			GameController.instance.InitialiseSponsorRace(3, 2);
		}
	}
	
	public void ToC1()
	{
		m_CManager.m_CurrentChampionship = m_CManager.m_C1;
	}

	public void ToC2()
	{
			m_CManager.m_CurrentChampionship = m_CManager.m_C2;
	}

	public void ToC3()
	{
			m_CManager.m_CurrentChampionship = m_CManager.m_C3;
	}

	public void ToC4()
	{
			m_CManager.m_CurrentChampionship = m_CManager.m_C4;
	}

	public void ToC5()
	{
			m_CManager.m_CurrentChampionship = m_CManager.m_C5;
	}

	public void ToC6()
	{

	}

	/// <summary>
	/// The first three break points give sponsor races and the last two give one-on-ones; any other
	/// raceNo is a cup race. If the five are distinct numbers below 10, a championship has 3
	/// sponsor, 2 one-on-one and 5 cup races, matching the manager's three sponsor and five cup
	/// scenes.
	/// </summary>
	private void SetRaceType()
	{
		if (m_CManager.raceNo == m_CManager.breakPoints[0] || m_CManager.raceNo == m_CManager.breakPoints[1] || m_CManager.raceNo == m_CManager.breakPoints[2])
		{
			m_RaceType = ChampStates.RaceType.SponsorRace;
		}
		else if (m_CManager.raceNo == m_CManager.breakPoints[3] || m_CManager.raceNo == m_CManager.breakPoints[4])
		{
			m_RaceType = ChampStates.RaceType.OneOnOne;
		}
		else
		{
			m_RaceType = ChampStates.RaceType.ChampRace;
		}

		m_CManager.raceNo++;
	}

	private void SetChampRaceBolean()
	{
		m_CManager.m_CR = true;
		m_CManager.m_OOO = false;
		m_CManager.m_SR = false;
		// Only cup races turn on the GameController's position check; the other two helpers turn
		// it off.
		GameController.instance.isPosCheckNeeded = true;
	}

	private void SetOneOnOneBolean()
	{
		m_CManager.m_CR = false;
		m_CManager.m_OOO = true;
		m_CManager.m_SR = false;
		GameController.instance.isPosCheckNeeded = false;
	}

	private void SetSponsorRaceBolean()
	{
		m_CManager.m_CR = false;
		m_CManager.m_OOO = false;
		m_CManager.m_SR = true;
		GameController.instance.isPosCheckNeeded = false;
	}
	
	private void OneOnOneCompMoney()
	{
		float entryMoney;
		int rndCheck;
		
		// The integer Random.Range excludes its upper bound, so rndCheck is 0 to 5. For example, 3
		// gives an entry of 4250, and entries span 3800 to 4500.
		rndCheck = Random.Range(0, 6);
		switch (rndCheck)
		{
			case 0:
			entryMoney = 3800;
			break;
			
			case 1:
			entryMoney = 3900;
			break;
			
			case 2:
			entryMoney = 4000;
			break;
			
			case 3:
			entryMoney = 4250;
			break;
			
			case 4:
			entryMoney = 4300;
			break;
			
			case 5:
			default:
			entryMoney = 4500;
			break;
		}
		
		m_CManager.m_OneOnOneMoney = entryMoney;
	}
}
