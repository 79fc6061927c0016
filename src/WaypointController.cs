using UnityEngine;

public class WaypointController : MonoBehaviour
{

	public Transform GetWaypoint(int index)
	{
		throw new System.NotImplementedException();
	}

	public int GetTotal()
	{
		throw new System.NotImplementedException();
	}
}
