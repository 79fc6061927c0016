using UnityEngine;

public class Cam : MonoBehaviour
{

	public void SetTarget(Transform target)
	{
		throw new System.NotImplementedException();
	}
}
