using UnityEngine;

public class EnemyWepCon : MonoBehaviour
{

	public float Damage()
	{
		throw new System.NotImplementedException();
	}

	public float FireRate()
	{
		throw new System.NotImplementedException();
	}

	public float Range()
	{
		throw new System.NotImplementedException();
	}
}
