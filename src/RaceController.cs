using UnityEngine;

/// <summary>
/// A racer's place in the race. Its id is its place on the grid counted from 1, which is also its
/// car's index in GameController.cars plus one.
/// </summary>
public class RaceController : MonoBehaviour
{

	public int GetID()
	{
		return SpawnController.Instance.GetAllSpawnedPlayers().IndexOf(transform) + 1;
	}

	/// <summary>
	/// The place the racer finished in, or its place now while it is still racing.
	/// </summary>
	public int FinishPos()
	{
		return GlobalRaceManger.Instance.GetPosition(GetID());
	}
}
