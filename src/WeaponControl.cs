/*
 * Chooses at Start which gun scripts on the car's children run. m_BarsNo picks the one-, two- or
 * three-barrel pair. PlayerHandle.Player() then decides whether the player or the AI version of
 * each gun is enabled, and the other is disabled.
 */
using UnityEngine;


public class WeaponControl : MonoBehaviour {

    public PlayerHandle m_PlayerHandle;

    /// <summary>
    /// Serialized barrel count that selects which gun component types are looked up.
    /// </summary>
    [SerializeField]
    BarsNo m_BarsNo;

    OneBarPGun[] m_PlayerGunOne;
    TwoBarPGun[] m_PlayerGunTwo;
    ThreeBarPGun[] m_PlayerGunThree;

    AIGunOne[] m_AIGunOne;
    TwoBarAIGun[] m_AIGunTwo;
    ThreeBarAIGun[] m_AIGunThree;

    public bool isPlayer;

	// Use this for initialization
	void Start () 
    {
        // Reads the flag from the assigned PlayerHandle, not from the local isPlayer field.
        if (m_PlayerHandle.Player())
        {
            if (m_BarsNo == BarsNo.OneBar)
            {
                m_PlayerGunOne = GetComponentsInChildren<OneBarPGun>();
                m_AIGunOne = GetComponentsInChildren<AIGunOne>();
                // Loops over the player gun array and indexes the AI array with the same i, so
                // both gun types must sit on the same children in matching number and order; an AI
                // array shorter than the player array throws.
                for (int i = 0; i < m_PlayerGunOne.Length; i++)
                {
                    m_PlayerGunOne[i].enabled = true;
                    m_AIGunOne[i].enabled = false;
                }
            }
            else if (m_BarsNo == BarsNo.TwoBar)
            {
                m_PlayerGunTwo = GetComponentsInChildren<TwoBarPGun>();
                m_AIGunTwo = GetComponentsInChildren<TwoBarAIGun>();
                for (int i = 0; i < m_PlayerGunTwo.Length; i++)
                {
                    m_PlayerGunTwo[i].enabled = true;
                    m_AIGunTwo[i].enabled = false;
                }
            }
            else if (m_BarsNo == BarsNo.ThreeBar)
            {
                m_PlayerGunThree = GetComponentsInChildren<ThreeBarPGun>();
                m_AIGunThree = GetComponentsInChildren<ThreeBarAIGun>();
                for (int i = 0; i < m_PlayerGunThree.Length; i++)
                {
                    m_PlayerGunThree[i].enabled = true;
                    m_AIGunThree[i].enabled = false;
                }
            }

        }
        else
        {

            // Mirror of the player branch with the enabled values swapped; a BarsNo value other
            // than the three handled leaves every gun as it is.
            if (m_BarsNo == BarsNo.OneBar)
            {
                m_PlayerGunOne = GetComponentsInChildren<OneBarPGun>();
                m_AIGunOne = GetComponentsInChildren<AIGunOne>();
                for (int i = 0; i < m_PlayerGunOne.Length; i++)
                {
                    m_PlayerGunOne[i].enabled = false;
                    m_AIGunOne[i].enabled = true;
                }
            }
            else if (m_BarsNo == BarsNo.TwoBar)
            {
                m_PlayerGunTwo = GetComponentsInChildren<TwoBarPGun>();
                m_AIGunTwo = GetComponentsInChildren<TwoBarAIGun>();
                for (int i = 0; i < m_PlayerGunTwo.Length; i++)
                {
                    m_PlayerGunTwo[i].enabled = false;
                    m_AIGunTwo[i].enabled = true;
                }
            }
            else if (m_BarsNo == BarsNo.ThreeBar)
            {
                m_PlayerGunThree = GetComponentsInChildren<ThreeBarPGun>();
                m_AIGunThree = GetComponentsInChildren<ThreeBarAIGun>();
                for (int i = 0; i < m_PlayerGunThree.Length; i++)
                {
                    m_PlayerGunThree[i].enabled = false;
                    m_AIGunThree[i].enabled = true;
                }
            }
        }
	}
}
