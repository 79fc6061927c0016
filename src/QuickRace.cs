/*
 * Pays out a quick race. GenerateResults maps the finishing position and the chosen difficulty to
 * a reward taken from Inspector-set values. It then adds the reward to the player's net worth and
 * starts the results-display coroutine through MEC's Timing. One copy of this component persists
 * across scene loads.
 */
using UnityEngine;
using MovementEffects;

public class QuickRace : MonoBehaviour
{
    static QuickRace instance;

    // these are floats to enable easy updates if the need comes.
    [SerializeField]
    float easyPos1;
    [SerializeField]
    float easyPos2;
    [SerializeField]
    float easyPos3;
    [SerializeField]
    float easyPos4;
    [SerializeField]
    float proPos1;
    [SerializeField]
    float proPos2;
    [SerializeField]
    float proPos3;
    [SerializeField]
    float proPos4;

    /// <summary>
    /// This is read only in GenerateResults, so it must be set before the race result is generated.
    /// </summary>
    public QuickRaceStates.RaceState m_RaceState;

    float rewardMoney;

    public static QuickRace m_Instance
    {
        get
        {
            if (!instance) //if refernce not set
            {
                instance = FindObjectOfType(typeof(QuickRace)) as QuickRace;
                if (!instance)
                {
                }

            }
            return instance;
        }
    }

    private void Awake()
    {
        // The first instance becomes the persistent singleton. Later copies destroy their
        // GameObject, so any Inspector values on a duplicate are discarded.
        if (instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    public void GenerateResults(int finalPos)
    {

        // gets the reward money based on the difficulty selection
        if (m_RaceState == QuickRaceStates.RaceState.Easy)
        {
            switch (finalPos)
            {
                case 1:
                    rewardMoney = easyPos1;
                    break;
                case 2:
                    rewardMoney = easyPos2;
                    break;
                case 3:
                    rewardMoney = easyPos3;
                    break;
                case 4:
                    rewardMoney = easyPos4;
                    break;
            }
        }

        else
        {
            // Any state other than Easy uses the pro table.
            switch (finalPos)
            {
                case 1:
                    rewardMoney = proPos1;
                    break;
                case 2:
                    rewardMoney = proPos2;
                    break;
                case 3:
                    rewardMoney = proPos3;
                    break;
                case 4:
                    rewardMoney = proPos4;
                    break;
            }
        }
        
        // Positions outside 1 to 4 match no case, so rewardMoney keeps the previous call's amount
        // (0 before any race). That amount is what gets added and displayed.
        PlayerData.Instance.AddToNetWorth(rewardMoney);
        Timing.RunCoroutine(RaceUI.Instance.DisplayResults(rewardMoney, finalPos));
    }
}
