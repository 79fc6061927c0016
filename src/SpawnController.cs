using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts the racers on the grid: one car from each prefab, in order, on the matching start point.
/// Racer 0 is the player's car.
/// </summary>
public class SpawnController : MonoBehaviour
{
	private static SpawnController m_SpawnController;
	public static SpawnController Instance
	{
		get {
			if (!m_SpawnController) {
				m_SpawnController = FindObjectOfType (typeof(SpawnController)) as SpawnController;
			}
			return m_SpawnController;
		}
	}

	private List<Transform> playerTransforms = new List<Transform>();
	private List<GameObject> playerGameObjects = new List<GameObject>();

	void Awake ()
	{
		m_SpawnController = this;
	}

	public void SetUpPlayers(GameObject[] playerPrefabs, Vector3[] positions, Quaternion[] rotations, Transform parent, int numberOfRacers)
	{
		playerTransforms = new List<Transform>();
		playerGameObjects = new List<GameObject>();

		for (int i = 0; i < numberOfRacers; i++)
		{
			GameObject racer = Instantiate(playerPrefabs[i], positions[i], rotations[i], parent);
			playerGameObjects.Add(racer);
			playerTransforms.Add(racer.transform);
		}
	}

	public GameObject GetPlayerGO(int index)
	{
		return playerGameObjects[index];
	}

	public List<Transform> GetAllSpawnedPlayers()
	{
		return playerTransforms;
	}
}
