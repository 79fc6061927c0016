/*
 * Fires a two-muzzle hitscan gun while the fire button is held, ammo remains and the game is not
 * paused. Start takes damage, range and fire interval from the parent PlayerWepCon. Update
 * advances a timer and calls Shoot once the interval has passed, then deducts one bullet per
 * barrel. Shoot casts a single ray, damages what it hits and shows both muzzles' lines, lights and
 * particles, which Update hides after a fifth of the interval.
 */
using UnityEngine;

public class OneBarPGun : MonoBehaviour
{
	public Transform rayStartPoint;
	public Transform m_LineShot1;
	public Transform m_LineShot2;
	public LineRenderer m_GunLine1;
	public LineRenderer m_GunLine2;
	public Light m_Light1;
	public Light m_Light2;
	public ParticleSystem m_Particles1;
	public ParticleSystem m_Particles2;
	
	private float timeBetweenBullets;
	public float hitDamage;
	public float FireRateA;
	public float FireRateB;
	public float FireRateC;
	public float FireRateD;
	public float FireRateE;
	public float FireRateF;
	public float RangeA;
	public float RangeB;
	public float RangeC;
	public float noOfBarrels;
	[SerializeField] private GunGrades.Primary m_Primary = GunGrades.Primary.POC;

	private int shootableMask;
	/// <summary>
	/// Fraction of the fire interval that lights and lines stay visible; a 0.5 s interval shows
	/// them for 0.1 s.
	/// </summary>
	private float effectsDisplayTime = 0.2f;
	private Ray shotRay;
	private RaycastHit shotHit;
	private CarAmmo m_CarAmmo;
	private AudioSource m_GunAudio;
	private float range;
	private float timer;

	void Start()
	{
		shootableMask = LayerMask.GetMask ("Shootable");
		m_GunAudio = GetComponent<AudioSource> ();
		m_CarAmmo = GetComponentInParent<CarAmmo> ();

		switch (m_Primary) 
		{
		case GunGrades.Primary.POA:
			hitDamage = 1 * noOfBarrels;
			range = RangeA;
			timeBetweenBullets = FireRateA;
			break;
		case GunGrades.Primary.POB:
			hitDamage = 0.75f * noOfBarrels;
			range = RangeB;
			timeBetweenBullets = FireRateB;
			break;
		case GunGrades.Primary.POC:
			hitDamage = 0.5f * noOfBarrels;
			range = RangeC;
			timeBetweenBullets = FireRateC;
			break;
		case GunGrades.Primary.PTA:
			hitDamage = 1.6f * noOfBarrels;
			range = RangeA;
			timeBetweenBullets = FireRateD;
			break;
		case GunGrades.Primary.PTB:
			hitDamage = 1.4f * noOfBarrels;
			range = RangeB;
			timeBetweenBullets = FireRateE;
			break;
		case GunGrades.Primary.PTC:
			hitDamage = 1.2f * noOfBarrels;
			range = RangeC;
			timeBetweenBullets = FireRateF;
			break;
		}

		// The player's values, upgrades added by PlayerWepCon, replace the grade's: the PO grades are
		// the first primary weapon, the PT grades the second.
		PlayerWepCon wepCon = GetComponentInParent<PlayerWepCon> ();
		// Relies on every PO member being declared before PTA in the enum, so POC compares lower
		// and takes the p1 values.
		bool primaryOne = m_Primary < GunGrades.Primary.PTA;
		hitDamage = primaryOne ? wepCon.p1Damage : wepCon.p2Damage;
		range = primaryOne ? wepCon.p1Range : wepCon.p2Range;
		timeBetweenBullets = primaryOne ? wepCon.p1FireRate : wepCon.p2FireRate;
	}

	
	
	void Update()
	{
		timer += Time.deltaTime;

		// The timer is measured from the last shot, because Shoot resets it to 0.
		if (ButtonFire.m_Instance.CanFire () && timer >= timeBetweenBullets && m_CarAmmo.NoOfAmmo () > 0 && Time.timeScale != 0) 
		{
			Shoot ();
			// The float cast truncates, so 2.0 barrels deducts 2 bullets per shot.
			m_CarAmmo.DeductBullets ((int)noOfBarrels);
		}

		if (timer >= timeBetweenBullets * effectsDisplayTime) 
		{
			DisableEffects ();
		}
	}

	void EnableLights()
	{
		m_Light1.enabled = true;
		m_Light2.enabled = true;
	}

	void DisableLights()
	{
		m_Light1.enabled = false;
		m_Light2.enabled = false;
	}

	void PlayParticles()
	{
		m_Particles1.Play();
		m_Particles2.Play();
	}

	void StopParticles()
	{
		m_Particles1.Stop();
		m_Particles2.Stop();
	}

	void SetLineInitialPosition()
	{
		m_GunLine1.enabled = true;
		m_GunLine1.SetPosition (0, m_LineShot1.position);

		m_GunLine2.enabled = true;
		m_GunLine2.SetPosition (0, m_LineShot2.position);
	}

	/// <summary>
	/// Reads shotHit, so it is only meaningful straight after a Raycast that hit.
	/// </summary>
	void SetLineEndPosition()
	{
		m_GunLine1.SetPosition (1, shotHit.point);
		m_GunLine2.SetPosition (1, shotHit.point);
	}

	void DisableShotLine()
	{
		m_GunLine1.enabled = false;
		m_GunLine2.enabled = false;
	}

	void DisableEffects()
	{
		DisableLights ();
		DisableShotLine ();
	}

	void Shoot()
	{
		timer = 0;
		
		// Stopping first makes each shot restart the clip from its beginning; the particles below
		// are restarted the same way.
		m_GunAudio.Stop ();
		m_GunAudio.Play ();

		EnableLights ();
		StopParticles ();
		PlayParticles ();

		SetLineInitialPosition ();

		// A single ray from one origin decides the hit for both barrels.
		shotRay.origin = rayStartPoint.position;
		shotRay.direction = rayStartPoint.forward;

		if (Physics.Raycast (shotRay, out shotHit, range, shootableMask)) 
		{			
			Debug.DrawLine (rayStartPoint.position, shotHit.point);

			IShootable shootable = shotHit.collider.GetComponent<IShootable>();
			PowerUps powerup = shotHit.collider.GetComponent<PowerUps> ();
			
			// A collider carrying a shield PowerUps takes no damage, even though the line still
			// ends on it.
			if (shootable != null && (powerup == null || !powerup.isShield))
			{
				shootable.TakeHit(hitDamage, shotHit.point );                
			}
			
			SetLineEndPosition ();
		}
		else
		{	
			// On a miss each line runs the full range along its own muzzle's forward direction.
			m_GunLine1.SetPosition (1, m_LineShot1.position + m_LineShot1.forward*range);
			m_GunLine2.SetPosition (1, m_LineShot2.position + m_LineShot2.forward*range);
		}
	}
}
