/*
 * Controls the fourth championship through the shared CareerManager, using the same flow as the
 * earlier championships with larger amounts. SetChampProperties fills in the manager, UpdateState
 * ends the championship or picks and prepares the next race from raceNo and breakPoints, and
 * InitialiseRace uses the resulting flags to build the race. Finishing first switches the manager
 * to m_C5.
 */
using UnityEngine;

public class C4 : ICareer
{
    /// <summary>
    /// The manager holds all race counters and flags, and this class only reads and updates them.
    /// </summary>
    private readonly CareerManager m_CManager;

    /// <summary>
    /// SetRaceType overwrites this before each switch in UpdateState.
    /// </summary>
    public ChampStates.RaceType m_RaceType;

    private string c4Name = "Opoku Ware Championship";

    /// <summary>
    /// The per-race amounts below are exact quarters of these totals: 1900 / 4 = 475, 1600 / 4 =
    /// 400, 1300 / 4 = 325 and 1000 / 4 = 250.
    /// </summary>
    private float m_C41Money = 1900.0f;
    private float m_C42Money = 1600.0f;
    private float m_C43Money = 1300.0f;
    private float m_C44Money = 1000.0f;
    private float firstPosMoney = 475.0f;
    private float secPosMoney = 400.0f;
    private float thirdPosMoney = 325.0f;
    private float fourthPosMoney = 250.0f;

    public C4(CareerManager manager)
    {
        m_CManager = manager;
    }

    public void SetChampProperties()
    {
        // The two button calls run in the opposite order from C1 to C3, and both come before any
        // prize values are written.
        m_CManager.DisablePredatorBtn();
        m_CManager.DisableChaosBtn();

        m_CManager.m_ChampionshipName = c4Name;

        m_CManager.m_Champ1Money = m_C41Money;
        m_CManager.m_Champ2Money = m_C42Money;
        m_CManager.m_Champ3Money = m_C43Money;
        m_CManager.m_Champ4Money = m_C44Money;

        m_CManager.m_ChampRaceMoney1st = firstPosMoney;
        m_CManager.m_ChampRaceMoney2nd = secPosMoney;
        m_CManager.m_ChampRaceMoney3rd = thirdPosMoney;
        m_CManager.m_ChampRaceMoney4th = fourthPosMoney;
        // championshipXPLevel and competitionNo equal 4, and the gold bars, at 8, are twice that.
        m_CManager.championshipXPLevel = 4;
        m_CManager.competitionNo = 4;
        m_CManager.m_champ1GoldBars = 8;
    }

    /// <summary>
    /// The end check uses raceNo before SetRaceType increments it. For example, with noOfRaces 12,
    /// the thirteenth call from raceNo 0 completes the championship.
    /// </summary>
    public void UpdateState()
    {
        if (m_CManager.raceNo == m_CManager.noOfRaces)
        {
            // Only first place calls ToC5, which switches to m_C5, and SetCompC4(true). Other
            // finishes leave the current championship unchanged.
            if (m_CManager.FinalPositionF() == 1)
            {
                ToC5();
                m_CManager.SetCompC4(true);
            }

            m_CManager.currentChampCompleted = true;
            m_CManager.ChampionshipCompleted();
            return;
        }
        SetRaceType();
        switch (m_RaceType)
        {
            case ChampStates.RaceType.ChampRace:
                m_CManager.m_RaceTypeName = "Cup Race";
                m_CManager.champRaceNo++;
                SetChampRaceBolean();
                break;
            case ChampStates.RaceType.OneOnOne:
                // The argument is 2, as in C3, and this call precedes the message that reads
                // playerOpponent.
                CarsHolder.Instance.PotentialOneOnOneCar(2);

                OneOnOneCompMoney();

                OneOnOneScreen.m_Instance.oooMessageText.text = CarsHolder.Instance.playerOpponent.name + " wants a one on one challenge with entry money of " + m_CManager.m_OneOnOneMoney.ToString();
                OneOnOneScreen.m_Instance.Enable1on1Panel();
                m_CManager.m_RaceTypeName = "1 on 1 Race";
                SetOneOnOneBolean();
                break;
            case ChampStates.RaceType.SponsorRace:
                m_CManager.m_RaceTypeName = "Sponsor Race";
                // The number 4 selects this championship for the sponsor income, which is read
                // back right after.
                Sponsors.m_Instance.GenerateRaceIncome(4);
                m_CManager.m_SR1Money = Sponsors.m_Instance.PrizeMoneyOne();
                m_CManager.m_SR2Money = Sponsors.m_Instance.PrizeMoneyTwo();
                m_CManager.m_SR3Money = Sponsors.m_Instance.PrizeMoneyThree();
                SetSponsorRaceBolean();
                m_CManager.sponsorRaceNo++;
                break;
        }

    }

    /// <summary>
    /// The order of the flag tests decides the setup, and at most one flag is true after
    /// UpdateState.
    /// </summary>
    public void InitialiseRace()
    {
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
            CarsHolder.Instance.AddSponsorCars(2,2);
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

    /// <summary>
    /// This is empty because the manager is already on this championship.
    /// </summary>
    public void ToC4() { }

    public void ToC5()
    {
        m_CManager.m_CurrentChampionship = m_CManager.m_C5;
    }

    public void ToC6()
    {
        m_CManager.m_CurrentChampionship = m_CManager.m_C6;
    }

    /// <summary>
    /// A raceNo found in breakPoints[0..2] gives a sponsor race; otherwise one found in [3..4]
    /// gives a one-on-one. Anything else becomes a cup race.
    /// </summary>
    private void SetRaceType()
    {
        if (m_CManager.raceNo == m_CManager.breakPoints[0] || m_CManager.raceNo == m_CManager.breakPoints[1]
            || m_CManager.raceNo == m_CManager.breakPoints[2])
            m_RaceType = ChampStates.RaceType.SponsorRace;
        else if (m_CManager.raceNo == m_CManager.breakPoints[3] || m_CManager.raceNo == m_CManager.breakPoints[4])
            m_RaceType = ChampStates.RaceType.OneOnOne;
        else
            m_RaceType = ChampStates.RaceType.ChampRace;


        // Every race type advances raceNo, so noOfRaces covers all of them.
        m_CManager.raceNo++;
    }

    /// <summary>
    /// Setting one flag and clearing the other two keeps InitialiseRace on a single branch.
    /// </summary>
    private void SetChampRaceBolean()
    {
        m_CManager.m_CR = true;
        m_CManager.m_OOO = false;
        m_CManager.m_SR = false;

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

    /// <summary>
    /// This returns one of six fees from 1800 to 2400 with equal odds, averaging 12400 / 6 ≈
    /// 2066.67.
    /// </summary>
    private void OneOnOneCompMoney()
    {
        float entryMoney;

        int rndCheck = Random.Range(0, 6);

        if (rndCheck == 0)
            entryMoney = 1800.0f;
        else if (rndCheck == 1)
            entryMoney = 1900.0f;
        else if (rndCheck == 2)
            entryMoney = 2000.0f;
        else if (rndCheck == 3)
            entryMoney = 2100.0f;
        else if (rndCheck == 4)
            entryMoney = 2200.0f;
        else
            entryMoney = 2400.0f;

        m_CManager.m_OneOnOneMoney = entryMoney;
    }
}
