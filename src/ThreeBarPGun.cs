/*
 * Fires a hitscan gun whose ammo is drawn from a CarAmmo found on a parent object. Start sets
 * damage, range and refire interval from the serialized grade, multiplying damage by noOfBarrels.
 * Each frame, Update advances a timer that Shoot resets and uses it both to gate the next shot and
 * to hide the muzzle lights and tracer lines. Shoot casts one ray from rayStartPoint and draws six
 * lines from their own muzzle points, either to the single hit point or out to full range.
 */
using UnityEngine;

public class ThreeBarPGun : MonoBehaviour{
    public Transform rayStartPoint;
    public Transform m_LineShot1;
    public Transform m_LineShot2;
    public Transform m_LineShot3;
    public Transform m_LineShot4;
    public Transform m_LineShot5;
    public Transform m_LineShot6;
    public LineRenderer m_GunLine1;
    public LineRenderer m_GunLine2;
    public LineRenderer m_GunLine3;
    public LineRenderer m_GunLine4;
    public LineRenderer m_GunLine5;
    public LineRenderer m_GunLine6;
    public Light m_Light1;
    public Light m_Light2;
    public ParticleSystem m_Particles1;
    public ParticleSystem m_Particles2;
    public ParticleSystem m_Particles3;
    public ParticleSystem m_Particles4;
    public ParticleSystem m_Particles5;
    public ParticleSystem m_Particles6;
    /// <summary>
    /// Seconds between shots, assigned only in Start; if m_Primary matches none of the grade
    /// branches it stays 0 and the gun may fire on every frame.
    /// </summary>
    float timeBetweenBullets;
    /// <summary>
    /// Public, but Start overwrites it for every listed grade, so an Inspector value survives only
    /// when no branch matches.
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
    /// <summary>
    /// Serves as the damage multiplier and, truncated to int, as the number of bullets deducted per
    /// shot.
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
    /// Seconds since the last shot; Shoot resets it to 0 and Update compares it against both the
    /// refire interval and the effect timeout.
    /// </summary>
    float timer;
    /// <summary>
    /// Fraction of the refire interval that the effects stay visible, e.g. an interval of 0.5 s
    /// hides the lights and lines once timer reaches 0.1 s.
    /// </summary>
    float effectsDisplayTime = 0.2f;

    void Start() {
        shootableMask = LayerMask.GetMask("Shootable");
        m_GunAudio = GetComponent<AudioSource>();
        m_CarAmmo = this.GetComponentInParent<CarAmmo>();

        // Example: grade POB with noOfBarrels 3 gives hitDamage 0.75 * 3 = 2.25, range RangeB and
        // interval FireRateB; the PT grades reuse RangeA to RangeC but take their own FireRateD to
        // FireRateF.
        if (m_Primary == GunGrades.Primary.POA) {
            hitDamage = 1.0f * noOfBarrels;
            range = RangeA;
            timeBetweenBullets = FireRateA;
        }
        else if (m_Primary == GunGrades.Primary.POB) {
            hitDamage = 0.75f * noOfBarrels;
            range = RangeB;
            timeBetweenBullets = FireRateB;
        }
        else if (m_Primary == GunGrades.Primary.POC) {
            hitDamage = 0.5f * noOfBarrels;
            range = RangeC;
            timeBetweenBullets = FireRateC;
        }
        else if (m_Primary == GunGrades.Primary.PTA) {
            hitDamage = 1.6f * noOfBarrels;
            range = RangeA;
            timeBetweenBullets = FireRateD;
        }
        else if (m_Primary == GunGrades.Primary.PTB) {
            hitDamage = 1.4f * noOfBarrels;
            range = RangeB;
            timeBetweenBullets = FireRateE;
        }
        else if (m_Primary == GunGrades.Primary.PTC) {
            hitDamage = 1.2f * noOfBarrels;
            range = RangeC;
            timeBetweenBullets = FireRateF;
        }
    }
     
    void Update(){
        timer += Time.deltaTime;

        // The ammo test only needs one bullet left, not noOfBarrels of them; while timeScale is 0,
        // deltaTime is also 0, so the timer does not advance during a pause either.
        if (ButtonFire.m_Instance.CanFire() && timer >= timeBetweenBullets && m_CarAmmo.NoOfAmmo() > 0 && Time.timeScale != 0) {
            Shoot();
            m_CarAmmo.DeductBullets((int)noOfBarrels);
        }

        // Shoot has just set timer to 0, so on a firing frame this is skipped unless the interval
        // is 0, in which case the effects are hidden in the same frame they appear.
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
        m_Particles5.Play();
        m_Particles6.Play();
    }

    void StopParticles() {
        m_Particles1.Stop();
        m_Particles2.Stop();
        m_Particles3.Stop();
        m_Particles4.Stop();
        m_Particles5.Stop();
        m_Particles6.Stop();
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
        m_GunLine5.enabled = true;
        m_GunLine5.SetPosition(0, m_LineShot5.position);
        m_GunLine6.enabled = true;
        m_GunLine6.SetPosition(0, m_LineShot6.position);
    }

    void SetLineEndPosition() {
        m_GunLine1.SetPosition(1, shotHit.point);
        m_GunLine2.SetPosition(1, shotHit.point);
        m_GunLine3.SetPosition(1, shotHit.point);
        m_GunLine4.SetPosition(1, shotHit.point);
        m_GunLine5.SetPosition(1, shotHit.point);
        m_GunLine6.SetPosition(1, shotHit.point);
    }

    void DisableShotLine() {
        m_GunLine1.enabled = false;
        m_GunLine2.enabled = false;
        m_GunLine3.enabled = false;
        m_GunLine4.enabled = false;
        m_GunLine5.enabled = false;
        m_GunLine6.enabled = false;
    }

    void DisableEffects() {
        DisableLights();
        DisableShotLine();
    }

    void Shoot(){
        timer = 0;

        // Stopping first makes the clip restart from its beginning even if the previous shot's
        // sound is still playing; the particle Stop and Play pair below does the same.
        m_GunAudio.Stop();
        m_GunAudio.Play();

        EnableLights();

        StopParticles();
        PlayParticles();     

        // Lines are enabled and given their start points before the raycast, because both outcomes
        // below only set point 1.
        SetLineInitialPosition();

        shotRay.origin = rayStartPoint.position;
        shotRay.direction = rayStartPoint.forward;
  
        // One ray from rayStartPoint decides the hit for all six barrels; on a hit every line
        // converges on the same point.
        if (Physics.Raycast (shotRay, out shotHit, range, shootableMask)) {
            Debug.DrawLine(rayStartPoint.position, shotHit.point);

            IShootable shootableObj = shotHit.collider.GetComponent<IShootable>();

            PowerUps shieldObj = shotHit.collider.GetComponent<PowerUps>();

            // Damage applies only when the collider has an IShootable and either has no PowerUps
            // component or has one whose isShield is false; the lines are drawn to the hit point
            // either way.
            if (shootableObj != null && (shieldObj == null || shieldObj.isShield == false)) {
                shootableObj.TakeHit(hitDamage, shotHit.point);
            }

            SetLineEndPosition();
        }
        else {
            // On a miss each line runs range units along its own muzzle's forward direction, so
            // the six lines stay separate instead of meeting.
            m_GunLine1.SetPosition(1, (m_LineShot1.position + m_LineShot1.forward * range));
            m_GunLine2.SetPosition(1, (m_LineShot2.position + m_LineShot2.forward * range));
            m_GunLine3.SetPosition(1, (m_LineShot3.position + m_LineShot3.forward * range));
            m_GunLine4.SetPosition(1, (m_LineShot4.position + m_LineShot4.forward * range));
            m_GunLine5.SetPosition(1, (m_LineShot5.position + m_LineShot5.forward * range));
            m_GunLine6.SetPosition(1, (m_LineShot6.position + m_LineShot6.forward * range));
        }
    }
}
