using UnityEngine;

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
		throw new System.NotImplementedException();
	}
}
