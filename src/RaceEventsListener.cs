/*
 * Connects a car to global race events through EventManager. START_RACE enables firing, END_RACE
 * in career mode records the finish position and penalty, and the reward events chosen by
 * ListenToAdvantages add bullets, health or missiles. Subscriptions are made in OnEnable and
 * removed in OnDisable using the same delegate instances built in Awake.
 */
using UnityEngine;
using UnityEngine.Events;

public class RaceEventsListener : MonoBehaviour {

    UnityAction enableFireListener;
    UnityAction addAmmoListener;
    UnityAction logInPositionListener;
    UnityAction addHealthListener;
    UnityAction addMissilesListener;
    
    PlayerHandle m_PlayerHandle;
    CarAmmo m_CarAmmo;
    CarWeapon m_CarWeapon;
    RaceController m_RaceControl;
    IShootable m_Shootable;

    bool posLogIn;

    void Awake()
    {
        enableFireListener = new UnityAction(EnableFire);
        addAmmoListener = new UnityAction(AddAmmo);
        logInPositionListener = new UnityAction(LogPosition);
        addHealthListener = new UnityAction(FillHealth);
        addMissilesListener = new UnityAction(AddMissiles);

        // Fetched in Awake rather than Start because OnEnable, which runs before Start, calls
        // ListenToAdvantages and needs it.
        m_PlayerHandle = GetComponent<PlayerHandle>();
    }

	// Use this for initialization
	void Start () 
    {
        m_CarAmmo = GetComponent<CarAmmo>();
        m_CarWeapon = GetComponentInChildren<CarWeapon>();
        m_RaceControl = GetComponent<RaceController>();
        m_Shootable = GetComponent<IShootable>();

	}

    void OnEnable()
    {
        EventManager.StartListening(GameEvents.START_RACE, enableFireListener);
        if (GameController.instance.m_GameState == GameStates.GameState.Career)
        {
            if (GameController.instance.isPosCheckNeeded)
            {
                EventManager.StartListening(GameEvents.END_RACE, logInPositionListener);
                // Records that END_RACE was subscribed, so OnDisable removes it only in that case;
                // the flag is never cleared.
                posLogIn = true;
            }
        }


        ListenToAdvantages();
    }

    void OnDisable()
    {
        EventManager.StopListening(GameEvents.START_RACE, enableFireListener);
        
        if (posLogIn)
        {
            EventManager.StopListening(GameEvents.END_RACE, logInPositionListener);
        }

        StopListening();
    }

    void EnableFire()
    {
        m_CarWeapon.SetCanFire(true);
        // Race start grants 50 bullets on top of enabling fire.
        m_CarAmmo.AddBullets(50);
        
    }

    void AddAmmo()
    {
        m_CarAmmo.AddBullets(50);
    }

    void LogPosition()
    {
        int pos = m_RaceControl.FinishPos();

        int id = m_RaceControl.GetID();

        int penalty = m_Shootable.DeathPenalty();

        // IDs are 1-based, so car 1 writes slot 0 of the career arrays.
        CareerManager.m_Instance.champPositions[id - 1] = pos;

        CareerManager.m_Instance.penaltyIncurred[id - 1] = penalty;

    }

    void FillHealth()
    {
        m_Shootable.AddHealth();
    }

    void AddMissiles()
    {
        m_CarAmmo.AddMissiles(m_CarAmmo.MissileCapacity());
    }

    /// <summary>
    /// AI cars always earn 50 bullets per FIRE_HIT. The player subscribes only when a career or
    /// quick race advantage is active: advantage 1 gives bullets on FIRE_HIT, 2 gives health on
    /// GAIN_POINT, and 3 adds missiles equal to capacity on RACE_POINT.
    /// </summary>
    void ListenToAdvantages()
    {
        if (m_PlayerHandle.Player() == false)
        {
            EventManager.StartListening(GameEvents.FIRE_HIT, addAmmoListener);
        }
        else
        {
            if (RaceAdvantage.instance.HasAdvantage() || RaceAdvantage.instance.HasQuickRaceAdvantage())
            {
                switch (RaceAdvantage.instance.AdvantageNumber())
                {
                    case 1:
                        EventManager.StartListening(GameEvents.FIRE_HIT, addAmmoListener);
                        break;
                    case 2:
                        EventManager.StartListening(GameEvents.GAIN_POINT, addHealthListener);
                        break;
                    case 3:
                        EventManager.StartListening(GameEvents.RACE_POINT, addMissilesListener);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Re-checks the player and advantage state at disable time, so it removes the listener
    /// ListenToAdvantages added as long as those values are unchanged.
    /// </summary>
    void StopListening()
    {
        if (m_PlayerHandle.Player() == false)
        {
            EventManager.StopListening(GameEvents.FIRE_HIT, addAmmoListener);
            EventManager.StopListening(GameEvents.RACE_POINT, addMissilesListener);
        }
        else
        {
            if (RaceAdvantage.instance.HasAdvantage() || RaceAdvantage.instance.HasQuickRaceAdvantage())
            {
                switch (RaceAdvantage.instance.AdvantageNumber())
                {
                    case 1:
                        EventManager.StopListening(GameEvents.FIRE_HIT, addAmmoListener);
                        break;
                    case 2:
                        EventManager.StopListening(GameEvents.GAIN_POINT, addHealthListener);
                        break;
                    case 3:
                        EventManager.StopListening(GameEvents.RACE_POINT, addMissilesListener);
                        break;
                    default:
                        break;
                }
            }
        }
    }

}
