using UnityEngine;

/// <summary>
/// The computer car's counterpart of PlayerWepCon: the damage, fire rate (seconds between shots) and
/// range that its AIGunOne guns use.
/// </summary>
public class EnemyWepCon : MonoBehaviour
{
	[SerializeField] private float damage = 1f;
	[SerializeField] private float fireRate = 0.2f;
	[SerializeField] private float range = 40f;

	public float Damage()
	{
		return damage;
	}

	public float FireRate()
	{
		return fireRate;
	}

	public float Range()
	{
		return range;
	}
}
