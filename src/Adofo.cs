/*
 * Provides a second sponsor's randomized terms in the same shape as Adei, writing objective
 * targets, objective rewards and race amounts straight into the shared Sponsors object. Compared
 * with Adei, its targets and rewards are drawn from smaller values, and its third objective has
 * only two possible targets. Each call rolls UnityEngine.Random again, so values change on every
 * call. Switching sponsors means replacing m_CurrentSponsor on Sponsors with one of the other
 * instances it holds, after which calls made through that field reach a different implementation.
 */
using UnityEngine;

public class Adofo : ISponsors
{
    /// <summary>
    /// Every generator writes into this object. It is set once in the constructor and never
    /// reassigned.
    /// </summary>
    private readonly Sponsors m_Sponsors;

    public Adofo(Sponsors sponsors)
    {
        this.m_Sponsors = sponsors;
    }

    public void GenerateObjs()
    {
        // Random.Range(0, 3) returns 0, 1 or 2, so obj1 becomes 42, 40 or 38 with equal odds.
        int ranNo = Random.Range(0, 3);

        if (ranNo == 0)
            m_Sponsors.obj1 = 42;
        else if (ranNo == 1)
            m_Sponsors.obj1 = 40;
        else
            m_Sponsors.obj1 = 38;

        ranNo = Random.Range(0, 3);

        if (ranNo == 0)
            m_Sponsors.obj2 = 3;
        else if (ranNo == 1)
            m_Sponsors.obj2 = 2;
        else
            m_Sponsors.obj2 = 1;

        // Unlike the first two objectives, this roll uses Random.Range(0, 2), which gives only 0
        // or 1. So obj3 is 2 or 1 with even odds and never reaches 3.
        ranNo = Random.Range(0, 2);

        if (ranNo == 0)
            m_Sponsors.obj3 = 2;
        else
            m_Sponsors.obj3 = 1;
    }

    public void ObjRewards()
    {
        // Each of the three rewards gets its own roll. A roll of 1 on all three gives 250 each,
        // while mixed rolls such as 0, 2 and 1 give 320, 180 and 250.
        int ranNo = Random.Range(0, 3);
        if (ranNo == 0)
            m_Sponsors.obj1Reward = 320;
        else if (ranNo == 1)
            m_Sponsors.obj1Reward = 250;
        else
            m_Sponsors.obj1Reward = 180;

        ranNo = Random.Range(0, 3);
        if (ranNo == 0)
            m_Sponsors.obj2Reward = 320;
        else if (ranNo == 1)
            m_Sponsors.obj2Reward = 250;
        else
            m_Sponsors.obj2Reward = 180;

        ranNo = Random.Range(0, 3);
        if (ranNo == 0)
            m_Sponsors.obj3Reward = 320;
        else if (ranNo == 1)
            m_Sponsors.obj3Reward = 250;
        else
            m_Sponsors.obj3Reward = 180;
    }

    public void GenerateRaceIncome(int compNo)
    {
        // All three amounts share this roll, so for compNo 4 a roll of 0 sets 392, 294 and 245
        // together.
        int ranNo = Random.Range(0, 3);

        // Values of compNo outside 1 to 6 reach the empty default and leave the race amounts from
        // an earlier call in place. In every branch the three amounts are set from largest to
        // smallest, and for a given roll they grow as compNo grows.
        switch (compNo)
        {
            case 1: // we do comp 1
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 196;
                    m_Sponsors.sR2Money = 147;
                    m_Sponsors.sR3Money = 122;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 210;
                    m_Sponsors.sR2Money = 158;
                    m_Sponsors.sR3Money = 132;
                }
                else
                {
                    m_Sponsors.sR1Money = 224;
                    m_Sponsors.sR2Money = 168;
                    m_Sponsors.sR3Money = 140;
                }
                break;
            case 2: // we do comp 4
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 245;
                    m_Sponsors.sR2Money = 196;
                    m_Sponsors.sR3Money = 172;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 262;
                    m_Sponsors.sR2Money = 210;
                    m_Sponsors.sR3Money = 184;
                }
                else
                {
                    m_Sponsors.sR1Money = 280;
                    m_Sponsors.sR2Money = 224;
                    m_Sponsors.sR3Money = 196;
                }
                break;
            case 3: // we do comp 7
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 294;
                    m_Sponsors.sR2Money = 245;
                    m_Sponsors.sR3Money = 220;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 315;
                    m_Sponsors.sR2Money = 262;
                    m_Sponsors.sR3Money = 236;
                }
                else
                {
                    m_Sponsors.sR1Money = 336;
                    m_Sponsors.sR2Money = 280;
                    m_Sponsors.sR3Money = 252;
                }
                break;
            case 4:// we do comp 10
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 392;
                    m_Sponsors.sR2Money = 294;
                    m_Sponsors.sR3Money = 245;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 420;
                    m_Sponsors.sR2Money = 316;
                    m_Sponsors.sR3Money = 262;
                }
                else
                {
                    m_Sponsors.sR1Money = 448;
                    m_Sponsors.sR2Money = 336;
                    m_Sponsors.sR3Money = 280;
                }
                break;
            case 5: // we do comp 11
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 490;
                    m_Sponsors.sR2Money = 392;
                    m_Sponsors.sR3Money = 294;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 525;
                    m_Sponsors.sR2Money = 420;
                    m_Sponsors.sR3Money = 315;
                }
                else
                {
                    m_Sponsors.sR1Money = 560;
                    m_Sponsors.sR2Money = 448;
                    m_Sponsors.sR3Money = 332;
                }
                break;
            case 6: // we do comp 17
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 588;
                    m_Sponsors.sR2Money = 490;
                    m_Sponsors.sR3Money = 392;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 630;
                    m_Sponsors.sR2Money = 525;
                    m_Sponsors.sR3Money = 420;
                }
                else
                {
                    m_Sponsors.sR1Money = 665;
                    m_Sponsors.sR2Money = 554;
                    m_Sponsors.sR3Money = 442;
                }
                break;
            default:
                break;

        }
    }

    /// <summary>
    /// Only m_CurrentSponsor changes. The objectives, rewards and race amounts this instance wrote
    /// stay in Sponsors until something else overwrites them.
    /// </summary>
    public void ToAdei()
    {
        m_Sponsors.m_CurrentSponsor = m_Sponsors.m_Adei;
    }

    public void ToAdofo()
    {
        // Dont Implement this got no point leaving this as it is already the current sponsor
    }

    /// <summary>
    /// This works the same way as ToAdei, pointing the shared field at the instance held in
    /// m_EnoAma. This method does no regeneration of its own.
    /// </summary>
    public void ToEnoAma()
    {
        m_Sponsors.m_CurrentSponsor = m_Sponsors.m_EnoAma;
    }

    public void ToNoSponsor()
    {
        m_Sponsors.m_CurrentSponsor = m_Sponsors.m_NoSponsor;
    }
}
