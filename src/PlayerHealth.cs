using UnityEngine;
using System.Collections.Generic;
using MovementEffects;

/// <summary>
/// The player's counterpart of EnemyHealth: health by grade, less the disciplinary committee's cut
/// while a career car is sanctioned, shown on the race HUD's slider. Hits do nothing while the shield
/// covers the car; a major hit also knocks out a weapon pod for the mechanic to repair. At zero
/// health the car explodes, and three seconds later it is back on the track with its starting health.
/// </summary>
public class PlayerHealth : MonoBehaviour, IShootable
{
	public float currentHealth;
	public float startingHealth;
	public bool shieldCover;

	public float playerExplosionForce = 5000;
	public float playerExRadius = 5;
	public float timeBombDamage = 10;
	public float playerUpwardModifier = 5;

	private CarPlayerControl m_CarPlayerControl;
	private CarControllerAid m_CarControllerAid;
	private CarWeapon m_CarWeapon;
	private HealthEffects m_HealthEffects;
	private Rigidbody m_RBody;

	private bool isDead;
	private int deathPenalty;

	private void Start()
	{
		m_RBody = GetComponent<Rigidbody>();
		m_CarPlayerControl = GetComponent<CarPlayerControl>();
		m_CarControllerAid = GetComponent<CarControllerAid>();
		m_HealthEffects = GetComponent<HealthEffects>();
		m_CarWeapon = GetComponentInChildren<CarWeapon>();

		// The same grades as EnemyHealth: HA 175, HB 150, HC 125, HD 100.
		if (m_HealthEffects.m_HealthGrades == HealthGrades.HA)
			startingHealth = 175;
		if (m_HealthEffects.m_HealthGrades == HealthGrades.HB)
			startingHealth = 150;
		if (m_HealthEffects.m_HealthGrades == HealthGrades.HC)
			startingHealth = 125;
		if (m_HealthEffects.m_HealthGrades == HealthGrades.HD)
			startingHealth = 100;

		// A career car under the committee's sanction starts with that fraction of its health taken.
		if (GameController.instance.m_GameState == GameStates.GameState.Career && DisciplinaryCommittee.m_Instance.ResourcesSanctioned())
			startingHealth -= startingHealth * DisciplinaryCommittee.m_Instance.HealthPercentage;

		currentHealth = startingHealth;

		RaceUI.Instance.healthSlider.maxValue = startingHealth;
		ShowHealth();
	}

	public void TakeHit(float amount, Vector3 hitpoint)
	{
		if (shieldCover)
			return;

		m_HealthEffects.hitParticles.transform.position = hitpoint;
		m_HealthEffects.hitParticles.Play();
		Damage(amount, false);
	}

	public void TakeMajorHit(float amount)
	{
		if (shieldCover)
			return;

		Explode();
		m_CarWeapon.Damage();
		Damage(amount, true);
	}

	public void TakeIEDHit(float amount)
	{
		TakeMajorHit(amount);
	}

	public void TakeMissileHit(float amount)
	{
		TakeMajorHit(amount);
	}

	public void TimeBomb()
	{
		Timing.RunCoroutine(TimeBombHit());
	}

	public int DeathPenalty()
	{
		return deathPenalty;
	}

	public void AddHealth()
	{
		currentHealth = startingHealth;
		ShowHealth();
	}

	private IEnumerator<float> TimeBombHit()
	{
		// As with EnemyHealth, the bomb goes off two seconds after it is set.
		yield return Timing.WaitForSeconds(2);

		TakeMajorHit(timeBombDamage);
	}

	private void Damage(float amount, bool exploded)
	{
		currentHealth -= amount;
		ShowHealth();

		if (currentHealth <= 0 && !isDead)
		{
			if (!exploded)
				Explode();
			Timing.RunCoroutine(Death());
		}
	}

	private void Explode()
	{
		if (m_HealthEffects.explosionSound != null)
			m_HealthEffects.explosionSound.Play();

		m_HealthEffects.explosionParticles.transform.position = transform.position;
		m_HealthEffects.explosionParticles.Play();

		m_RBody.AddExplosionForce(playerExplosionForce, transform.position, playerExRadius, playerUpwardModifier, ForceMode.Impulse);
	}

	private IEnumerator<float> Death()
	{
		isDead = true;
		deathPenalty += 1;
		m_CarPlayerControl.canControl = false;

		yield return Timing.WaitForSeconds(3);

		currentHealth = startingHealth;
		ShowHealth();
		m_CarControllerAid.Respawn();
		m_CarPlayerControl.canControl = true;
		isDead = false;
	}

	private void ShowHealth()
	{
		RaceUI.Instance.healthSlider.value = currentHealth;
	}
}
