/*
 * Runs the fifth championship through the shared CareerManager, with the same
 * UpdateState-then-InitialiseRace order as the other championships. Unlike C1 to C4,
 * SetChampProperties disables no buttons, and both PotentialOneOnOneCar and the second
 * AddSponsorCars argument use 1. Winning moves the manager to m_C6.
 */
using UnityEngine;

public class C5 : ICareer
{
    /// <summary>
    /// Race progress, flags and prize values all live in this shared manager.
    /// </summary>
    private readonly CareerManager m_CManager;

    /// <summary>
    /// SetRaceType sets this on each call that does not end the championship.
    /// </summary>
    public ChampStates.RaceType m_RaceType;

    private string c5Name = "Sika Championship";

    /// <summary>
    /// Most per-race amounts below are quarters of these totals (2800 / 4 = 700, 2500 / 4 = 625,
    /// 2200 / 4 = 550), and fourth place is 513 against 2050 / 4 = 512.5.
    /// </summary>
    private float m_C51Money = 2800.0f;
    private float m_C52Money = 2500.0f;
    private float m_C53Money = 2200.0f;
    private float m_C54Money = 2050.0f;
    private float firstPosMoney = 700.0f;
    private float secPosMoney = 625.0f;
    private float thirdPosMoney = 550.0f;
    private float fourthPosMoney = 513.0f;

    public C5(CareerManager manager)
    {
        m_CManager = manager;
    }

    /// <summary>
    /// There are no DisableChaosBtn or DisablePredatorBtn calls here, so the button states from
    /// before this call are left as they are.
    /// </summary>
    public void SetChampProperties()
    {
        m_CManager.m_ChampionshipName = c5Name;

        m_CManager.m_Champ1Money = m_C51Money;
        m_CManager.m_Champ2Money = m_C52Money;
        m_CManager.m_Champ3Money = m_C53Money;
        m_CManager.m_Champ4Money = m_C54Money;

        m_CManager.m_ChampRaceMoney1st = firstPosMoney;
        m_CManager.m_ChampRaceMoney2nd = secPosMoney;
        m_CManager.m_ChampRaceMoney3rd = thirdPosMoney;
        m_CManager.m_ChampRaceMoney4th = fourthPosMoney;
        // championshipXPLevel and competitionNo equal 5, and the gold bars, at 10, are twice that.
        m_CManager.championshipXPLevel = 5;
        m_CManager.competitionNo = 5;
        m_CManager.m_champ1GoldBars = 10;
    }

    /// <summary>
    /// With raceNo starting at 0 and noOfRaces 9, nine calls choose races and the tenth enters the
    /// completion branch, because raceNo is incremented after each choice.
    /// </summary>
    public void UpdateState()
    {
        if (m_CManager.raceNo == m_CManager.noOfRaces)
        {
            // Only first place calls ToC6, which sets m_CurrentChampionship to m_C6, and
            // SetCompC5(true). Any other place only marks the championship completed.
            if (m_CManager.FinalPositionF() == 1)
            {
                ToC6();
                m_CManager.SetCompC5(true);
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
                // The value here is 1, the lowest passed by any of these championships.
                CarsHolder.Instance.PotentialOneOnOneCar(1);

                OneOnOneCompMoney();

                OneOnOneScreen.m_Instance.oooMessageText.text = CarsHolder.Instance.playerOpponent.name + " wants a one on one challenge with entry money of " + m_CManager.m_OneOnOneMoney.ToString();
                OneOnOneScreen.m_Instance.Enable1on1Panel();
                m_CManager.m_RaceTypeName = "1 on 1 Race";
                SetOneOnOneBolean();
                break;
            case ChampStates.RaceType.SponsorRace:
                m_CManager.m_RaceTypeName = "Sponsor Race";
                // The number 5 picks this championship's sponsor income, and the three prize
                // amounts are read after it.
                Sponsors.m_Instance.GenerateRaceIncome(5);
                m_CManager.m_SR1Money = Sponsors.m_Instance.PrizeMoneyOne();
                m_CManager.m_SR2Money = Sponsors.m_Instance.PrizeMoneyTwo();
                m_CManager.m_SR3Money = Sponsors.m_Instance.PrizeMoneyThree();
                SetSponsorRaceBolean();
                m_CManager.sponsorRaceNo++;
                break;
        }

    }

    /// <summary>
    /// Flags are checked in the order cup, one-on-one, sponsor, and nothing is set up if none is
    /// true.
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
            // The second argument is 1 here, down from 3 in C1 and C2 and 2 in C3 and C4.
            CarsHolder.Instance.AddSponsorCars(2,1);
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

    /// <summary>
    /// This stays empty because the manager is already on this championship.
    /// </summary>
    public void ToC5() { }

    public void ToC6()
    {
        m_CManager.m_CurrentChampionship = m_CManager.m_C6;
    }

    /// <summary>
    /// Sponsor breakpoints take priority over one-on-one breakpoints, and any raceNo matching
    /// neither becomes a cup race.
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


        m_CManager.raceNo++;
    }

    /// <summary>
    /// This is the only method here that turns on isPosCheckNeeded, and it leaves exactly one race
    /// flag true.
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
    /// Six fees from 2800 to 3500 each have a 1 in 6 chance, giving a mean of 18550 / 6 ≈ 3091.67.
    /// </summary>
    private void OneOnOneCompMoney()
    {
        float entryMoney;

        int rndCheck = Random.Range(0, 6);

        if (rndCheck == 0)
            entryMoney = 2800.0f;
        else if (rndCheck == 1)
            entryMoney = 2900.0f;
        else if (rndCheck == 2)
            entryMoney = 3000.0f;
        else if (rndCheck == 3)
            entryMoney = 3150.0f;
        else if (rndCheck == 4)
        {   
            entryMoney = 3200.0f;
        }
        else
            entryMoney = 3500.0f;

        m_CManager.m_OneOnOneMoney = entryMoney;
    }
}
