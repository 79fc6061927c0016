/*
 * Draws a sponsor's three objectives, their rewards and the race payouts, and writes them all into
 * the fields of the Sponsors object passed to the constructor, which is the only state it uses.
 * Every draw uses Unity's Random, so repeated calls give new values and overwrite the earlier
 * ones. The To methods hand the sponsorship over by pointing Sponsors' current-sponsor reference
 * at another sponsor object that Sponsors already holds. Nothing here reads the values back; other
 * code does that through the same Sponsors object.
 */
using UnityEngine;

/// <summary>
/// Sponsor state for Eno Ama Network, the entry sponsor that a new career signs with. It has the
/// same interface as Adei and Adofo with the lowest objectives, rewards and race payouts, and it
/// writes onto the shared Sponsors object.
/// </summary>
public class EnoAma : ISponsors
{
    /// <summary>
    /// Fixed at construction. Every method writes through it, so a null passed to the constructor
    /// fails on the first write.
    /// </summary>
    private readonly Sponsors m_Sponsors;

    public EnoAma(Sponsors sponsors)
    {
        this.m_Sponsors = sponsors;
    }

    /// <summary>
    /// Each call replaces obj1, obj2 and obj3 together, so drawing again discards the objectives
    /// drawn before.
    /// </summary>
    public void GenerateObjs()
    {
        // obj1 is drawn from 38, 36 or 34, each 4 below Adofo's options.
        int ranNo = Random.Range(0, 3);

        // Unity's integer Random.Range leaves out its upper bound, so ranNo is 0, 1 or 2, each as
        // likely as the others.
        if (ranNo == 0)
            m_Sponsors.obj1 = 38;
        else if (ranNo == 1)
            m_Sponsors.obj1 = 36;
        else
            m_Sponsors.obj1 = 34;

        // obj2 is 2 or 1, and obj3 is always 1.
        ranNo = Random.Range(0, 2);

        // Random.Range(0, 2) gives only 0 or 1, so obj2 is 2 or 1, each half the time.
        if (ranNo == 0)
            m_Sponsors.obj2 = 2;
        else
            m_Sponsors.obj2 = 1;

        m_Sponsors.obj3 = 1;
    }

    /// <summary>
    /// Rewards are drawn independently per objective from 200, 150 or 100.
    /// </summary>
    public void ObjRewards()
    {
        // Each objective gets its own roll, so a draw can come out as 200, 100 and 150 for obj1,
        // obj2 and obj3. A later objective is not bound to pay more or less than an earlier one.
        int ranNo = Random.Range(0, 3);
        if (ranNo == 0)
            m_Sponsors.obj1Reward = 200;
        else if (ranNo == 1)
            m_Sponsors.obj1Reward = 150;
        else
            m_Sponsors.obj1Reward = 100;

        ranNo = Random.Range(0, 3);
        if (ranNo == 0)
            m_Sponsors.obj2Reward = 200;
        else if (ranNo == 1)
            m_Sponsors.obj2Reward = 150;
        else
            m_Sponsors.obj2Reward = 100;

        ranNo = Random.Range(0, 3);
        if (ranNo == 0)
            m_Sponsors.obj3Reward = 200;
        else if (ranNo == 1)
            m_Sponsors.obj3Reward = 150;
        else
            m_Sponsors.obj3Reward = 100;
    }

    /// <summary>
    /// One roll picks a row for all three payouts. Each row is one row below Adofo's for the same
    /// compNo (1 to 6); any other compNo leaves the previous values unchanged.
    /// </summary>
    public void GenerateRaceIncome(int compNo)
    {
        // The roll is made before compNo is checked, so it is used up even when compNo matches no
        // case.
        int ranNo = Random.Range(0, 3);

        switch (compNo)
        {
            // In every case a higher ranNo gives the higher row, and within each row sR1 pays more
            // than sR2, which pays more than sR3. For example, ranNo 1 here gives 196, 147 and
            // 122.
            case 1:
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 182;
                    m_Sponsors.sR2Money = 137;
                    m_Sponsors.sR3Money = 112;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 196;
                    m_Sponsors.sR2Money = 147;
                    m_Sponsors.sR3Money = 122;
                }
                else
                {
                    m_Sponsors.sR1Money = 210;
                    m_Sponsors.sR2Money = 158;
                    m_Sponsors.sR3Money = 132;
                }
                break;
            case 2:
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 228;
                    m_Sponsors.sR2Money = 182;
                    m_Sponsors.sR3Money = 160;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 245;
                    m_Sponsors.sR2Money = 196;
                    m_Sponsors.sR3Money = 172;
                }
                else
                {
                    m_Sponsors.sR1Money = 262;
                    m_Sponsors.sR2Money = 210;
                    m_Sponsors.sR3Money = 184;
                }
                break;
            case 3:
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 273;
                    m_Sponsors.sR2Money = 228;
                    m_Sponsors.sR3Money = 204;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 294;
                    m_Sponsors.sR2Money = 245;
                    m_Sponsors.sR3Money = 220;
                }
                else
                {
                    m_Sponsors.sR1Money = 315;
                    m_Sponsors.sR2Money = 262;
                    m_Sponsors.sR3Money = 236;
                }
                break;
            case 4:
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 364;
                    m_Sponsors.sR2Money = 274;
                    m_Sponsors.sR3Money = 228;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 392;
                    m_Sponsors.sR2Money = 294;
                    m_Sponsors.sR3Money = 245;
                }
                else
                {
                    m_Sponsors.sR1Money = 420;
                    m_Sponsors.sR2Money = 316;
                    m_Sponsors.sR3Money = 262;
                }
                break;
            case 5:
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 455;
                    m_Sponsors.sR2Money = 364;
                    m_Sponsors.sR3Money = 273;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 490;
                    m_Sponsors.sR2Money = 392;
                    m_Sponsors.sR3Money = 294;
                }
                else
                {
                    m_Sponsors.sR1Money = 525;
                    m_Sponsors.sR2Money = 420;
                    m_Sponsors.sR3Money = 315;
                }
                break;
            case 6:
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 546;
                    m_Sponsors.sR2Money = 455;
                    m_Sponsors.sR3Money = 364;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 588;
                    m_Sponsors.sR2Money = 490;
                    m_Sponsors.sR3Money = 392;
                }
                else
                {
                    m_Sponsors.sR1Money = 630;
                    m_Sponsors.sR2Money = 525;
                    m_Sponsors.sR3Money = 420;
                }
                break;
            // Any compNo outside 1 to 6, zero and negative values included, writes nothing.
            default:
                break;
        }
    }

    /// <summary>
    /// Only the current-sponsor reference changes. The objectives, rewards and payouts in Sponsors
    /// keep the values Eno Ama wrote until other code redraws them.
    /// </summary>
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
        // Already the current sponsor.
    }

    /// <summary>
    /// As with the other switches, this only moves the reference and leaves the drawn values in
    /// place.
    /// </summary>
    public void ToNoSponsor()
    {
        m_Sponsors.m_CurrentSponsor = m_Sponsors.m_NoSponsor;
    }
}
