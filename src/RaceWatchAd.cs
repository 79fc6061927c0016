/*
 * Button handlers that set an ad issue number, 5 or 3, on Advertising, then show a rewarded video.
 */
using UnityEngine;

public class RaceWatchAd : MonoBehaviour
{

    public void TryGiveQuickRAdvantage()
    {
        Advertising.Instance.SetAdIssueNumber(5);
        Advertising.Instance.ShowRewardedVId();
    }

    public void TryGiveAdvantage()
    {
        Advertising.Instance.SetAdIssueNumber(3);
        Advertising.Instance.ShowRewardedVId();
    }
}
