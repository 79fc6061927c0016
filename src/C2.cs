/*
 * Runs the second championship through the shared CareerManager, in the same pattern as C1 but
 * with higher prize and entry amounts. SetChampProperties loads the values, UpdateState ends the
 * championship or chooses the next race from raceNo and breakPoints, and InitialiseRace builds the
 * chosen race from the three flags UpdateState left. A first-place finish moves the manager to
 * m_C3.
 */
using UnityEngine;

public class C2 : ICareer
{
    /// <summary>
    /// Every counter and flag this class uses belongs to this shared manager, so nothing about race
    /// progress is kept here.
    /// </summary>
    private readonly CareerManager m_CManager;

    /// <summary>
    /// This is recomputed by SetRaceType on each non-final UpdateState call, before the switch
    /// reads it.
    /// </summary>
    public ChampStates.RaceType m_RaceType;

    private string c2Name = "Obiri Championship";

    /// <summary>
    /// The per-race amounts below are close to quarters of these totals: 200 = 800 / 4, 155 = 620 /
    /// 4 and 125 = 500 / 4, while first place pays 265 against 1050 / 4 = 262.5.
    /// </summary>
    private float m_C21Money = 1050.0f;
    private float m_C22Money = 800.0f;
    private float m_C23Money = 620.0f;
    private float m_C24Money = 500.0f;
    private float firstPosMoney = 265.0f;
    private float secPosMoney = 200.0f;
    private float thirdPosMoney = 155.0f;
    private float fourthPosMoney = 125.0f;

    public C2(CareerManager manager)
    {
        m_CManager = manager;
    }

    public void SetChampProperties()
    {
        m_CManager.DisableChaosBtn();
        m_CManager.DisablePredatorBtn();

        m_CManager.m_ChampionshipName = c2Name;

        m_CManager.m_Champ1Money = m_C21Money;
        m_CManager.m_Champ2Money = m_C22Money;
        m_CManager.m_Champ3Money = m_C23Money;
        m_CManager.m_Champ4Money = m_C24Money;

        m_CManager.m_ChampRaceMoney1st = firstPosMoney;
        m_CManager.m_ChampRaceMoney2nd = secPosMoney;
        m_CManager.m_ChampRaceMoney3rd = thirdPosMoney;
        m_CManager.m_ChampRaceMoney4th = fourthPosMoney;
        // championshipXPLevel and competitionNo both equal 2, and the gold bars, at 4, are twice
        // that.
        m_CManager.championshipXPLevel = 2;
        m_CManager.competitionNo = 2;
        m_CManager.m_champ1GoldBars = 4;
    }

    /// <summary>
    /// The end test comes before raceNo is incremented. With noOfRaces 8 and raceNo starting at 0,
    /// eight calls choose races and the ninth completes the championship.
    /// </summary>
    public void UpdateState()
    {
        if (m_CManager.raceNo == m_CManager.noOfRaces)
        {
            // Only first place calls ToC3, which switches to m_C3, and SetCompC2(true). Otherwise
            // the manager stays on this championship, though the championship is still flagged
            // completed.
            if (m_CManager.FinalPositionF() == 1)
            {
                ToC3();
                m_CManager.SetCompC2(true);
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
                // Unlike C1, no first-time rules explanation is added to the challenge message
                // here.
                CarsHolder.Instance.PotentialOneOnOneCar(3);

                // This sets m_OneOnOneMoney, which the message on the next line prints, so it must
                // run first.
                OneOnOneCompMoney();

                OneOnOneScreen.m_Instance.oooMessageText.text = CarsHolder.Instance.playerOpponent.name + " wants a one on one challenge with entry money of " + m_CManager.m_OneOnOneMoney.ToString();
                OneOnOneScreen.m_Instance.Enable1on1Panel();
                m_CManager.m_RaceTypeName = "1 on 1 Race";
                SetOneOnOneBolean();
                break;
            case ChampStates.RaceType.SponsorRace:
                m_CManager.m_RaceTypeName = "Sponsor Race";
                // The number 2 selects this championship's sponsor income, and the prize reads
                // follow this call.
                Sponsors.m_Instance.GenerateRaceIncome(2);
                m_CManager.m_SR1Money = Sponsors.m_Instance.PrizeMoneyOne();
                m_CManager.m_SR2Money = Sponsors.m_Instance.PrizeMoneyTwo();
                m_CManager.m_SR3Money = Sponsors.m_Instance.PrizeMoneyThree();
                SetSponsorRaceBolean();
                m_CManager.sponsorRaceNo++;
                break;
        }

    }

    /// <summary>
    /// Only the first true flag, in the order m_CR, m_OOO, m_SR, picks the race setup. If all three
    /// are false, no race is set up.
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
            CarsHolder.Instance.AddSponsorCars(2, 3);
            GameController.instance.InitialiseSponsorRace(3, 2);
        }
    }

    public void ToC1()
    {
        m_CManager.m_CurrentChampionship = m_CManager.m_C1;
    }

    /// <summary>
    /// This is empty since this is already the current championship.
    /// </summary>
    public void ToC2() { }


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
    /// A raceNo equal to breakPoints[0], [1] or [2] gives a sponsor race, even if it also equals
    /// [3] or [4]. A cup race needs all five entries to be readable.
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


        // This increments raceNo for all three race types, so the end test in UpdateState counts
        // every race.
        m_CManager.raceNo++;
    }

    /// <summary>
    /// Exactly one flag ends up true, and only cup races ask GameController for a position check.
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
    /// Each of 500, 525, 570, 600, 615 and 700 has a 1 in 6 chance, giving a mean of 3510 / 6 =
    /// 585.
    /// </summary>
    private void OneOnOneCompMoney()
    {
        float entryMoney;

        int rndCheck = Random.Range(0, 6);

        if (rndCheck == 0)
            entryMoney = 500.0f;
        else if (rndCheck == 1)
            entryMoney = 525.0f;
        else if (rndCheck == 2)
            entryMoney = 570.0f;
        else if (rndCheck == 3)
            entryMoney = 600.0f;
        else if (rndCheck == 4)
            entryMoney = 615.0f;
        else
            entryMoney = 700.0f;

        m_CManager.m_OneOnOneMoney = entryMoney;
    }
}
