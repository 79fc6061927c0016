/*
 * Keeps one persistent component that assigns a random advantage number from 1 to 4 and tracks
 * whether it applies to a normal race or to a quick race. A normal advantage starts with a
 * rewarded-ad request tagged with issue number 3. After that, EnableAdvantage sets the normal flag
 * and GiveQuickRaceAdvantage sets the quick-race flag. UpdateState and UpdateQuickRaceState clear
 * their flag through AdvantageEnded. Both flags share the single advantageNumber, so ending either
 * one resets the number to 0.
 */
using System.Collections.Generic;
using MovementEffects;
using UnityEngine;
using UnityEngine.Advertisements;

public class RaceAdvantage : MonoBehaviour
{
    static RaceAdvantage raceAd;

    [SerializeField]
    private int advantageNumber;
    [SerializeField]
    private bool hasAdvantage;
    [SerializeField]
    private bool hasQuickRaceAdvantage;
    private int issueNumber = 3;


    /// <summary>
    /// Looks up a scene instance only when the static reference is empty, and returns null when
    /// none exists.
    /// </summary>
    public static RaceAdvantage instance
    {
        get
        {
            if (!raceAd)
            {
                raceAd = FindObjectOfType(typeof(RaceAdvantage)) as RaceAdvantage;

                if (!raceAd)
                {
                }

            }

            return raceAd;
        }
    }


    /// <summary>
    /// The first instance survives scene loads and later copies destroy themselves, so the static
    /// reference stays on the original.
    /// </summary>
    void Awake()
    {
        if (raceAd == null)
        {
            raceAd = this;
            DontDestroyOnLoad(gameObject);
        }

        else if (raceAd != this)
        {
            Destroy(gameObject);
        }
    }

    public void TryGiveAdvantage()
    {
        Advertising.Instance.SetAdIssueNumber(issueNumber);
        Advertising.Instance.ShowRewardedVId();
    }

    void WhichAdvantage()
    {
        // The integer Range excludes its upper bound, giving 1 to 4; 0 is reserved for "none" by
        // AdvantageEnded.
        advantageNumber = UnityEngine.Random.Range(1,5);
    }

    public void UpdateState()
    {
        if (hasAdvantage)
        {
            AdvantageEnded(2);
        }
    }

    public void UpdateQuickRaceState()
    {
        if (hasQuickRaceAdvantage)
        {
            AdvantageEnded(1);
        }
    }

    public void EnableAdvantage()
    {
        Timing.RunCoroutine(GiveAdvantage());
    }

    /// <summary>
    /// The flag is set at once, but the UI image waits one second on the Timing scheduler and shows
    /// whatever advantageNumber holds at that moment.
    /// </summary>
    public IEnumerator<float> GiveAdvantage()
    {
        WhichAdvantage();
        hasAdvantage = true;

        yield return Timing.WaitForSeconds(1.0f);

        RaceAdvantageUI.instance.SetImage(advantageNumber);
    }

    public void GiveQuickRaceAdvantage()
    {
        WhichAdvantage();

        hasQuickRaceAdvantage = true;

        CarSelectionScreen.m_Instance.ShowRaceAdInfoPan(advantageNumber);
    }

    /// <summary>
    /// Only 1 selects the quick-race flag; every other value clears the normal flag.
    /// </summary>
    public void AdvantageEnded(int no)
    {
        if (no == 1)
        {
            hasQuickRaceAdvantage = false;
        }
        else
        {
            hasAdvantage = false;
        }

        advantageNumber = 0;
    }

    public bool HasAdvantage()
    {
        return hasAdvantage;
    }

    public bool HasQuickRaceAdvantage()
    {
        return hasQuickRaceAdvantage;
    }

    public int AdvantageNumber()
    {
        return advantageNumber;
    }

}
