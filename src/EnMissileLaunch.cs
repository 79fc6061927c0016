/*
 * Fires an enemy's missiles while any tagged vehicle is inside its trigger, at most once per
 * timeBetweenLaunches seconds. A launch needs secondary ammo and time not paused, and each one
 * deducts noOfBars of ammo. Each launch also makes the car's PowerUps immune for three seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using MovementEffects;

public class EnMissileLaunch : MonoBehaviour 
{
	[SerializeField]private GameObject				launchObject;

	[SerializeField]private float					timeBetweenLaunches						= 1.5f;

	private IMissileLaunch							m_Launcher;

	
	public 	List<Transform>		targets;
	private	CarAmmo				m_Ammo;
	private PowerUps 			m_PowerUps;
	
	public int					noOfBars;

	private bool				canLaunch; 
	private float 				timer;
	private int					immuneWindows;

	private void Start()
	{
		m_Launcher 				= launchObject.GetComponent<IMissileLaunch>();
		m_Ammo					= GetComponentInParent<CarAmmo>();
		m_PowerUps				= GetComponentInParent<PowerUps>();
	}
	
	private void Update()
	{
		// The timer runs even with no target, so a vehicle entering after a quiet spell is fired
		// on at once.
		timer 					+= Time.deltaTime;
		
		if (canLaunch && m_Ammo.NoOfSecAmmo() > 0 && timer >= timeBetweenLaunches && Time.timeScale != 0)
		{
			Launch();
			m_Ammo.DeductMissiles(noOfBars);
		}
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Vehicle"))
		{
			targets.Add(other.transform);
			canLaunch 			= true;
		}
	}
	
	private void Launch()
	{
		timer 					= 0;

		// One bar uses the single Launch call; any other count runs the LaunchMissile coroutine
		// instead.
		if (noOfBars == 1)
		{
			m_Launcher.Launch();
		}
		else
		{
			Timing.RunCoroutine(m_Launcher.LaunchMissile(1));
		}

		Timing.RunCoroutine(Immune());
	}
	
	private void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Vehicle"))
			targets.Remove(other.transform);
		
		// Checked on every exit, tagged or not, so canLaunch drops once the list is empty.
		if (targets.Count < 1)
			canLaunch = false;
	}

	private IEnumerator<float> Immune()
	{
		immuneWindows++;
		m_PowerUps.immune = true;

		yield return Timing.WaitForSeconds(3);

		// A later launch's window still running keeps the immunity on.
		if (--immuneWindows == 0)
			m_PowerUps.immune = false;
	}
}
