using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps every racer's laps and waypoint progress and ranks them. Racer ids count from 1 in grid
/// order. A racer takes its waypoints in order along its own path; reaching the last one ends a lap.
/// The car that RaceGameController follows (CarControllerAid.SetID) is told when it drives against
/// its waypoints and when it finishes, which ends the race.
/// </summary>
public class GlobalRaceManger : MonoBehaviour
{
	private static GlobalRaceManger m_GlobalRaceManger;
	public static GlobalRaceManger Instance
	{
		get {
			if (!m_GlobalRaceManger) {
				m_GlobalRaceManger = FindObjectOfType (typeof(GlobalRaceManger)) as GlobalRaceManger;
			}
			return m_GlobalRaceManger;
		}
	}

	// A waypoint counts as reached within this distance, height ignored.
	public float waypointDistance = 10f;

	private int totalLaps;
	private bool raceRunning;
	private int finishedCount;

	private List<Transform> racers;
	private WaypointController[] paths;
	private int[] nextWaypoint;
	private int[] lapsDone;
	private int[] finishPositions;

	void Awake ()
	{
		m_GlobalRaceManger = this;
	}

	public void InitNewRace(int totalLaps)
	{
		this.totalLaps = totalLaps;
		raceRunning = false;
		finishedCount = 0;
		racers = null;
	}

	public void StartRace()
	{
		Racers();
		raceRunning = true;
		EventManager.TriggerEvent(GameEvents.START_RACE);
	}

	public int GetPosition(int racerID)
	{
		Racers();
		int i = racerID - 1;
		if (finishPositions[i] > 0)
			return finishPositions[i];

		int position = finishedCount + 1;
		for (int j = 0; j < racers.Count; j++)
		{
			if (j != i && finishPositions[j] == 0 && IsAhead(j, i))
				position++;
		}
		return position;
	}

	public int GetLapsDone(int racerID)
	{
		Racers();
		return lapsDone[racerID - 1];
	}

	void Update()
	{
		if (!raceRunning)
			return;

		for (int i = 0; i < racers.Count; i++)
		{
			if (finishPositions[i] == 0)
				UpdateProgress(i);
		}
	}

	private void UpdateProgress(int i)
	{
		Transform racer = racers[i];
		bool isFocus = racer.GetComponent<CarControllerAid>().playerID == 0;

		if (Distance(i) < waypointDistance)
		{
			nextWaypoint[i]++;
			if (nextWaypoint[i] >= paths[i].GetTotal())
			{
				nextWaypoint[i] = 0;
				lapsDone[i]++;

				if (lapsDone[i] >= totalLaps)
				{
					finishedCount++;
					finishPositions[i] = finishedCount;

					if (isFocus)
						EndRace(finishPositions[i]);
					return;
				}
			}
		}

		if (isFocus)
		{
			// Wrong way: the car faces away from the waypoint it has to reach next.
			Vector3 toWaypoint = paths[i].GetWaypoint(nextWaypoint[i]).position - racer.position;
			RaceGameController.Instance.UpdateWrongWay(Vector3.Dot(racer.forward, toWaypoint) < 0f);
		}
	}

	private void EndRace(int finalPosition)
	{
		raceRunning = false;
		RaceGameController.Instance.UpdateWrongWay(false);
		EventManager.TriggerEvent(GameEvents.END_RACE);
		RaceGameController.Instance.RaceComplete(finalPosition);
	}

	/// <summary>
	/// More laps, then more waypoints of the lap, then nearer to the next waypoint.
	/// </summary>
	private bool IsAhead(int a, int b)
	{
		float progressA = lapsDone[a] + (float)nextWaypoint[a] / paths[a].GetTotal();
		float progressB = lapsDone[b] + (float)nextWaypoint[b] / paths[b].GetTotal();
		if (progressA != progressB)
			return progressA > progressB;
		return Distance(a) < Distance(b);
	}

	private float Distance(int i)
	{
		Vector3 offset = paths[i].GetWaypoint(nextWaypoint[i]).position - racers[i].position;
		offset.y = 0f;
		return offset.magnitude;
	}

	/// <summary>
	/// Takes the racers from the grid the first time they are asked for.
	/// </summary>
	private void Racers()
	{
		if (racers != null)
			return;

		racers = SpawnController.Instance.GetAllSpawnedPlayers();
		paths = new WaypointController[racers.Count];
		nextWaypoint = new int[racers.Count];
		lapsDone = new int[racers.Count];
		finishPositions = new int[racers.Count];

		for (int i = 0; i < racers.Count; i++)
		{
			paths[i] = racers[i].GetComponent<BaseAIController>().myWayControl;
		}
	}
}
