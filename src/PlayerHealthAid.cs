using UnityEngine;

/// <summary>
/// The player's counterpart of EnemyHealthAid on a car's hit areas: every hit, the death count and
/// the health fill go to the PlayerHealth above it.
/// </summary>
public class PlayerHealthAid : MonoBehaviour, IShootable
{
	private PlayerHealth m_PlayerHealth;

	private void Start()
	{
		m_PlayerHealth = GetComponentInParent<PlayerHealth>();
	}

	public void TakeHit(float amount, Vector3 hitpoint)
	{
		m_PlayerHealth.TakeHit(amount, hitpoint);
	}

	public void TakeMajorHit(float amount)
	{
		m_PlayerHealth.TakeMajorHit(amount);
	}

	public void TakeMissileHit(float amount)
	{
		m_PlayerHealth.TakeMissileHit(amount);
	}

	public void TimeBomb()
	{
		m_PlayerHealth.TimeBomb();
	}

	public void TakeIEDHit(float amount)
	{
		m_PlayerHealth.TakeIEDHit(amount);
	}

	public int DeathPenalty()
	{
		return m_PlayerHealth.DeathPenalty();
	}

	public void AddHealth()
	{
		m_PlayerHealth.AddHealth();
	}
}
