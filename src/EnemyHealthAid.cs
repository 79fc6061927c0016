/*
 * Relays gunfire and major hits from a child collider to the parent EnemyHealth and returns its
 * death count. Missile, IED, time-bomb and AddHealth calls are ignored here.
 */
using UnityEngine;

public class EnemyHealthAid : MonoBehaviour, IShootable
{
	private EnemyHealth					m_EnemyHealth;
	private int 						penalty;
	
	private void Start()
	{
		m_EnemyHealth					= GetComponentInParent<EnemyHealth>();
	}

	public void TakeHit(float amount, Vector3 hitpoint)
	{
		m_EnemyHealth.TakeHit(amount, hitpoint);
	}
	
	public void TakeMajorHit(float amount)
	{
		m_EnemyHealth.TakeMajorHit(amount);
	}

	public void TakeMissileHit(float amount)
	{
	}

	public void TimeBomb()
	{
	}

	public void TakeIEDHit(float amount)
	{
	}

	public int DeathPenalty()
	{
		penalty							= m_EnemyHealth.DeathPenalty();
		return penalty;
	}

	public void AddHealth()
	{}
}
