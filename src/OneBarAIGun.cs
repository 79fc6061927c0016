/*
 * Runs an automatic gun with two shot lines. Start derives damage, range and shot interval from
 * the Primary grade. Update fires when EnemyDetect.canFire is set, the parent CarAmmo has rounds
 * and the interval has passed. Shoot casts one ray that both applies damage and places both lines.
 * Lights and lines switch off a fifth of an interval after each shot through the shared timer.
 */
using GunGrades;
using UnityEngine;

public class OneBarAIGun : MonoBehaviour
{
    public EnemyDetect m_EnemyDetect;
    public Transform rayStartPoint;
    /// <summary>
    /// Start points of the two lines; their forward axes set the line ends on a miss.
    /// </summary>
    public Transform m_LineShot1, m_LineShot2;
    public LineRenderer m_GunLine1, m_GunLine2;

    public Light m_Light1;
    public Light m_Light2;

    public ParticleSystem m_Particles1, m_Particles2;

    [SerializeField] private Primary m_Primary = Primary.POC;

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
    /// <summary>
    /// Only three ranges exist, so Start gives each PT grade the same range as the matching PO
    /// grade.
    /// </summary>
    public float RangeC;

    /// <summary>
    /// Scales damage and, cast to int, the number of rounds removed per shot.
    /// </summary>
    public float noOfBarrels;

    private int shootableMask;
    private Ray shotRay;
    private RaycastHit shotHit;
    private CarAmmo m_CarAmmo;
    private AudioSource m_GunAudio;
    private float range;
    private float timer;
    private float effectsDisplayTime = 0.2f;


    void Start()
    {
        shootableMask = LayerMask.GetMask("Shootable");
        m_GunAudio = GetComponent<AudioSource>();
        m_CarAmmo = GetComponentInParent<CarAmmo>();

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
            // PTA pairs FireRateD with RangeA; in the same way PTB uses RangeB and PTC uses
            // RangeC, so PT grades differ from PO grades in damage and rate but not in reach.
            hitDamage = 1.6f * noOfBarrels;
            range = RangeA;
            timeBetweenBullets = FireRateD;
        }
        else if (m_Primary == Primary.PTB)
        {
            hitDamage = 1.4f * noOfBarrels;
            range = RangeB;
            timeBetweenBullets = FireRateE;
        }
        else if (m_Primary == Primary.PTC)
        {
            hitDamage = 1.2f * noOfBarrels;
            range = RangeC;
            timeBetweenBullets = FireRateF;
        }
    }


    void Update()
    {
        // The timer runs whether or not a target is detected, so the effects below go off.
        timer += Time.deltaTime;
        if (m_EnemyDetect.canFire == true)
        {
            // A shot needs only one round left but removes (int)noOfBarrels, so 1 barrel takes 1
            // round. The strict > needs more than timeBetweenBullets since the last shot.
            if (m_CarAmmo.NoOfAmmo() > 0 && timer > timeBetweenBullets && Time.timeScale != 0)
            {
                Shoot();
                m_CarAmmo.DeductBullets((int)noOfBarrels);
            }
        }
        // With timeBetweenBullets 1.0, effects turn off 0.2 s after the shot; particles are not
        // stopped here.
        if(timer >= timeBetweenBullets * effectsDisplayTime)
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
    }

    private void StopParticles()
    {
        m_Particles1.Stop();
        m_Particles2.Stop();
    }

    void SetLineInitialPosition()
    {
        m_GunLine1.enabled = true;
        m_GunLine1.SetPosition(0, m_LineShot1.position);
        m_GunLine2.enabled = true;
        m_GunLine2.SetPosition(0, m_LineShot2.position);
    }

    void SetLineEndPosition()
    {
        m_GunLine1.SetPosition(1, shotHit.point);
        m_GunLine2.SetPosition(1, shotHit.point);
    }

    void DisableShotLine()
    {
        m_GunLine1.enabled = false;
        m_GunLine2.enabled = false;
    }

    private void DisableEffects()
    {
        DisableLights();
        DisableShotLine();
    }


    void Shoot()
    {
        // Starts both the cooldown and the effects window that Update times.
        timer = 0f;
        m_GunAudio.Stop();
        m_GunAudio.Play();

        EnableLights();

        StopParticles();
        PlayParticles();

        SetLineInitialPosition();

        shotRay.origin = rayStartPoint.position;
        shotRay.direction = rayStartPoint.forward;

        // One ray from rayStartPoint, limited to range and the Shootable layer, decides the
        // outcome for both lines.
        if (Physics.Raycast(shotRay, out shotHit, range, shootableMask))
        {
            Debug.DrawLine(rayStartPoint.position, shotHit.point);
            IShootable shootableObject = shotHit.collider.GetComponent<IShootable>();
            PowerUps shieldEnabled = shotHit.collider.GetComponent<PowerUps>();
            // A hit deals damage only when the collider's object has an IShootable and either no
            // PowerUps or one whose isShield is false.
            if (shootableObject != null && (shieldEnabled == null || !shieldEnabled.isShield))
                shootableObject.TakeHit(hitDamage, shotHit.point);

            SetLineEndPosition();
        }
        else
        {
            // A missed shot draws each line range units along its own forward axis.
            m_GunLine1.SetPosition(1, m_LineShot1.position + m_LineShot1.forward * range);
            m_GunLine2.SetPosition(1, m_LineShot2.position + m_LineShot2.forward * range);
        }
    }

}
