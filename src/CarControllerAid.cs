using UnityEngine;

/// <summary>
/// Holds a car for the race: locks it on the grid and frees it at the start (handing the wheel to
/// BaseAIController when the computer drives it), takes its waypoint path, and puts it back on the
/// track after it is wrecked or stuck.
/// </summary>
public class CarControllerAid : MonoBehaviour
{
	public bool isAIcontrolled;

	/// <summary>
	/// The local player who follows this car (0 for the one player), or -1 when no one does.
	/// GlobalRaceManger reports this car's finish and wrong way to RaceGameController.
	/// </summary>
	[System.NonSerialized]
	public int playerID = -1;

	private CarEngine m_CarEngine;
	private BaseAIController m_BaseAI;
	private Rigidbody m_RBody;
	private WaypointController m_WayControl;

	public void Init()
	{
		m_CarEngine = GetComponent<CarEngine>();
		m_BaseAI = GetComponent<BaseAIController>();
		m_RBody = GetComponent<Rigidbody>();
	}

	public void SetID(int id)
	{
		playerID = id;
	}

	/// <summary>
	/// A locked car's engine is off and it stands still.
	/// </summary>
	public void SetLock(bool locked)
	{
		m_CarEngine.enabled = !locked;
		m_BaseAI.SetAIControl(!locked && isAIcontrolled);

		if (locked)
			Stop();
	}

	public void SetWayController(WaypointController controller)
	{
		m_WayControl = controller;
	}

	/// <summary>
	/// A computer car goes back one waypoint on its path (BaseAIController keeps its place); the
	/// player's car goes to the waypoint nearest to it. Either faces the waypoint after that one.
	/// </summary>
	public void Respawn()
	{
		int index;
		if (isAIcontrolled)
		{
			m_BaseAI.GetRespawnTransform();
			index = m_BaseAI.curWaypointNum;
		}
		else
		{
			index = NearestWaypoint();
		}

		Transform point = m_WayControl.GetWaypoint(index);
		Vector3 ahead = m_WayControl.GetWaypoint((index + 1) % m_WayControl.GetTotal()).position;
		ahead.y = point.position.y;

		transform.position = point.position;
		transform.LookAt(ahead);
		Stop();
	}

	private void Stop()
	{
		m_CarEngine.speed = 0f;
		m_RBody.velocity = Vector3.zero;
	}

	private int NearestWaypoint()
	{
		int nearest = 0;
		float best = Mathf.Infinity;
		for (int i = 0; i < m_WayControl.GetTotal(); i++)
		{
			float distance = (m_WayControl.GetWaypoint(i).position - transform.position).sqrMagnitude;
			if (distance < best)
			{
				best = distance;
				nearest = i;
			}
		}
		return nearest;
	}
}
