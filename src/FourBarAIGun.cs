/*
 * Drives an automatic gun with eight shot lines. Start turns the chosen Primary grade into per-hit
 * damage, range and shot interval. Update fires when EnemyDetect reports canFire, the parent
 * CarAmmo has rounds and the interval has passed. Shoot resets the shared timer, restarts sound
 * and particles, turns on lights and lines, then casts one ray from rayStartPoint; that one hit
 * decides both the damage and where every line ends. The same timer later switches lights and
 * lines off, so they show for a fifth of the interval after each shot.
 */
using GunGrades;
using UnityEngine;

public class FourBarAIGun : MonoBehaviour
{
    public EnemyDetect m_EnemyDetect;
    public Transform rayStartPoint;
    /// <summary>
    /// Each transform is the start of the matching m_GunLine, and on a miss its forward axis also
    /// sets that line's far end.
    /// </summary>
    public Transform m_LineShot1, m_LineShot2, m_LineShot3, m_LineShot4, m_LineShot5, m_LineShot6, m_LineShot7, m_LineShot8;
    public LineRenderer m_GunLine1, m_GunLine2, m_GunLine3, m_GunLine4, m_GunLine5, m_GunLine6, m_GunLine7, m_GunLine8;

    public Light m_Light1;
    public Light m_Light2;

    public ParticleSystem m_Particles1, m_Particles2, m_Particles3, m_Particles4, m_Particles5, m_Particles6;

    /// <summary>
    /// Selects which branch of Start sets the gun's stats; here the six grades map one-to-one to
    /// the A to F fire rates and ranges.
    /// </summary>
    [SerializeField] private Primary m_Primary = Primary.POC;

    private float timeBetweenBullets;
    /// <summary>
    /// Public, but Start overwrites it for each of the six grades, so an Inspector value survives
    /// only if m_Primary matches none of them.
    /// </summary>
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
    public float RangeD;
    public float RangeE;
    public float RangeF;

    /// <summary>
    /// Multiplies the per-grade damage and, cast to int, sets how many rounds each shot removes.
    /// </summary>
    public float noOfBarrels;

    private int shootableMask;
    private Ray shotRay;
    private RaycastHit shotHit;
    private CarAmmo m_CarAmmo;
    private AudioSource m_GunAudio;
    private float range;
    private float timer;
    /// <summary>
    /// Fraction of the shot interval during which lights and lines stay on.
    /// </summary>
    private float effectsDisplayTime = 0.2f;


    void Start()
    {
        shootableMask = LayerMask.GetMask("Shootable");
        m_GunAudio = GetComponent<AudioSource>();
        m_CarAmmo = GetComponentInParent<CarAmmo>();

        // Damage is a per-grade factor times noOfBarrels, so with 4 barrels POC gives 0.5 × 4 = 2
        // per hit. A grade outside these six leaves range and timeBetweenBullets at 0.
        if (m_Primary == Primary.POA)
        {
            hitDamage = 1 * noOfBarrels;
            range = RangeA;
            timeBetweenBullets = FireRateA;
        }
        else if (m_Primary == Primary.POB)
        {
            hitDamage = .75f * noOfBarrels;
            range = RangeB;
            timeBetweenBullets = FireRateB;
        }
        else if (m_Primary == Primary.POC)
        {
            hitDamage = .5f * noOfBarrels;
            range = RangeC;
            timeBetweenBullets = FireRateC;
        }
        else if (m_Primary == Primary.PTA)
        {
            hitDamage = 1.6f * noOfBarrels;
            range = RangeD;
            timeBetweenBullets = FireRateD;
        }
        else if (m_Primary == Primary.PTB)
        {
            hitDamage = 1.4f * noOfBarrels;
            range = RangeE;
            timeBetweenBullets = FireRateE;
        }
        else if (m_Primary == Primary.PTC)
        {
            hitDamage = 1.2f * noOfBarrels;
            range = RangeF;
            timeBetweenBullets = FireRateF;
        }
    }


    void Update()
    {
        // The timer runs whether or not a target is detected, so the effects below go off.
        timer += Time.deltaTime;
        if (m_EnemyDetect.canFire == true)
        {
            // Only one round has to remain for a shot, yet noOfBarrels rounds are then deducted,
            // and the cast truncates, so 2.5 barrels deducts 2. The strict > needs more than
            // timeBetweenBullets since the last shot. The timeScale test stops firing while the
            // game is paused.
            if (m_CarAmmo.NoOfAmmo() > 0 && timer > timeBetweenBullets && Time.timeScale != 0)
            {
                Shoot();
                m_CarAmmo.DeductBullets((int)noOfBarrels);
            }
        }
        // With timeBetweenBullets 0.5, effects switch off once 0.1 s has passed since the shot.
        // The test keeps passing every frame until the next shot.
        if (timer >= timeBetweenBullets * effectsDisplayTime)
        {
            DisableEffects();
        }
    }

    private void EnableLights()
    {
        m_Light1.enabled = true;
        m_Light2.enabled = true;

    }

    private void DisableLights()
    {
        m_Light1.enabled = false;
        m_Light2.enabled = false;
    }

    private void PlayParticles()
    {
        m_Particles1.Play();
        m_Particles2.Play();
        m_Particles3.Play();
        m_Particles4.Play();
        m_Particles5.Play();
        m_Particles6.Play();
    }

    private void StopParticles()
    {
        m_Particles1.Stop();
        m_Particles2.Stop();
        m_Particles3.Stop();
        m_Particles4.Stop();
        m_Particles5.Stop();
        m_Particles6.Stop();
    }

    void SetLineInitialPosition()
    {
        m_GunLine1.enabled = true;
        m_GunLine1.SetPosition(0, m_LineShot1.position);
        m_GunLine2.enabled = true;
        m_GunLine2.SetPosition(0, m_LineShot2.position);
        m_GunLine3.enabled = true;
        m_GunLine3.SetPosition(0, m_LineShot3.position);
        m_GunLine4.enabled = true;
        m_GunLine4.SetPosition(0, m_LineShot4.position);
        m_GunLine5.enabled = true;
        m_GunLine5.SetPosition(0, m_LineShot5.position);
        m_GunLine6.enabled = true;
        m_GunLine6.SetPosition(0, m_LineShot6.position);
        m_GunLine7.enabled = true;
        m_GunLine7.SetPosition(0, m_LineShot7.position);
        m_GunLine8.enabled = true;
        m_GunLine8.SetPosition(0, m_LineShot8.position);
    }

    void SetLineEndPosition()
    {
        m_GunLine1.SetPosition(1, shotHit.point);
        m_GunLine2.SetPosition(1, shotHit.point);
        m_GunLine3.SetPosition(1, shotHit.point);
        m_GunLine4.SetPosition(1, shotHit.point);
        m_GunLine5.SetPosition(1, shotHit.point);
        m_GunLine6.SetPosition(1, shotHit.point);
        m_GunLine7.SetPosition(1, shotHit.point);
        m_GunLine8.SetPosition(1, shotHit.point);
    }

    void DisableShotLine()
    {
        m_GunLine1.enabled = false;
        m_GunLine2.enabled = false;
        m_GunLine3.enabled = false;
        m_GunLine4.enabled = false;
        m_GunLine5.enabled = false;
        m_GunLine6.enabled = false;
        m_GunLine7.enabled = false;
        m_GunLine8.enabled = false;
    }

    /// <summary>
    /// Leaves particles alone; they are stopped only by the restart in Shoot.
    /// </summary>
    private void DisableEffects()
    {
        DisableLights();
        DisableShotLine();
    }


    void Shoot()
    {
        // Resetting here starts both the cooldown and the effects display window that Update
        // measures.
        timer = 0f;
        // Stop then Play restarts the clip from its start on every shot.
        m_GunAudio.Stop();
        m_GunAudio.Play();

        EnableLights();

        // Stopping first makes each shot restart every particle system instead of carrying on the
        // previous burst.
        StopParticles();
        PlayParticles();

        // Starts are set before the raycast because both outcomes below fill in only index 1.
        SetLineInitialPosition();

        shotRay.origin = rayStartPoint.position;
        shotRay.direction = rayStartPoint.forward;

        // Only colliders on the Shootable layer within range count, and this single ray decides
        // the hit for all eight lines.
        if (Physics.Raycast(shotRay, out shotHit, range, shootableMask))
        {
            Debug.DrawLine(rayStartPoint.position, shotHit.point);
            IShootable shootableObject = shotHit.collider.GetComponent<IShootable>();
            PowerUps shieldEnabled = shotHit.collider.GetComponent<PowerUps>();
            // Damage only goes to IShootable targets without an active PowerUps shield.
            if (shootableObject != null && (shieldEnabled == null || !shieldEnabled.isShield))
                shootableObject.TakeHit(hitDamage, shotHit.point);

            // All eight lines meet at the one hit point, whichever barrel they start from.
            SetLineEndPosition();
        }
        else
        {
            // On a miss each line instead runs range units along its own barrel's forward axis,
            // for example 50 units straight out when range is 50.
            m_GunLine1.SetPosition(1, m_LineShot1.position + m_LineShot1.forward * range);
            m_GunLine2.SetPosition(1, m_LineShot2.position + m_LineShot2.forward * range);
            m_GunLine3.SetPosition(1, m_LineShot3.position + m_LineShot3.forward * range);
            m_GunLine4.SetPosition(1, m_LineShot4.position + m_LineShot4.forward * range);
            m_GunLine5.SetPosition(1, m_LineShot5.position + m_LineShot5.forward * range);
            m_GunLine6.SetPosition(1, m_LineShot6.position + m_LineShot6.forward * range);
            m_GunLine7.SetPosition(1, m_LineShot7.position + m_LineShot7.forward * range);
            m_GunLine8.SetPosition(1, m_LineShot8.position + m_LineShot8.forward * range);
        }
    }

}
