using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Interstitial ads shown while SceneLoader loads a scene. In the career one is shown only after
/// racesBetweenAds races without an ad (CareerControl counts them).
/// </summary>
public class DefaultAds : MonoBehaviour
{
	public int racesBetweenAds = 3;

	public void ShowAd()
	{
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
	}

	public void ShowCareerAd()
	{
		if (GameController.instance.noOfRacesWithoutAd >= racesBetweenAds && Advertisement.IsReady ()) {
			Advertisement.Show ();
			GameController.instance.noOfRacesWithoutAd = 0;
		}
	}
}
