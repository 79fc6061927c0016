using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded videos. The caller first says what the ad is for with SetAdIssueNumber; a finished ad
/// gives that reward once: 1 and 2 open the vault's locks, 3 the career race advantage, 5 the quick
/// race advantage. A skipped or failed ad gives nothing.
/// </summary>
public class Advertising : MonoBehaviour
{
	private static Advertising m_Advertising;
	public static Advertising Instance
	{
		get {
			if (!m_Advertising) {
				m_Advertising = FindObjectOfType (typeof(Advertising)) as Advertising;
			}
			return m_Advertising;
		}
	}

	void Awake ()
	{
		// The first ad object survives scene loads. Any later copy destroys its GameObject.
		if (m_Advertising == null) {
			DontDestroyOnLoad (gameObject);
			m_Advertising = this;
		} else if (m_Advertising != this) {
			Destroy (gameObject);
		}
	}

	[SerializeField]
	private string rewardedPlacement = "rewardedVideo";
	int adIssueNumber;

	public void SetAdIssueNumber(int issueNumber)
	{
		adIssueNumber = issueNumber;
	}

	public void ShowRewardedVId()
	{
		if (Advertisement.IsReady (rewardedPlacement)) {
			ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show (rewardedPlacement, options);
		}
	}

	void HandleShowResult (ShowResult result)
	{
		if (result != ShowResult.Finished)
			return;

		switch (adIssueNumber) {
		case 1:
			TheVault.instance.OpenLockOne ();
			break;
		case 2:
			TheVault.instance.OpenLockTwo ();
			break;
		case 3:
			RaceAdvantage.instance.EnableAdvantage ();
			break;
		case 5:
			RaceAdvantage.instance.GiveQuickRaceAdvantage ();
			break;
		default:
			return;
		}

		// The career's next race is not counted towards the next interstitial.
		GameController.instance.watchedAd = true;
	}
}
