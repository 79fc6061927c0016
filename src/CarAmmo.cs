using UnityEngine;

/// <summary>
/// A car's ammunition: bullets for the primary guns and missiles for the secondary weapon. Each count
/// is stored as given, with no bounds here; the power-ups cut a pickup back to the capacity.
/// </summary>
public class CarAmmo : MonoBehaviour
{
	[SerializeField] private int bullets;
	[SerializeField] private int bulletCapacity = 500;
	[SerializeField] private int missiles;
	[SerializeField] private int missileCapacity = 6;

	public int NoOfAmmo()
	{
		return bullets;
	}

	public int BulletCapacity()
	{
		return bulletCapacity;
	}

	public void AddBullets(int amount)
	{
		SetBullets(bullets + amount);
	}

	public void SetBullets(int amount)
	{
		bullets = amount;
	}

	public void DeductBullets(int amount)
	{
		SetBullets(bullets - amount);
	}

	public int NoOfSecAmmo()
	{
		return missiles;
	}

	public int MissileCapacity()
	{
		return missileCapacity;
	}

	public void AddMissiles(int amount)
	{
		SetMissiles(missiles + amount);
	}

	public void SetMissiles(int amount)
	{
		missiles = amount;
	}

	public void DeductMissiles(int amount)
	{
		SetMissiles(missiles - amount);
	}
}
