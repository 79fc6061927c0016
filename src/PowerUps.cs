/*
 * Applies pickups and timed effects to a car. OnTriggerEnter grants bullets at once for Primary
 * pickups. For Neutral ones it starts a coroutine that, after 1.5 s, gives one random reward:
 * bullets, missiles, a shield, health, a time bomb or the Salvolga flag. The player holds health
 * and shield until UseNeutralPowerUp spends them, while AI cars get them at once. Update times out
 * the shield and the missile-targeted flag, and inUse blocks new neutral pickups while one is
 * pending or held.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PowerUps : MonoBehaviour
{
    CarAmmo m_CarAmmo;
    PlayerHealth m_PlayerHealth;
    EnemyHealth m_EnemyHealth;
    IsTargetted m_IsTargetted;
    PlayerHandle m_PlayerHandle;

    public bool isPlayer = false;
    public bool isShield = false;
    public bool immune;

    [SerializeField]
    GameObject shieldObject;

    int powerNo = 0;
    /// <summary>
    /// The shield lasts until shieldTimer exceeds 8 s; missile targeting clears after 5 s.
    /// </summary>
    int shieldTimeLimit = 8;
    float shieldTimer = 0.0f;
    float targettedTimer = 0.0f;
    float targettedTimerLimit = 5.0f;
    bool inUse = false;

    void Start()
    {
        m_CarAmmo = GetComponent<CarAmmo>();
        m_IsTargetted = GetComponent<IsTargetted>();
        m_PlayerHandle = GetComponent<PlayerHandle>();

        // PlayerHandle must be on the same object; isPlayer is only ever set true here, never
        // reset.
        if (m_PlayerHandle.Player())
        {
            isPlayer = true;
        }
    }

    void Update()
    {
        if (isShield)
        {
            shieldTimer += Time.deltaTime;
            // TurnOffShield resets shieldTimer, so the next shield gets a full 8 s.
            if (shieldTimer > shieldTimeLimit)
            {
                TurnOffShield();
                isShield = false;
            }
        }

        if (m_IsTargetted.isMissileTargetted)
        {
            targettedTimer += Time.deltaTime;
            if (targettedTimer >= targettedTimerLimit)
            {
                m_IsTargetted.isMissileTargetted = false;
                targettedTimer = 0.0f;
            }
        }
    }


    public void GainBullets()
    {
        // inUse is left as it is: it belongs to a neutral pickup that may be waiting or held.
        if (isPlayer)
        {
            RaceUI.Instance.SetNBullet();
            MovementEffects.Timing.RunCoroutine(RaceUI.Instance.DontShowImage());
        }

        m_CarAmmo.AddBullets(200);

        // Adds 200 and then clamps, so a car 50 short of capacity ends exactly at capacity.
        if (m_CarAmmo.NoOfAmmo() > m_CarAmmo.BulletCapacity())
        {
            m_CarAmmo.SetBullets(m_CarAmmo.BulletCapacity());
        }
    }

    public void GainMissiles()
    {
        if (isPlayer)
        {
            RaceUI.Instance.SetNMissile();
            MovementEffects.Timing.RunCoroutine(RaceUI.Instance.DontShowImage());
        }

        // Random.Range with ints excludes the upper bound, so chance is 0, 1 or 2, and 1 to 3
        // missiles are added before clamping to capacity.
        int chance = Random.Range(0, 3);
        if (chance == 0)
        {
            m_CarAmmo.AddMissiles(1);
        }
        else if (chance == 1)
        {
            m_CarAmmo.AddMissiles(2);
        }
        else if (chance == 2)
        {
            m_CarAmmo.AddMissiles(3);
        }

        if (m_CarAmmo.NoOfSecAmmo() > m_CarAmmo.MissileCapacity())
        {
            m_CarAmmo.SetMissiles(m_CarAmmo.MissileCapacity());
        }

        inUse = false;
    }

    public void GainHealth()
    {
        if (isPlayer)
        {
            // The player's health is deferred: powerNo records it and inUse stays set until
            // UseNeutralPowerUp, so other neutral pickups are ignored meanwhile.
            powerNo = 1;
            RaceUI.Instance.EnableUseButton();
            RaceUI.Instance.SetNHealth();
        }
        else
        {
            // AI health is applied at once, 20 points capped at startingHealth; m_EnemyHealth
            // comes from InitEnemyHealth, which must have run first.
            m_EnemyHealth.currentHealth = m_EnemyHealth.currentHealth + 20.0f;
            if (m_EnemyHealth.currentHealth > m_EnemyHealth.startingHealth)
            {
                m_EnemyHealth.currentHealth = m_EnemyHealth.startingHealth;
            }
            inUse = false;
        }
    }

    public void Salvolga()
    {
        m_IsTargetted.isSalvolgaSet = true;

        if (isPlayer)
        {
            // show salvolga stuffs
            RaceUI.Instance.ShowSalvolgaElement();
            MovementEffects.Timing.RunCoroutine(RaceUI.Instance.DisableSalvolgaImage());
        }
        inUse = false;
    }

    public void BlowUp()
    {
        if (isPlayer)
        {
            if (m_PlayerHealth != null)
            {
                m_PlayerHealth.TimeBomb();
            }
            RaceUI.Instance.SetNBomb();
            MovementEffects.Timing.RunCoroutine(RaceUI.Instance.DontShowImage());
            RaceUI.Instance.ShowDangerElement();
            MovementEffects.Timing.RunCoroutine(RaceUI.Instance.DisableDangerImage());
        }
        else
        {
            m_EnemyHealth.TimeBomb();
        }
        inUse = false;
    }

    /// <summary>
    /// A neutral pickup is dropped entirely while another is pending or held; it is not queued.
    /// </summary>
    void Neut()
    {
        if (inUse == true)
        {
            return;
        }
        MovementEffects.Timing.RunCoroutine(Neutral());
    }

    IEnumerator<float> Neutral()
    {
        // Picks 0 to 5; index 5 falls to Salvolga. Only the bullet case leaves inUse clear during
        // the 1.5 s delay.
        int objectIndex = Random.Range(0, 6);

        if (objectIndex == 0)
        {
            yield return MovementEffects.Timing.WaitForSeconds(1.5f);
            GainBullets();
        }
        else if (objectIndex == 1)
        {
            inUse = true;
            yield return MovementEffects.Timing.WaitForSeconds(1.5f);
            GainMissiles();
        }
        else if (objectIndex == 2)
        {
            inUse = true;
            yield return MovementEffects.Timing.WaitForSeconds(1.5f);
            Shield();
        }
        else if (objectIndex == 3)
        {
            inUse = true;
            yield return MovementEffects.Timing.WaitForSeconds(1.5f);
            GainHealth();
        }
        else if (objectIndex == 4)
        {
            inUse = true;
            yield return MovementEffects.Timing.WaitForSeconds(1.5f);
            BlowUp();
        }
        else
        {
            inUse = true;
            yield return MovementEffects.Timing.WaitForSeconds(1.5f);
            Salvolga();
        }
    }


    public void UseShield()
    {
        MovementEffects.Timing.RunCoroutine(RaceUI.Instance.DontShowImage());
        m_PlayerHealth.shieldCover = true;
        isShield = true;
        shieldObject.SetActive(true);
        inUse = false;
    }

    /// <summary>
    /// Adds 20 capped at startingHealth and pushes the new value to the race UI health slider;
    /// m_PlayerHealth comes from InitPlayerHealth.
    /// </summary>
    public void UseHealth()
    {
        MovementEffects.Timing.RunCoroutine(RaceUI.Instance.DontShowImage());
        m_PlayerHealth.currentHealth = m_PlayerHealth.currentHealth + 20.0f;
        if (m_PlayerHealth.currentHealth > m_PlayerHealth.startingHealth)
        {
            m_PlayerHealth.currentHealth = m_PlayerHealth.startingHealth;
        }

        RaceUI.Instance.healthSlider.value = m_PlayerHealth.currentHealth;
        inUse = false;
    }

    /// <summary>
    /// Mirrors GainHealth: the player stores powerNo 2 for later, while an AI car raises its shield
    /// now.
    /// </summary>
    public void Shield()
    {
        if (isPlayer)
        {
            powerNo = 2;
            RaceUI.Instance.SetNShield();
            RaceUI.Instance.EnableUseButton();
        }
        else
        {
            isShield = true;
            shieldObject.SetActive(true);
            inUse = false;
        }
    }

    /// <summary>
    /// Clears shieldCover only for the player, since only UseShield sets it.
    /// </summary>
    public void TurnOffShield()
    {
        shieldObject.SetActive(false);
        if (isPlayer)
        {
            m_PlayerHealth.shieldCover = false;
        }
        shieldTimer = 0.0f;
    }

    /// <summary>
    /// Any powerNo other than 1 spends a shield, including the initial 0.
    /// </summary>
    public void UseNeutralPowerUp()
    {
        if (powerNo == 1)
        {
            UseHealth();
        }
        else
        {
            UseShield();
        }
        RaceUI.Instance.DisableUseButton();
        inUse = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Primary"))
        {
            GainBullets();
        }
        else if (other.CompareTag("Neutral"))
        {
            Neut();

        }
    }

    /// <summary>
    /// These references are filled only here, not in Start, so the health methods above depend on
    /// the matching Init call having run.
    /// </summary>
    public void InitPlayerHealth()
    {
        m_PlayerHealth = GetComponent<PlayerHealth>();
    }

    public void InitEnemyHealth()
    {
        m_EnemyHealth = GetComponent<EnemyHealth>();
    }

}
