using UnityEngine;

public class CarControllerAid : MonoBehaviour
{
	public bool isAIcontrolled;

	public void Init()
	{
		throw new System.NotImplementedException();
	}

	public void SetID(int id)
	{
		throw new System.NotImplementedException();
	}

	public void SetLock(bool locked)
	{
		throw new System.NotImplementedException();
	}

	public void SetWayController(WaypointController controller)
	{
		throw new System.NotImplementedException();
	}

	public void Respawn()
	{
		throw new System.NotImplementedException();
	}
}
