/*
 * Supplies one sponsor's randomized terms by writing them into a shared Sponsors object instead of
 * returning values. GenerateObjs rolls three objective targets, ObjRewards rolls a payout for each
 * objective, and GenerateRaceIncome rolls a set of three race amounts for a competition tier. The
 * To* methods replace the Sponsors object's m_CurrentSponsor with another sponsor instance it
 * holds, so later calls made through that field reach a different ISponsors implementation. Every
 * roll uses UnityEngine.Random, so results change between calls and depend on Unity's global
 * random state.
 */
using UnityEngine;

public class Adei : ISponsors
{
    /// <summary>
    /// Every method here writes into this object. It is readonly, so the instance stays bound to
    /// one Sponsors for its whole lifetime.
    /// </summary>
    private readonly Sponsors m_Sponsors;

    public Adei(Sponsors sponsors)
    {
        this.m_Sponsors = sponsors;
    }

    public void GenerateObjs()
    {
        // The int overload of Random.Range excludes its upper bound, so this yields 0, 1 or 2,
        // each picking one of three targets with equal odds. For example, a roll of 1 sets obj1 to
        // 44.
        int ranNo = Random.Range(0, 3);

        if (ranNo == 0)
            m_Sponsors.obj1 = 46;
        else if (ranNo == 1)
            m_Sponsors.obj1 = 44;
        else
            m_Sponsors.obj1 = 42;

        // Each objective gets a fresh roll, so the three targets are chosen independently of one
        // another.
        ranNo = Random.Range(0, 3);

        if (ranNo == 0)
            m_Sponsors.obj2 = 3;
        else if (ranNo == 1)
            m_Sponsors.obj2 = 2;
        else
            m_Sponsors.obj2 = 1;


        ranNo = Random.Range(0, 3);

        if (ranNo == 0)
            m_Sponsors.obj3 = 3;
        else if (ranNo == 1)
            m_Sponsors.obj3 = 2;
        else
            m_Sponsors.obj3 = 1;
    }

    public void ObjRewards()
    {
        int ranNo = Random.Range(0, 3);
        // Each reward is rolled separately from its objective's target, so a large target does not
        // bring a large reward with it. A roll of 0 pays the most (400) and a roll of 2 pays the
        // least (300).
        if (ranNo == 0)
            m_Sponsors.obj1Reward = 400;
        else if (ranNo == 1)
            m_Sponsors.obj1Reward = 350;
        else
            m_Sponsors.obj1Reward = 300;

        ranNo = Random.Range(0, 3);
        if (ranNo == 0)
            m_Sponsors.obj2Reward = 400;
        else if (ranNo == 1)
            m_Sponsors.obj2Reward = 350;
        else
            m_Sponsors.obj2Reward = 300;

        ranNo = Random.Range(0, 3);
        if (ranNo == 0)
            m_Sponsors.obj3Reward = 400;
        else if (ranNo == 1)
            m_Sponsors.obj3Reward = 350;
        else
            m_Sponsors.obj3Reward = 300;
    }

    public void GenerateRaceIncome(int compNo)
    {
        // All three amounts share this one roll, so they always rise or fall together. For compNo
        // 1, a roll of 2 gives 238, 178 and 150.
        int ranNo = Random.Range(0, 3);

        // compNo runs from 1 to 6. Any other value falls to default and leaves the earlier
        // sR1Money, sR2Money and sR3Money untouched. In every branch sR1Money is the largest and
        // sR3Money the smallest, and for a given roll all three grow as compNo grows.
        switch (compNo)
        {
            case 1: // we do comp 1
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 210;
                    m_Sponsors.sR2Money = 158;
                    m_Sponsors.sR3Money = 130;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 224;
                    m_Sponsors.sR2Money = 168;
                    m_Sponsors.sR3Money = 140;
                }
                else
                {
                    m_Sponsors.sR1Money = 238;
                    m_Sponsors.sR2Money = 178;
                    m_Sponsors.sR3Money = 150;
                }
                break;
            case 2: // we do comp 4
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 262;
                    m_Sponsors.sR2Money = 210;
                    m_Sponsors.sR3Money = 184;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 280;
                    m_Sponsors.sR2Money = 224;
                    m_Sponsors.sR3Money = 196;
                }
                else
                {
                    m_Sponsors.sR1Money = 298;
                    m_Sponsors.sR2Money = 238;
                    m_Sponsors.sR3Money = 208;
                }
                break;
            case 3: // we do comp 7
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 315;
                    m_Sponsors.sR2Money = 262;
                    m_Sponsors.sR3Money = 236;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 336;
                    m_Sponsors.sR2Money = 280;
                    m_Sponsors.sR3Money = 252;
                }
                else
                {
                    m_Sponsors.sR1Money = 358;
                    m_Sponsors.sR2Money = 298;
                    m_Sponsors.sR3Money = 268;
                }
                break;
            case 4:// we do comp 10
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 420;
                    m_Sponsors.sR2Money = 316;
                    m_Sponsors.sR3Money = 262;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 448;
                    m_Sponsors.sR2Money = 336;
                    m_Sponsors.sR3Money = 280;
                }
                else
                {
                    m_Sponsors.sR1Money = 476;
                    m_Sponsors.sR2Money = 358;
                    m_Sponsors.sR3Money = 298;
                }
                break;
            case 5: // we do comp 11
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 525;
                    m_Sponsors.sR2Money = 420;
                    m_Sponsors.sR3Money = 315;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 556;
                    m_Sponsors.sR2Money = 444;
                    m_Sponsors.sR3Money = 332;
                }
                else
                {
                    m_Sponsors.sR1Money = 588;
                    m_Sponsors.sR2Money = 470;
                    m_Sponsors.sR3Money = 350;
                }
                break;
            case 6: // we do comp 17
                if (ranNo == 0)
                {
                    m_Sponsors.sR1Money = 630;
                    m_Sponsors.sR2Money = 525;
                    m_Sponsors.sR3Money = 420;
                }
                else if (ranNo == 1)
                {
                    m_Sponsors.sR1Money = 664;
                    m_Sponsors.sR2Money = 554;
                    m_Sponsors.sR3Money = 442;
                }
                else
                {
                    m_Sponsors.sR1Money = 700;
                    m_Sponsors.sR2Money = 574;
                    m_Sponsors.sR3Money = 462;
                }
                break;
            default:
                break;

        }
    }
    public void ToAdei()
    {
        // Dont Implement this got no point leaving this as it is already the current sponsor
        
    }

    /// <summary>
    /// Only the current-sponsor field changes. No objectives, rewards or income are regenerated, so
    /// the values written earlier stay in Sponsors.
    /// </summary>
    public void ToAdofo()
    {
        m_Sponsors.m_CurrentSponsor = m_Sponsors.m_Adofo;
    }

    public void ToEnoAma()
    {
        m_Sponsors.m_CurrentSponsor = m_Sponsors.m_EnoAma;
    }

    /// <summary>
    /// The no-sponsor option is reached the same way, through the instance that Sponsors holds in
    /// m_NoSponsor.
    /// </summary>
    public void ToNoSponsor()
    {
        m_Sponsors.m_CurrentSponsor = m_Sponsors.m_NoSponsor;
    }


}
