using UnityEngine;

/// <summary>
/// One path round the track: its child objects are the waypoints, in their order.
/// </summary>
public class WaypointController : MonoBehaviour
{

	public Transform GetWaypoint(int index)
	{
		return transform.GetChild(index);
	}

	public int GetTotal()
	{
		return transform.childCount;
	}
}
