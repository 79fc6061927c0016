/// <summary>
/// The state before the player has signed with any sponsor: no objectives, no rewards and no
/// sponsor race payouts.
/// </summary>
public class NoSponsor : ISponsors
{
    private readonly Sponsors m_Sponsors;

    public NoSponsor(Sponsors sponsors)
    {
        this.m_Sponsors = sponsors;
    }

    public void GenerateObjs()
    {
        m_Sponsors.obj1 = 0;
        m_Sponsors.obj2 = 0;
        m_Sponsors.obj3 = 0;
    }

    public void ObjRewards()
    {
        m_Sponsors.obj1Reward = 0;
        m_Sponsors.obj2Reward = 0;
        m_Sponsors.obj3Reward = 0;
    }

    /// <summary>
    /// Without a sponsor, sponsor races pay nothing.
    /// </summary>
    public void GenerateRaceIncome(int compNo)
    {
        m_Sponsors.sR1Money = 0;
        m_Sponsors.sR2Money = 0;
        m_Sponsors.sR3Money = 0;
    }

    public void ToAdei()
    {
        m_Sponsors.m_CurrentSponsor = m_Sponsors.m_Adei;
    }

    public void ToAdofo()
    {
        m_Sponsors.m_CurrentSponsor = m_Sponsors.m_Adofo;
    }

    public void ToEnoAma()
    {
        m_Sponsors.m_CurrentSponsor = m_Sponsors.m_EnoAma;
    }

    public void ToNoSponsor()
    {
        // Already the current state.
    }
}
