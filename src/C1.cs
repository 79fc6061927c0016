/*
 * Runs the first career championship by reading and writing a shared CareerManager.
 * SetChampProperties loads its name, prize amounts, level numbers and gold bars into the manager.
 * UpdateState either finishes the championship or picks the next race type from raceNo and the
 * manager's breakPoints. InitialiseRace then builds that race from the m_CR, m_OOO and m_SR flags,
 * so UpdateState has to run first. One-on-one races draw a random entry fee, and winning the
 * championship switches the manager to m_C2.
 */
using UnityEngine;

public class C1 : ICareer
{
    /// <summary>
    /// All race progress lives in the manager's fields, not in this class, so the other
    /// championship classes built on the same manager see the same counters.
    /// </summary>
    private readonly CareerManager m_CManager;

    /// <summary>
    /// SetRaceType writes this on every UpdateState call that does not end the championship, and
    /// the switch reads it right after. It keeps its last value once the championship ends.
    /// </summary>
    public ChampStates.RaceType m_RaceType;

    private string c1Name = "Sankofa Championship";

    /// <summary>
    /// SetChampProperties copies these to m_Champ1Money to m_Champ4Money, falling from 700 to 200.
    /// </summary>
    private float m_C11Money = 700.0f;
    private float m_C12Money = 550.0f;
    private float m_C13Money = 400.0f;
    private float m_C14Money = 200.0f;
    /// <summary>
    /// These per-race amounts are not a fixed share of the totals above: 175 is 700 / 4, but third
    /// place gets 80 rather than 400 / 4 = 100.
    /// </summary>
    private float firstPosMoney = 175.0f;
    private float secPosMoney = 138.0f;
    private float thirdPosMoney = 80.0f;
    private float fourthPosMoney = 50.0f;

    public C1(CareerManager manager)
    {
        m_CManager = manager;
    }

    /// <summary>
    /// This only writes manager fields and button states and never touches raceNo or the race
    /// counters, so calling it again sets the same values.
    /// </summary>
    public void SetChampProperties()
    {
        m_CManager.DisableChaosBtn();
        m_CManager.DisablePredatorBtn();

        m_CManager.m_ChampionshipName = c1Name;

        m_CManager.m_Champ1Money = m_C11Money;
        m_CManager.m_Champ2Money = m_C12Money;
        m_CManager.m_Champ3Money = m_C13Money;
        m_CManager.m_Champ4Money = m_C14Money;

        m_CManager.m_ChampRaceMoney1st = firstPosMoney;
        m_CManager.m_ChampRaceMoney2nd = secPosMoney;
        m_CManager.m_ChampRaceMoney3rd = thirdPosMoney;
        m_CManager.m_ChampRaceMoney4th = fourthPosMoney;

        // championshipXPLevel and competitionNo both equal this championship's number, and the
        // gold bars are twice it: 2 here, rising to 10 in C5.
        m_CManager.championshipXPLevel = 1;
        m_CManager.competitionNo = 1;
        m_CManager.m_champ1GoldBars = 2;
    }

    /// <summary>
    /// The end check runs before SetRaceType increments raceNo, so it fires on the call after the
    /// last race was chosen. With raceNo starting at 0 and noOfRaces 10, the calls at 0 to 9 set up
    /// races and the eleventh call finishes.
    /// </summary>
    public void UpdateState()
    {
        if (m_CManager.raceNo == m_CManager.noOfRaces)
        {
            // Only a final position of 1 moves the manager to m_C2 and records this championship
            // through SetCompC1. Any other result leaves m_CurrentChampionship unchanged, but the
            // championship is still marked completed below.
            if (m_CManager.FinalPositionF() == 1)
            {
                ToC2();
                m_CManager.SetCompC1(true);
            }

            m_CManager.currentChampCompleted = true;
            m_CManager.ChampionshipCompleted();
            // Returning here skips SetRaceType, so raceNo does not move past noOfRaces.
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
                // This runs before the message below reads CarsHolder.Instance.playerOpponent. Its
                // argument is 3 here and in C2, 2 in C3 and C4, and 1 in C5.
                CarsHolder.Instance.PotentialOneOnOneCar(3);

                // This has to come before the message text, which prints the m_OneOnOneMoney set
                // by this call.
                OneOnOneCompMoney();

                OneOnOneScreen.m_Instance.oooMessageText.text = CarsHolder.Instance.playerOpponent.name + " wants a one on one challenge with entry money of " + m_CManager.m_OneOnOneMoney.ToString();
                
                // The rules text is added at most once because notFirst1on1 is set right after.
                // Among these championships, only this class checks the flag.
                if(!m_CManager.notFirst1on1)
                {
                    OneOnOneScreen.m_Instance.oooMessageText.text += "\n";
                OneOnOneScreen.m_Instance.oooMessageText.text += " Since this is your first ever one on one let me explain the rules to you. Simply put, if you accept, you pay the entry money which is also paid by your opponent, serving as the price money. Winner takes all the money and loser, looses entry money paid.";
                    m_CManager.notFirst1on1 = true;
                }
                
                
                OneOnOneScreen.m_Instance.Enable1on1Panel();
                m_CManager.m_RaceTypeName = "1 on 1 Race";
                SetOneOnOneBolean();
                break;
            case ChampStates.RaceType.SponsorRace:
                m_CManager.m_RaceTypeName = "Sponsor Race";
                // The championship number 1 goes in, and the three prize amounts are read only
                // after this call.
                Sponsors.m_Instance.GenerateRaceIncome(1);
                m_CManager.m_SR1Money = Sponsors.m_Instance.PrizeMoneyOne();
                m_CManager.m_SR2Money = Sponsors.m_Instance.PrizeMoneyTwo();
                m_CManager.m_SR3Money = Sponsors.m_Instance.PrizeMoneyThree();
                SetSponsorRaceBolean();
                m_CManager.sponsorRaceNo++;
                break;
        }

    }

    /// <summary>
    /// The flags set by UpdateState are tested in the order cup, one-on-one, sponsor. Each flag
    /// method sets exactly one of them, so one branch runs; if none is true, nothing is set up.
    /// </summary>
    public void InitialiseRace()
    {
        if (m_CManager.m_CR)
        {
            GameController.instance.InitialiseChampCars(4, 2);
        }
        else if (m_CManager.m_OOO)
        {
            // Cars are added to CarsHolder before GameController sets up the race, and the sponsor
            // branch follows the same order.
            CarsHolder.Instance.AddOneOnOneCars();
            GameController.instance.InitialiseOneOnOne(2, 2);
        }
        else if (m_CManager.m_SR)
        {
            CarsHolder.Instance.AddSponsorCars(2,3);
            GameController.instance.InitialiseSponsorRace(3, 2);
        }
    }

    /// <summary>
    /// This is empty because the manager is already on this championship. Within this class, only
    /// ToC2 is called, on a first-place finish.
    /// </summary>
    public void ToC1() { }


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
        m_CManager.m_CurrentChampionship = m_CManager.m_C6;
    }

    /// <summary>
    /// Sponsor breakpoints are checked first, so a raceNo found in both groups becomes a sponsor
    /// race. For example, with breakPoints {2, 4, 6, 3, 5}, raceNo 3 gives a one-on-one and raceNo
    /// 1 gives a cup race. A cup race reads all five entries, so breakPoints needs at least five.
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

        // raceNo advances for every race type, so noOfRaces counts sponsor and one-on-one races as
        // well as cup races.
        m_CManager.raceNo++;
    }

    /// <summary>
    /// Each of the three flag methods sets exactly one of m_CR, m_OOO and m_SR, which keeps them
    /// exclusive for InitialiseRace. Only a cup race turns on isPosCheckNeeded.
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
    /// This stores one of six fixed entry fees on the manager, replacing any earlier one-on-one
    /// amount.
    /// </summary>
    private void OneOnOneCompMoney()
    {
        float entryMoney;

        // The integer Random.Range excludes its max, so rndCheck is 0 to 5 and each amount has a 1 in
        // 6 chance. The mean is 2305 / 6 ≈ 384.17.
        int rndCheck = Random.Range(0, 6);

        if (rndCheck == 0)
            entryMoney = 300.0f;
        else if (rndCheck == 1)
            entryMoney = 320.0f;
        else if (rndCheck == 2)
            entryMoney = 350.0f;
        else if (rndCheck == 3)
            entryMoney = 390.0f;
        else if (rndCheck == 4)
            entryMoney = 420.0f;
        else
            entryMoney = 525.0f;

        m_CManager.m_OneOnOneMoney = entryMoney;
    }
}
