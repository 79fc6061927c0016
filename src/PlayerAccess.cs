using UnityEngine;

public class PlayerAccess : MonoBehaviour
{
	private static PlayerAccess s_PlayerAccess;
	public static PlayerAccess Instance
	{
		get {
			if (!s_PlayerAccess) {
				s_PlayerAccess = FindObjectOfType (typeof(PlayerAccess)) as PlayerAccess;
			}
			return s_PlayerAccess;
		}
	}

	void Awake ()
	{
		s_PlayerAccess = this;
	}


	public void InitPlayer(GameObject player)
	{
		throw new System.NotImplementedException();
	}
}
