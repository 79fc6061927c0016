using UnityEngine;

public class GlobalRaceManger : MonoBehaviour
{
	private static GlobalRaceManger s_GlobalRaceManger;
	public static GlobalRaceManger Instance
	{
		get {
			if (!s_GlobalRaceManger) {
				s_GlobalRaceManger = FindObjectOfType (typeof(GlobalRaceManger)) as GlobalRaceManger;
			}
			return s_GlobalRaceManger;
		}
	}

	void Awake ()
	{
		s_GlobalRaceManger = this;
	}


	public void InitNewRace(int totalLaps)
	{
		throw new System.NotImplementedException();
	}

	public void StartRace()
	{
		throw new System.NotImplementedException();
	}

	public int GetPosition(int racerID)
	{
		throw new System.NotImplementedException();
	}

	public int GetLapsDone(int racerID)
	{
		throw new System.NotImplementedException();
	}
}
