/*
 * Runs a four-line hitscan gun that draws ammo from a CarAmmo found on a parent object. Start
 * picks damage, range and refire interval by grade, and Update fires through Shoot when the
 * button, timer, ammo and time scale allow it. Shoot resets the shared timer, restarts sound and
 * particles and draws four tracer lines, and Update hides the lights and lines once a fifth of the
 * interval has passed.
 */
using UnityEngine;

public class TwoBarPGun : MonoBehaviour
{
    public Transform rayStartPoint;
    public Transform m_LineShot1;
    public Transform m_LineShot2;
    public Transform m_LineShot3;
    public Transform m_LineShot4;
    public LineRenderer m_GunLine1;
    public LineRenderer m_GunLine2;
    public LineRenderer m_GunLine3;
    public LineRenderer m_GunLine4;
    public Light m_Light1;
    public Light m_Light2;
    public ParticleSystem m_Particles1;
    public ParticleSystem m_Particles2;
    public ParticleSystem m_Particles3;
    public ParticleSystem m_Particles4;
    /// <summary>
    /// Seconds between shots, set only in Start; if no grade branch matches it stays 0, which lets
    /// the gun fire every frame.
    /// </summary>
    float timeBetweenBullets;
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
    /// <summary>
    /// Multiplies damage and, cast to int, sets how many bullets each shot deducts.
    /// </summary>
    public float noOfBarrels;
    [SerializeField] private GunGrades.Primary m_Primary = GunGrades.Primary.POC;

    int shootableMask;
    Ray shotRay;
    RaycastHit shotHit;
    CarAmmo m_CarAmmo;
    AudioSource m_GunAudio;
    float range;
    /// <summary>
    /// Reset to 0 by Shoot and advanced by Update; it gates both refiring and the effect timeout.
    /// </summary>
    float timer;
    float effectsDisplayTime = 0.2f;

    void Start() {
        shootableMask = LayerMask.GetMask("Shootable");
        m_GunAudio = GetComponent<AudioSource>();
        m_CarAmmo = this.GetComponentInParent<CarAmmo>();

        // Example: grade PTA with noOfBarrels 2 gives hitDamage 1.6 * 2 = 3.2, range RangeA and
        // interval FireRateD; an Inspector hitDamage is overwritten for every listed grade.
        if (m_Primary == GunGrades.Primary.POA) {
            hitDamage = 1.0f * noOfBarrels;
            range = RangeA ;
            timeBetweenBullets = FireRateA;
        } else if(m_Primary == GunGrades.Primary.POB) {
            hitDamage = 0.75f * noOfBarrels;
            range = RangeB ;
            timeBetweenBullets = FireRateB;
        }else if (m_Primary == GunGrades.Primary.POC) {
            hitDamage = 0.5f * noOfBarrels;
            range = RangeC ;
            timeBetweenBullets = FireRateC;
        }
        else if (m_Primary == GunGrades.Primary.PTA) {
            hitDamage = 1.6f * noOfBarrels;
            range = RangeA ;
            timeBetweenBullets = FireRateD;
        }
        else if (m_Primary == GunGrades.Primary.PTB) {
            hitDamage = 1.4f * noOfBarrels;
            range = RangeB ;
            timeBetweenBullets = FireRateE;
        }
        else if (m_Primary == GunGrades.Primary.PTC) {
            hitDamage = 1.2f * noOfBarrels;
            range = RangeC ;
            timeBetweenBullets = FireRateF;
        }
        
    }

    void Update(){
        timer += Time.deltaTime;

        // Firing needs at least one bullet, not noOfBarrels, and is blocked while timeScale is 0;
        // the deduction follows Shoot in the same frame.
        if (ButtonFire.m_Instance.CanFire() && timer >= timeBetweenBullets && m_CarAmmo.NoOfAmmo() > 0 && Time.timeScale != 0) {
            Shoot();
            m_CarAmmo.DeductBullets((int)noOfBarrels);
        }

        // With an interval of 0.5 s the effects are switched off once timer reaches 0.1 s; a zero
        // interval hides them in the same frame they are shown.
        if (timer >= timeBetweenBullets * effectsDisplayTime) {
            DisableEffects();
        }
    }

    void EnableLights() {
        m_Light1.enabled = true;
        m_Light2.enabled = true;
    }

    void DisableLights() {
        m_Light1.enabled = false;
        m_Light2.enabled = false;
    }

    void PlayParticles() {
        m_Particles1.Play();
        m_Particles2.Play();
        m_Particles3.Play();
        m_Particles4.Play();
    }

    void StopParticles() {
        m_Particles1.Stop();
        m_Particles2.Stop();
        m_Particles3.Stop();
        m_Particles4.Stop();
    }

    void SetLineInitialPosition() {
        m_GunLine1.enabled = true;
        m_GunLine1.SetPosition(0, m_LineShot1.position);
        m_GunLine2.enabled = true;
        m_GunLine2.SetPosition(0, m_LineShot2.position);
        m_GunLine3.enabled = true;
        m_GunLine3.SetPosition(0, m_LineShot3.position);
        m_GunLine4.enabled = true;
        m_GunLine4.SetPosition(0, m_LineShot4.position);
    }

    void SetLineEndPosition() {
        m_GunLine1.SetPosition(1, shotHit.point);
        m_GunLine2.SetPosition(1, shotHit.point);
        m_GunLine3.SetPosition(1, shotHit.point);
        m_GunLine4.SetPosition(1, shotHit.point);
    }

    void DisableShotLine() {
        m_GunLine1.enabled = false;
        m_GunLine2.enabled = false;
        m_GunLine3.enabled = false;
        m_GunLine4.enabled = false;
    }

    void DisableEffects() {
        DisableLights();
        DisableShotLine();
    }

    void Shoot(){
        timer = 0;

        // Stop before Play restarts the sound and, further down, the particles from their
        // beginning on every shot.
        m_GunAudio.Stop();
        m_GunAudio.Play();

        EnableLights();

        StopParticles();
        PlayParticles();

        SetLineInitialPosition();

        shotRay.origin = rayStartPoint.position;
        shotRay.direction = rayStartPoint.forward;

        // A single ray from rayStartPoint, limited to range and the Shootable layer, decides the
        // hit for all four lines.
        if (Physics.Raycast(shotRay, out shotHit, range, shootableMask)) {
            Debug.DrawLine(rayStartPoint.position, shotHit.point);

            IShootable shootableObj = shotHit.collider.GetComponent<IShootable>();

            PowerUps shieldObj = shotHit.collider.GetComponent<PowerUps>();

            // A PowerUps component with isShield true blocks the damage, but the lines still end
            // at the hit point.
            if (shootableObj != null && (shieldObj == null || shieldObj.isShield == false)) {
                shootableObj.TakeHit(hitDamage, shotHit.point);
            }         

            SetLineEndPosition();
        }
        else {
            // On a miss each line extends range units along its own muzzle's forward direction
            // rather than toward a shared point.
            m_GunLine1.SetPosition(1, (m_LineShot1.position + m_LineShot1.forward * range));
            m_GunLine2.SetPosition(1, (m_LineShot2.position + m_LineShot2.forward * range));
            m_GunLine3.SetPosition(1, (m_LineShot3.position + m_LineShot3.forward * range));
            m_GunLine4.SetPosition(1, (m_LineShot4.position + m_LineShot4.forward * range));
        }
    }
}
