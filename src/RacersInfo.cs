using UnityEngine;

/// <summary>
/// Every racer in the scene, in the order they registered. The missile launchers pick their targets
/// from it.
/// </summary>
public class RacersInfo : MonoBehaviour
{
	private static RacersInfo s_RacersInfo;
	public static RacersInfo Instance
	{
		get {
			if (!s_RacersInfo) {
				s_RacersInfo = FindObjectOfType (typeof(RacersInfo)) as RacersInfo;
			}
			return s_RacersInfo;
		}
	}

	void Awake ()
	{
		s_RacersInfo = this;
	}

	public GameObject[] racers;

	public void AssignRacers(GameObject racer)
	{
		System.Array.Resize(ref racers, racers.Length + 1);
		racers[racers.Length - 1] = racer;
	}
}
