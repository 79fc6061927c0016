using System.Collections.Generic;
using UnityEngine;

public class SpawnController : MonoBehaviour
{
	private static SpawnController s_SpawnController;
	public static SpawnController Instance
	{
		get {
			if (!s_SpawnController) {
				s_SpawnController = FindObjectOfType (typeof(SpawnController)) as SpawnController;
			}
			return s_SpawnController;
		}
	}

	void Awake ()
	{
		s_SpawnController = this;
	}


	public void SetUpPlayers(GameObject[] playerPrefabs, Vector3[] positions, Quaternion[] rotations, Transform parent, int numberOfRacers)
	{
		throw new System.NotImplementedException();
	}

	public GameObject GetPlayerGO(int index)
	{
		throw new System.NotImplementedException();
	}

	public List<Transform> GetAllSpawnedPlayers()
	{
		throw new System.NotImplementedException();
	}
}
