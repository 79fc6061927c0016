using UnityEngine;

public class CarAmmo : MonoBehaviour
{

	public int NoOfAmmo()
	{
		throw new System.NotImplementedException();
	}

	public int BulletCapacity()
	{
		throw new System.NotImplementedException();
	}

	public void AddBullets(int amount)
	{
		throw new System.NotImplementedException();
	}

	public void SetBullets(int amount)
	{
		throw new System.NotImplementedException();
	}

	public void DeductBullets(int amount)
	{
		throw new System.NotImplementedException();
	}

	public int NoOfSecAmmo()
	{
		throw new System.NotImplementedException();
	}

	public int MissileCapacity()
	{
		throw new System.NotImplementedException();
	}

	public void AddMissiles(int amount)
	{
		throw new System.NotImplementedException();
	}

	public void SetMissiles(int amount)
	{
		throw new System.NotImplementedException();
	}

	public void DeductMissiles(int amount)
	{
		throw new System.NotImplementedException();
	}
}
