using UnityEngine;

/// <summary>
/// Every racer in the scene, in the order they registered. The missile launchers pick their targets
/// from it.
/// </summary>
public class RacersInfo : MonoBehaviour
{
	private static RacersInfo m_RacersInfo;
	public static RacersInfo Instance
	{
		get {
			if (!m_RacersInfo) {
				m_RacersInfo = FindObjectOfType (typeof(RacersInfo)) as RacersInfo;
			}
			return m_RacersInfo;
		}
	}

	void Awake ()
	{
		m_RacersInfo = this;
	}

	public GameObject[] racers;

	public void AssignRacers(GameObject racer)
	{
		System.Array.Resize(ref racers, racers.Length + 1);
		racers[racers.Length - 1] = racer;
	}
}
