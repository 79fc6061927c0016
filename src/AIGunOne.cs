/*
 * Runs a hitscan gun for an AI car. Update counts the time since the last shot. When the parent
 * CarWeapon, the EnemyDetect target check, the ammo count and an unpaused time scale all allow it,
 * Shoot casts a ray and damages what it hits. Range, fire interval and damage come from the parent
 * EnemyWepCon. The light, muzzle flash and shot line show briefly after each shot.
 */
using UnityEngine;

public class AIGunOne : MonoBehaviour
{

    [SerializeField]
    GameObject muzzleFlash;
    [SerializeField]
    bool withSound = false;

    public EnemyDetect m_EnemyDetect;
    public Transform rayStartPoint;
    public Transform m_LineShot1;
    public LineRenderer m_GunLine1;
    public Light m_Light1;

    float timeBetweenBullets;
    float range;
    int shootableMask;
    public float noOfBarrels;

    Ray shotRay;
    RaycastHit shotHit;
    CarAmmo m_CarAmmo;
    CarWeapon m_CarWeapon;
    EnemyWepCon m_EnWepCon;
    public AudioSource m_GunAudio;

    float timer = 0.0f;

    float stopEffects;
    /// <summary>
    /// Fraction of the fire interval that shot effects stay visible; with a 0.5 s interval,
    /// stopEffects is 0.1 s.
    /// </summary>
    float effectsDisplayTime = 0.2f;

    void Start()
    {
        shootableMask = LayerMask.GetMask("Shootable");

        m_CarAmmo = GetComponentInParent<CarAmmo>();

        m_CarWeapon = GetComponentInParent<CarWeapon>();

        m_EnWepCon = GetComponentInParent<EnemyWepCon>();

        range = m_EnWepCon.Range();
        timeBetweenBullets = m_EnWepCon.FireRate();

        stopEffects = effectsDisplayTime * timeBetweenBullets;
    }

    /// <summary>
    /// OnEnable runs before Start on the first enable and again on every later enable, so range and
    /// fire interval are re-read from the current EnemyWepCon each time the gun is switched on.
    /// </summary>
    void OnEnable()
    {
        m_EnWepCon = GetComponentInParent<EnemyWepCon>();

        range = m_EnWepCon.Range();
        timeBetweenBullets = m_EnWepCon.FireRate();

        stopEffects = effectsDisplayTime * timeBetweenBullets;
    }

    void Update()
    {
        timer += Time.deltaTime;

        if (m_CarWeapon.CanFire())
        {
            if (m_EnemyDetect.canFire && m_CarAmmo.NoOfAmmo() > 0 && timer > timeBetweenBullets && Time.timeScale != 0.0f)
            {
                Shoot();
                // One shot costs noOfBarrels bullets, truncated to an int, so 2.0 deducts 2.
                m_CarAmmo.DeductBullets((int)noOfBarrels);
            }
        }
        // The effects go off even when the weapon can no longer fire.
        if (timer >= stopEffects)
        {
            DisableEffects();
        }
    }

    void EnableLights()
    {
        m_Light1.enabled = true;
    }

    void DisableLights()
    {
        m_Light1.enabled = false;
    }

    void PlayParticles()
    {
        muzzleFlash.SetActive(true);
    }

    void StopParticles()
    {
        muzzleFlash.SetActive(false);
    }

    void SetLineInitialPosition()
    {
        m_GunLine1.enabled = true;
        m_GunLine1.SetPosition(0, m_LineShot1.position);
    }

    void SetLineEndPosition()
    {
        m_GunLine1.SetPosition(1, shotHit.point);
    }

    void DisableShotLine()
    {
        m_GunLine1.enabled = false;
    }

    void DisableEffects()
    {
        m_Light1.enabled = false;
        m_GunLine1.enabled = false;
        muzzleFlash.SetActive(false);
    }

    void Shoot()
    {
        // Resetting the timer both spaces the next shot by timeBetweenBullets and starts the
        // effects countdown that Update checks.
        timer = 0f;
        if (withSound)
        {
            m_GunAudio.Stop();
            m_GunAudio.Play();
        }
        EnableLights();
        PlayParticles();
        SetLineInitialPosition();
        shotRay.origin = rayStartPoint.position;
        shotRay.direction = rayStartPoint.forward;
        // Only colliders on the Shootable layer within range count; on a miss the line is drawn to
        // full range along m_LineShot1.forward instead of to a hit point.
        if (Physics.Raycast(shotRay, out shotHit, range, shootableMask))
        {
            IShootable shootable = shotHit.collider.GetComponent<IShootable>();
            PowerUps shield = shotHit.collider.GetComponentInParent<PowerUps>();

            if (shootable != null && shield.isShield == false)
            {
                shootable.TakeHit(m_EnWepCon.Damage(), shotHit.point);
            }

            SetLineEndPosition();
        }
        else
        {
            m_GunLine1.SetPosition(1, m_LineShot1.position + (m_LineShot1.forward * range));
        }
    }

}
