/*
 * Tracks an enemy car's health and handles each kind of damage it can take, with sound, particles
 * and explosion force. At zero health it starts a Death coroutine. That coroutine disables the AI
 * for three seconds, then restores health, respawns the car and hands control back. Death runs
 * once at a time, and each run adds one to the death count.
 */
using UnityEngine;
using System.Collections.Generic;
using MovementEffects;

public class EnemyHealth : MonoBehaviour, IShootable
{
	public 	float 						startingHealth;
	public 	float						currentHealth;

	private	CarAIControl 				m_CarAIControl;
	private CarControllerAid			m_CarControllerAid;
	private HealthEffects				m_HealthEffects;
	private PowerUps					m_PowerUp;
	private Transform					myTransform;
	private Rigidbody					m_RBody;

	private bool						hit;
	private bool						isDead;
	private bool						diedFromExplosion;

	private int 						deathPenalty;
	private int							hitCount;

	public	float						enemyExplosionForce 				= 5000;
	public 	float						enemyExRadius 						= 5;
	public	float 						timeBombDamage 						= 10;
	public 	float 						enemyUpwardModifier 				= 5;
	
	private	int							countToBlow							= 25;
	private float						timer;
	private float						timerLimit							= 2;

	private GameObject					myGO;
	
	private void Start()
	{
		myGO 								= gameObject;

		m_RBody 							= GetComponent<Rigidbody>();
		m_CarAIControl 						= GetComponent<CarAIControl>();
		m_CarControllerAid					= GetComponent<CarControllerAid>();
		m_HealthEffects						= GetComponent<HealthEffects>();
		m_PowerUp							= GetComponent<PowerUps>();
		
		m_PowerUp.InitEnemyHealth();
		
		// Grade sets starting health: HA 175, HB 150, HC 125, HD 100; any other grade keeps the
		// inspector value.
		if (m_HealthEffects.m_HealthGrades == HealthGrades.HA)
			startingHealth					= 175;
		
		if (m_HealthEffects.m_HealthGrades == HealthGrades.HB)
			startingHealth					= 150;
		
		if (m_HealthEffects.m_HealthGrades == HealthGrades.HC)
			startingHealth					= 125;
		
		if (m_HealthEffects.m_HealthGrades == HealthGrades.HD)
			startingHealth					= 100;
		
		currentHealth 						= startingHealth;

		myTransform 						= transform;
	}
	
	private void Update()
	{
		// Each hit resets timer, so hitCount clears only after timerLimit (2) seconds with no hit.
		if (hit)
		{
			timer 							+= Time.deltaTime;
			
			if (timer >= timerLimit)
			{
				hitCount					= 0;
				timer 						= 0;
				hit							= false;
			}
		}
	}
	
	private void BlowUp()
	{
		if (m_HealthEffects.explosionSound != null)
			m_HealthEffects.explosionSound.Play();	
		
		//Move the particle system and play it
		m_HealthEffects.explosionParticles.transform.position = myTransform.position;
		m_HealthEffects.explosionParticles.Play();
		
		//Add the explosion force 
		m_RBody.AddExplosionForce(enemyExplosionForce, myTransform.position, enemyExRadius, enemyUpwardModifier, ForceMode.Impulse);

	}
	
	public void TakeHit(float amount, Vector3 hitpoint)
	{
		// Hits on an inactive car are dropped.
		if (!myGO.activeSelf)
			return;
		
		timer 								= 0;
		hit 								= true;

		currentHealth 						-= amount;
		
		m_HealthEffects.hitParticles.transform.position = hitpoint;
		m_HealthEffects.hitParticles.Play();

		hitCount++;

		// Every 25th hit without a two-second gap triggers an explosion. If that explosion leaves
		// health at or below zero, death is flagged as explosive, so Death does not explode a
		// second time.
		if (hitCount >= countToBlow)
		{
			BlowUp();
			hitCount 						= 0;

			if (currentHealth <= 0f && !isDead)
			{
				diedFromExplosion			= true;
				
				Timing.RunCoroutine(Death());
				return;
			}
		}
		
		// Otherwise death is flagged non-explosive, so Death plays Explode itself.
		if (currentHealth <= 0 && !isDead)
		{
			diedFromExplosion				= false;

			Timing.RunCoroutine(Death());
		}
	}

	
	public void TakeMajorHit(float amount)
	{
		if (!myGO.activeSelf)
			return;
		
		currentHealth 						-= amount;

		//Play the car having Exploded Sound
		if (m_HealthEffects.explosionSound != null)
			m_HealthEffects.explosionSound.Play();	
		
		//Move the particle system and play it
		m_HealthEffects.explosionParticles.transform.position = myTransform.position;
		m_HealthEffects.explosionParticles.Play();
		
		//Add the explosion force 
		m_RBody.AddExplosionForce(enemyExplosionForce, myTransform.position, enemyExRadius, enemyUpwardModifier, ForceMode.Impulse);
		
		if (currentHealth <= 0 && !isDead)
		{
			diedFromExplosion				= true;
			
			Timing.RunCoroutine(Death());
		}
	}

	public void TakeIEDHit(float amount)
	{
		if (!myGO.activeSelf)
			return;

		currentHealth 						-= amount;

		//Play the car having Exploded Sound
		if (m_HealthEffects.explosionSound != null)
			m_HealthEffects.explosionSound.Play();	
		
		//Move the particle system and play it
		m_HealthEffects.explosionParticles.transform.position = myTransform.position;
		m_HealthEffects.explosionParticles.Play();
		
		//Add the explosion force 
		m_RBody.AddExplosionForce(enemyExplosionForce, myTransform.position, enemyExRadius, enemyUpwardModifier, ForceMode.Impulse);

		if (currentHealth <= 0 && !isDead)
		{
			diedFromExplosion				= true;
			
			Timing.RunCoroutine(Death());
		}
	}

	public void TakeMissileHit(float amount)
	{
		// Unlike the other damage paths, it does not check whether the car is active and plays no
		// sound or particles.
		currentHealth						-= amount;

		//Add the explosion force 
		m_RBody.AddExplosionForce(enemyExplosionForce, myTransform.position, enemyExRadius, enemyUpwardModifier, ForceMode.Impulse);
		
		if (currentHealth <= 0 && !isDead)
		{
			diedFromExplosion				= true;
			
			Timing.RunCoroutine(Death());
		}
	}

	private IEnumerator<float> TimeBombHit()
	{
		// Damage lands two seconds after TimeBomb, and the active check is made only when TimeBomb
		// is called.
		yield return Timing.WaitForSeconds(2);

		currentHealth 						-= timeBombDamage;

		//Play the car having Exploded Sound
		if (m_HealthEffects.explosionSound != null)
			m_HealthEffects.explosionSound.Play();	
		
		//Move the particle system and play it
		m_HealthEffects.explosionParticles.transform.position = myTransform.position;
		m_HealthEffects.explosionParticles.Play();
		
		//Add the explosion force 
		m_RBody.AddExplosionForce(enemyExplosionForce, myTransform.position, enemyExRadius, enemyUpwardModifier, ForceMode.Impulse);
		
		if (currentHealth <= 0 && !isDead)
		{
			diedFromExplosion					= true;
			
			Timing.RunCoroutine(Death());
		}
	}

	public void TimeBomb()
	{
		if (!myGO.activeSelf)
			return;
		
		Timing.RunCoroutine(TimeBombHit());
	}
	
	private void Explode()
	{
		//Add the explosion force 
		m_RBody.AddExplosionForce(enemyExplosionForce, myTransform.position, enemyExRadius, enemyUpwardModifier, ForceMode.Impulse);
		
		//Play the car having Exploded Sound
		if (m_HealthEffects.explosionSound != null)
			m_HealthEffects.explosionSound.Play();	
		
		// Unlike BlowUp, it does not move the particles to the car first.
		m_HealthEffects.explosionParticles.Play();
	}

	private IEnumerator<float> Death()
	{
		// Set before any yield, so the !isDead checks keep a second Death from starting during the
		// three-second wait.
		isDead 							= true;
		
		deathPenalty					+= 1;
		
		if (!diedFromExplosion)
			Explode();
		
		// The AI stops steering during the wait; the car still receives AllChecks and Move from
		// CarAIControl.
		m_CarAIControl.canControl		= false;
		
		yield return Timing.WaitForSeconds(3);

		currentHealth 					= startingHealth;
		
		m_CarControllerAid.Respawn();
		
		m_CarAIControl.canControl		= true;
		
		isDead 							= false;
		diedFromExplosion 				= false;
	}

	private void Respawn()
	{
		m_CarControllerAid.Respawn();
	}

	public int DeathPenalty()
	{
		return deathPenalty;
	}

	public void AddHealth()
	{
		currentHealth = startingHealth;
	}

	private void OnTriggerEnter(Collider other)
	{
		// Any collider on layer 16 respawns the car directly, with no health loss and no death
		// counted.
		if (other.gameObject.layer == 16)
			m_CarControllerAid.Respawn();
	}
}
