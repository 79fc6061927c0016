/*
 * Grants a random reward once two ad-gated locks have both been opened. TryOpenLockOne and
 * TryOpenLockTwo request rewarded ads tagged with issue numbers 1 and 2. OpenLockOne and
 * OpenLockTwo set the lock flags, and whichever opens second calls RewardPlayer. RewardPlayer
 * clears both locks and lets GivenItem pick an item id from 1 to 11, using a probability table
 * chosen from the player's disciplinary, betting and bank state. It then grants that item through
 * PlayerData or PlayerGifts, falling back to 500 net worth or double money when a cap or one-time
 * flag blocks it.
 */
using UnityEngine;

public class TheVault : MonoBehaviour
{

    static TheVault vault;
    /// <summary>
    /// Lock flags live only in memory and are reset together by RewardPlayer.
    /// </summary>
    bool isLockOneOpened;
    bool isLockTwoOpened;

    /// <summary>
    /// The drawn item id, sometimes rewritten by RewardPlayer to the item actually substituted.
    /// </summary>
    int itemNo;
    /// <summary>
    /// Counts of limited items already handed out, compared in RewardPlayer against the serialized
    /// max fields.
    /// </summary>
    int investigationPassNo;
    int wipeRecordsNo;
    int extendBankLoanNumber;
    int percernt20offNo;
    int percent50offNo;
    int freeUpgradeNumber;

    /// <summary>
    /// Once-only flags; nothing here clears them, so each holds for the component's lifetime.
    /// </summary>
    bool hasWonGoldBars;
    bool hasWipeRecords;
    bool hasEraseDebt;
    bool hasFreeLawyer;
    bool hasInvestigationPass;

    /// <summary>
    /// These issue numbers let the ad callback tell lock one's ad from lock two's; RaceAdvantage
    /// uses 3.
    /// </summary>
    int issueNumber1 = 1;
    int issueNumber2 = 2;

    /// <summary>
    /// Per-item caps, editable in the inspector.
    /// </summary>
    [SerializeField]
    private int maxInvextigationPass = 3;
    [SerializeField]
    private int maxWipeRecords = 3;
    [SerializeField]
    private int maxExtendBankLoanNumber = 2;
    [SerializeField]
    private int maxPercernt20offNo = 2;
    [SerializeField]
    private int maxPercent50offNo = 2;
    [SerializeField]
    private int maxFreeUpgrade = 2;

    public static TheVault instance
    {
        get
        {
            if (!vault)
            {
                vault = FindObjectOfType(typeof(TheVault)) as TheVault;
            }

            return vault;
        }
    }

    /// <summary>
    /// Always overwrites the static reference with the newest instance; unlike RaceAdvantage, it
    /// neither persists nor destroys duplicates.
    /// </summary>
    void Awake()
    {
        vault = this;
    }

    // try showing ad
    public void TryOpenLockOne()
    {
        Advertising.Instance.SetAdIssueNumber(issueNumber1);
        Advertising.Instance.ShowRewardedVId();
    }

    // try showing ad
    public void TryOpenLockTwo()
    {
        Advertising.Instance.SetAdIssueNumber(issueNumber2);
        Advertising.Instance.ShowRewardedVId();
    }

    // after ad recieved
    public void OpenLockOne()
    {
        // The opening order does not matter: the second lock to open triggers the reward.
        isLockOneOpened = true;

        if (isLockTwoOpened)
        {
            RewardPlayer();
        }
    }

    // after ad recieved
    public void OpenLockTwo()
    {
        isLockTwoOpened = true;

        if (isLockOneOpened)
        {
            RewardPlayer();
        }
    }

    /// <summary>
    /// Example of the fallback below: item 3 with freeUpgradeNumber 2 and maxFreeUpgrade 2 pays 500
    /// net worth and rewrites itemNo to 1.
    /// </summary>
    public void RewardPlayer()
    {
        // Both locks must be opened again for the next reward.
        isLockOneOpened = isLockTwoOpened = false;
        GivenItem();

        switch(itemNo)
        {
            case 1:
                PlayerData.Instance.AddToNetWorth(500);
                break;
            case 2:
                PlayerGifts.instance.AddToDoubleMoney();
                break;
            case 3:
                // Items 3 to 6 share one pattern: grant and count until the count reaches its cap,
                // then fall back to item 1.
                if (freeUpgradeNumber >= maxFreeUpgrade)
                {
                    itemNo = 1;
                    PlayerData.Instance.AddToNetWorth(500);
                }
                else
                {
                    PlayerGifts.instance.AddToFreeUpgradeNo();
                    freeUpgradeNumber += 1;
                }
                
                
                break;
            case 4:
                if (percent50offNo >= maxPercent50offNo)
                {
                    itemNo = 1;
                    PlayerData.Instance.AddToNetWorth(500);
                }
                else
                {
                    PlayerGifts.instance.AddToHalfLoanNo();
                    percent50offNo += 1;
                }
               
                break;
            case 5:
                if (percernt20offNo >= maxPercernt20offNo)
                {
                    itemNo = 1;
                    PlayerData.Instance.AddToNetWorth(500);
                }
                else
                {
                    PlayerGifts.instance.AddToFifthCredit();
                    percernt20offNo += 1;
                }
               
                break;
            case 6:
                if (extendBankLoanNumber >= maxExtendBankLoanNumber)
                {
                    itemNo = 1;
                    PlayerData.Instance.AddToNetWorth(500);
                }
                else
                {
                    PlayerGifts.instance.AddToExtendBankLoan();
                    extendBankLoanNumber += 1;
                }
                
                break;
            case 7:
                // Once hasInvestigationPass is true, this item gives double money; the counter and
                // flag change only when a pass is actually granted.
                if (investigationPassNo > maxInvextigationPass)
                {
                    PlayerGifts.instance.AddToDoubleMoney();
                    itemNo = 2;
                }
                else
                {
                    if (hasInvestigationPass)
                    {
                        PlayerGifts.instance.AddToDoubleMoney();
                    }
                    else
                    {
                        PlayerGifts.instance.AddToInvestigationPass();
                        investigationPassNo += 1;
                        hasInvestigationPass = true;
                    }
                   
                }
                
                break;
            case 8:
                // Items 8, 9 and 11 are given once; any later draw pays double money and rewrites
                // itemNo to 2.
                if (hasWonGoldBars)
                {
                    PlayerGifts.instance.AddToDoubleMoney();
                    itemNo = 2;
                }
                else
                {
                    //Give gold bars item
                    PlayerData.Instance.AddToGoldBar(5);
                    hasWonGoldBars = true;
                }
                
                break;
            case 9:
                if (hasEraseDebt)
                {
                    PlayerGifts.instance.AddToDoubleMoney();
                    itemNo = 2;
                }
                else
                {
                    PlayerGifts.instance.AddToEraseDebt();
                    hasEraseDebt = true;
                }
                
                break;
            case 10:
                // Same pattern as item 7: the flag turns repeat draws into double money.
                if (wipeRecordsNo > maxWipeRecords)
                {
                    PlayerGifts.instance.AddToDoubleMoney();
                    itemNo = 2;
                }
                else
                {
                    if (hasWipeRecords)
                    {
                        PlayerGifts.instance.AddToDoubleMoney();
                    }
                    else
                    {
                        PlayerGifts.instance.AddToWipeRecords();
                        wipeRecordsNo += 1;
                        hasWipeRecords = true;
                    }
                }
                
                break;
            case 11:
                if (hasFreeLawyer)
                {
                    PlayerGifts.instance.AddToDoubleMoney();
                    itemNo = 2;
                }
                else
                {
                    PlayerGifts.instance.AddToFreeLawyer();
                    hasFreeLawyer = true;
                }
               
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only the first matching condition picks the table. For example, a player who is both charged
    /// and holding a loan gets ChargedNeeds.
    /// </summary>
    void GivenItem()
    {
        if (CorruptionIssues())
        {
            CorruptionNeeds();
        }
        else if (BeenCharged())
        {
            ChargedNeeds();
        }
        else if (PlayerTakenLoan())
        {
            BankLoanNeeds();
        }
        else
        {
            OverallNeeds();
        }

    }

    bool PlayerTakenLoan()
    {
        return Bank.m_Instance.TakenBankLoan();
    }

    /// <summary>
    /// Counts as corruption only when investigations have started and the overall penalty is above
    /// zero.
    /// </summary>
    bool CorruptionIssues()
    {
        bool corrupted;

        if (DisciplinaryCommittee.m_Instance.InvestigationsStartedF() && BettingFraternity.m_Instance.OverallPenaltyF() > 0)
        {
            corrupted = true;
        }
        else
        {
            corrupted = false;
        }

        return corrupted;
    }

    bool BeenCharged()
    {
        return DisciplinaryCommittee.m_Instance.BeenCharged();
    }

    /// <summary>
    /// The roll runs from 0 to 99, so the &lt;= 50 test passes 51 times in 100; items 5, 4, 9 and 6
    /// then get roughly 12.75% each.
    /// </summary>
    void BankLoanNeeds()
    {
        int roll = UnityEngine.Random.Range(0, 100);

        if (roll <= 50)
        {
            int value = UnityEngine.Random.Range(0, 4);

            if (value == 0)
            {
                itemNo = 5;
            }
            else if (value == 1)
            {
                itemNo = 4;
            }
            else if (value == 2)
            {
                itemNo = 9;
            }
            else
            {
                itemNo = 6;
            }
        }
        else
        {
            GeneralNeeds();
        }
    }

    /// <summary>
    /// There is a 40% chance of item 7, 10 or 11 (about 13.3% each); Range(0, 3) yields only 0 to
    /// 2.
    /// </summary>
    void CorruptionNeeds()
    {
        int roll = UnityEngine.Random.Range(0, 100);

        if (roll < 40)
        {
            int value = UnityEngine.Random.Range(0, 3);

            switch (value)
            {
                case 0:
                    itemNo = 7;
                    break;
                case 1:
                    itemNo = 10;
                    break;
                case 2:
                    itemNo = 11;
                    break;
                default:
                    itemNo = 11;
                    break;
            }
        }
        else
        {
            GeneralNeeds();
        }
    }

    /// <summary>
    /// There is a 30% chance of item 11; otherwise the general table is used.
    /// </summary>
    void ChargedNeeds()
    {
        int roll = UnityEngine.Random.Range(0, 100);

        if (roll < 30)
        {
            itemNo = 11;
        }
        else
        {
            GeneralNeeds();
        }
    }

    /// <summary>
    /// Rolls 91 to 99 (9%) pick 7, 10 or 9; rolls 81 to 90 (10%) pick 6, 8, 5 or 4; rolls 0 to 80
    /// (81%) pick 1, 2, 3 or 8. For example, roll 85 with value 1 gives item 8.
    /// </summary>
    void OverallNeeds()
    {
        int roll = UnityEngine.Random.Range(0, 100);
        int value;

        if (roll > 90)
        {

            value = UnityEngine.Random.Range(0, 3);

            switch (value)
            {
                case 0:
                    itemNo = 7;
                    break;
                case 1:
                    itemNo = 10;
                    break;
                case 2:
                    itemNo = 9;
                    break;
                default:
                    itemNo = 7;
                    break;
            }
        }
        else if (roll > 80)
        {
            value = UnityEngine.Random.Range(0, 4);

            switch (value)
            {
                case 0:
                    itemNo = 6;
                    break;
                case 1:
                    itemNo = 8;
                    break;
                case 2:
                    itemNo = 5;
                    break;
                case 3:
                    itemNo = 4;
                    break;
                default:
                    itemNo = 4;
                    break;
            }
        }
        else
        {
            value = UnityEngine.Random.Range(0, 4);

            switch(value)
            {
                case 0:
                    itemNo = 1;
                    break;
                case 1:
                    itemNo = 2;
                    break;
                case 2:
                    itemNo = 3;
                    break;
                case 3:
                    itemNo = 8;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Each of items 1, 2 and 3 has a one-in-three chance.
    /// </summary>
    void GeneralNeeds()
    {
        int value = UnityEngine.Random.Range(0, 3);

        switch (value)
        {
            case 0:
                itemNo = 1;
                break;
            case 1:
                itemNo = 2;
                break;
            case 2:
                itemNo = 3;
                break;
            default:
                itemNo = 1;
                break;
        }
    }


    /// <summary>
    /// After RewardPlayer, this holds the item id left by any substitution made there.
    /// </summary>
    public int ItemNumber()
    {

        return itemNo;
    }

}
