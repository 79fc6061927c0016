using UnityEngine;

public class CarEngine : MonoBehaviour
{
	public float speed;

	public void Move()
	{
		throw new System.NotImplementedException();
	}

	public void MobileControl(float steer, float accel, float brake)
	{
		throw new System.NotImplementedException();
	}

	public void AllChecks()
	{
		throw new System.NotImplementedException();
	}
}
