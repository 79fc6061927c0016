using UnityEngine;

public class RaceController : MonoBehaviour
{

	public int GetID()
	{
		throw new System.NotImplementedException();
	}

	public int FinishPos()
	{
		throw new System.NotImplementedException();
	}
}
