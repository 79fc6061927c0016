using UnityEngine;
using MovementEffects;

/// <summary>
/// Tracks which weapons need repair. The four p flags are cleared either by paying fixAmount or by
/// waiting until fixTime is reached.
/// </summary>
public class Mechanic : MonoBehaviour
{
    public static Mechanic m_Instance;
    public float fixAmount;

    bool leftWeapon = false;
    bool rightWep = false;
    bool secWep = false;
    bool needsFix = false;
    public bool p1L = false;
    public bool p1R = false;
    public bool p2L = false;
    public bool p2R = false;
    bool fixInProgress = false;

    /// <summary>
    /// Compared against TimeMachine's timer, the time since the repair began. 600 is ten minutes in
    /// seconds.
    /// </summary>
    public int fixTime = 600; // game time (10mins) after timer expires it triggers a call to the mechanic to fix the car

    private void Awake()
    {
        // The first mechanic survives scene loads, so a race's damage reaches it. Any later copy
        // destroys its GameObject.
        if (m_Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            m_Instance = this;
        }
        else if (m_Instance != this)
        {
            Destroy(gameObject);
        }
    }

    private void OnEnable()
    {
        // A repair whose time has run out clears the flags on enable; with none running GetTime is 0.
        if(TimeMachine.m_Instance.GetTime() >= fixTime)
        {
            Fix();
        }
    }

    public void UpdateMechanic()
    {
        if(!fixInProgress && needsFix)
        {
            TimeMachine.m_Instance.StartTimer();
            fixInProgress = true;
            // Polls FixCar immediately and then every half second. fixInProgress prevents a second
            // repeating invoke.
            InvokeRepeating("FixCar", 0, 0.5f);
        }
    }

    public void FixCar()
    {
        if (TimeMachine.m_Instance.GetTime() >= fixTime)
        {
            Fix();

            fixInProgress = false;
            needsFix = false;
            TimeMachine.m_Instance.StopTimer();
            CancelInvoke();
        }
    }

    public void PayFix()
    {
        // Payment happens only when net worth covers fixAmount. Otherwise nothing changes and any
        // running timer continues.
        if(PlayerData.Instance.NetWorth() >= fixAmount)
        {
            PlayerData.Instance.TakeFromNetWorth(fixAmount);
            Fix();
            fixInProgress = false;
            needsFix = false;
            TimeMachine.m_Instance.StopTimer();
            CancelInvoke();
        }
        else
        {
            // do nothing
        }
        
    }

    /// <summary>
    /// Clears only the four p flags. The left, right and secondary weapon flags are left as they
    /// are.
    /// </summary>
    void Fix()
    {
        if (p1L)
            p1L = false;
        if (p1R)
            p1R = false;
        if (p2L)
            p2L = false;
        if (p2R)
            p2R = false;
    }

    // setters and getters

    public void SetLeftWep(bool value)
    {
        leftWeapon = value;
    }

    public void SetRightWep(bool value)
    {
        rightWep = value;
    }

    public void SetSecWep(bool value)
    {
        secWep = value;
    }

    public bool LeftWep()
    {
        return leftWeapon;
    }

    public bool RightWep()
    {
        return rightWep;
    }

    public bool SecondaryWep()
    {
        return secWep;
    }

    public void SetFix(bool value)
    {
        needsFix = value;
    }
}
