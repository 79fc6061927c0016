using UnityEngine;

public class SaveLoad : MonoBehaviour
{
	private static SaveLoad s_SaveLoad;
	public static SaveLoad Instance
	{
		get {
			if (!s_SaveLoad) {
				s_SaveLoad = FindObjectOfType (typeof(SaveLoad)) as SaveLoad;
			}
			return s_SaveLoad;
		}
	}

	void Awake ()
	{
		s_SaveLoad = this;
	}


	public void Save()
	{
		throw new System.NotImplementedException();
	}

	public bool AchievementsCompleted(int index)
	{
		throw new System.NotImplementedException();
	}

	public void SetAchievements(int index)
	{
		throw new System.NotImplementedException();
	}

	public bool HasPurchasedCar(int carIndex)
	{
		throw new System.NotImplementedException();
	}

	public void PurchasedCar(int carIndex)
	{
		throw new System.NotImplementedException();
	}

	public bool HasPurchasedPrimWep(int carIndex)
	{
		throw new System.NotImplementedException();
	}

	public void PurchasedPrimWep(int carIndex)
	{
		throw new System.NotImplementedException();
	}

	public bool HasPurchasedSecWep(int carIndex)
	{
		throw new System.NotImplementedException();
	}

	public void PurchasedSecWep(int carIndex)
	{
		throw new System.NotImplementedException();
	}
}
