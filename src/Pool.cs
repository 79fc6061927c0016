using UnityEngine;

public class Pool : MonoBehaviour
{
	private static Pool s_Pool;
	public static Pool instance
	{
		get {
			if (!s_Pool) {
				s_Pool = FindObjectOfType (typeof(Pool)) as Pool;
			}
			return s_Pool;
		}
	}

	void Awake ()
	{
		s_Pool = this;
	}


	public GameObject GetMissileOneObject()
	{
		throw new System.NotImplementedException();
	}
}
