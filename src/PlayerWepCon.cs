/*
 * Holds the player car's two primary weapon stats and upgrade amounts. Start applies the upgrade
 * counts chosen for the current mode to the base damage and range fields, unless a career sanction
 * is in force. It then has the child CarWeapon set up the weapon for this car's ID. The getters
 * combine the same base fields with per-car upgrade levels kept in CarsProp, and purchase and
 * selection calls are passed on to CarWeapon or SaveLoad.
 */
using UnityEngine;

public class PlayerWepCon : MonoBehaviour
{
    public float m_PrimTwoWepPrice;
    public float m_SecWeaponPrice;
    public float p1FireRate;
    public float p2FireRate;
    public float p1Damage;
    public float p2Damage;
    public float p1maxValue;
    public float p2maxValue;
    public float p1Range;
    public float p2Range;
    public float p1RangeMax;
    public float p2RangeMax;
    public float p1Increase;
    public float p2Increase;
    public float p1RangeIncrease;
    public float p2RangeIncrease;
    public float p1UpAmount;
    public float p2UpAmount;
    public float p1RUpAmount;
    public float p2RUpAmount;

    string weaponPrice;
    CarWeapon m_CarWeapon;
    CarData m_CarData;
    int id;

    void Start()
    {
        m_CarWeapon = GetComponentInChildren<CarWeapon>();
        m_CarData = GetComponent<CarData>();
        // Car IDs are treated as 1-based: every CarsProp lookup and the purchase check in
        // WeaponPrice use id - 1.
        id = m_CarData.CarID();

        if (GameController.instance.m_GameState == GameStates.GameState.Career)
        {
            // When sanctioned, CalculatePlayerValues is skipped, so the damage and range fields
            // keep their inspector values and CheckAndSetPlayerWeapon is not called.
            if (DisciplinaryCommittee.m_Instance.ResourcesSanctioned())
            {
                m_CarWeapon.ImplementSanction();
            }
            else
            {
                CalculatePlayerValues();
                m_CarWeapon.CheckAndSetPlayerWeapon(id);
            }
        }
        else
        {
            CalculatePlayerValues();
            m_CarWeapon.CheckAndSetPlayerWeapon(id);
        }
    }

    public void UpgradePrimaryOne(int index)
    {
        CarsProp.instance.UpgradeP1(index, 4);
    }

    public void UpgradePrimaryTwo(int index)
    {
        CarsProp.instance.UpgradeP2(index, 5);
    }

    public void UpgradeP1Range(int index)
    {
        CarsProp.instance.UpgradeP2(index, 6);
    }

    public void UpgradeP2Range(int index)
    {
        CarsProp.instance.UpgradeP2(index, 7);
    }

    public string WeaponPrice()
    {
        // Reads the ID again instead of relying on Start, so this works even if called before
        // Start has run.
        m_CarData = GetComponent<CarData>();
        id = m_CarData.CarID();

        // Weapon 1 has no price, and weapon 2 shows its price only until bought. Any other number
        // returns whatever weaponPrice held from the last call, or null if it was never set.
        if (GameController.instance.selectedWeaponNumber == 1)
        {
            weaponPrice = string.Empty;
        }
        else if (GameController.instance.selectedWeaponNumber == 2)
        {
            if (SaveLoad.Instance.HasPurchasedPrimWep(id-1))
            {
                weaponPrice = string.Empty;
            }
            else
            {
                weaponPrice = m_PrimTwoWepPrice.ToString();
            }
        }

        return weaponPrice;
    
    }

    public bool SecondaryWeapon(int index)
    {
        return SaveLoad.Instance.HasPurchasedSecWep(index);
    }

    public bool PrimTwoWeapon(int index)
    {
        return SaveLoad.Instance.HasPurchasedPrimWep(index);
    }

    public void SetWepNumber()
    {
        m_CarWeapon = GetComponentInChildren<CarWeapon>();
        m_CarWeapon.SetWepNumber();
    }

    public void BuyP2()
    {
        m_CarWeapon.BuyP2();
    }

    public void BuySec()
    {
        m_CarWeapon.BuySec();
    }

    public void SelectWeapon()
    {
        m_CarWeapon = GetComponentInChildren<CarWeapon>();
        m_CarWeapon.SelectWeapon();
    }

    public float P1Damage()
    {
        // Example: p1Damage 10, p1Increase 2 and a CarsProp level of 3 give 10 + 2 * 3 = 16.
        return p1Damage + (p1Increase * CarsProp.instance.P1D(id-1));
    }

    public float P2Damage()
    {
        return p2Damage + (p2Increase * CarsProp.instance.P2D(id-1));
    }

    public float P1Range()
    {
        return p1Range + (p1RangeIncrease * CarsProp.instance.P1R(id-1));
    }

    public float P2Range()
    {
        return p2Range + (p2RangeIncrease * CarsProp.instance.P2R(id-1));
    }

    /// <summary>
    /// Adds each upgrade count times its step to the field itself, so the increase would stack if
    /// this ran more than once; Start calls it once. Slots 0 to 3 hold P1 damage, P2 damage, P1
    /// range and P2 range. They come from qrWepInUse in quick race and from champWepInUse in any
    /// other mode.
    /// </summary>
    void CalculatePlayerValues()
    {
        int upgradeNumber;

        if (GameController.instance.m_GameState == GameStates.GameState.QuickRace)
        {
            upgradeNumber = GameController.instance.qrWepInUse[0];
            p1Damage = p1Damage + (p1Increase * upgradeNumber);

            upgradeNumber = GameController.instance.qrWepInUse[1];
            p2Damage = p2Damage + (upgradeNumber * p2Increase);

            upgradeNumber = GameController.instance.qrWepInUse[2];
            p1Range = p1Range + (upgradeNumber * p1RangeIncrease);

            upgradeNumber = GameController.instance.qrWepInUse[3];
            p2Range = p2Range + (upgradeNumber * p2RangeIncrease);
        }
        else
        {
            upgradeNumber = GameController.instance.champWepInUse[0];
            p1Damage = p1Damage + (p1Increase * upgradeNumber);

            upgradeNumber = GameController.instance.champWepInUse[1];
            p2Damage = p2Damage + (upgradeNumber * p2Increase);

            upgradeNumber = GameController.instance.champWepInUse[2];
            p1Range = p1Range + (upgradeNumber * p1RangeIncrease);

            upgradeNumber = GameController.instance.champWepInUse[3];
            p2Range = p2Range + (upgradeNumber * p2RangeIncrease);
        }
    }

    /// <summary>
    /// Amount for P1 damage at its current CarsProp level. The base grows by a factor of 1.25 per
    /// level and is rounded, optionally after multiplying by 1 minus ScoutPercentageCut(). Example:
    /// p1UpAmount 100 at level 2 gives 100 * 1.5625 = 156.25, rounded to 156; with a cut of 0.2,
    /// 100 * 1.5625 * 0.8 = 125. Level 0 returns the base unrounded and without the cut.
    /// </summary>
    public float P1Amount(bool withScoutCut)
    {
        int getP1D = CarsProp.instance.P1D(id-1);
        float percentage = 1.0f - GameController.instance.ScoutPercentageCut();
        float increasePercentage = Mathf.Pow(1.25f, getP1D);
        if (getP1D == 0)
        {
            return p1UpAmount;
        }
        else
        {
            if (withScoutCut)
            {
                return Mathf.Round(p1UpAmount * increasePercentage * percentage);
            }
            else
            {
                return Mathf.Round(p1UpAmount * increasePercentage);
            }
        }
    }

    /// <summary>
    /// Same formula as P1Amount, using the P1 range level and p1RUpAmount.
    /// </summary>
    public float P1RAmount(bool withScoutCut)
    {
        int getP1R = CarsProp.instance.P1R(id - 1);
        float percentage = 1.0f - GameController.instance.ScoutPercentageCut();
        float increasePercentage = Mathf.Pow(1.25f, getP1R);
        if (getP1R == 0)
        {
            return p1RUpAmount;
        }
        else
        {
            if (withScoutCut)
            {
                return Mathf.Round(p1RUpAmount * increasePercentage * percentage);
            }
            else
            {
                return Mathf.Round(p1RUpAmount * increasePercentage);
            }
        }
    }

    /// <summary>
    /// Same formula as P1Amount with the P2 damage level; P2RAmount below does the same with the P2
    /// range level.
    /// </summary>
    public float P2Amount(bool withScoutCut)
    {
        int getP2D = CarsProp.instance.P2D(id-1);
        float percentage = 1.0f - GameController.instance.ScoutPercentageCut();
        float increasePercentage = Mathf.Pow(1.25f, getP2D);
        if (getP2D == 0)
        {
            return p2UpAmount;
        }
        else
        {
            if (withScoutCut)
            {
                return Mathf.Round(p2UpAmount * increasePercentage * percentage);
            }
            else
            {
                return Mathf.Round(p2UpAmount * increasePercentage);
            }
        }

    }

    public float P2RAmount(bool withScoutCut)
    {
        int getP2R = CarsProp.instance.P2R(id - 1);
        float percentage = 1.0f - GameController.instance.ScoutPercentageCut();
        float increasePercentage = Mathf.Pow(1.25f, getP2R);
        if (getP2R == 0)
        {
            return p2RUpAmount;
        }
        else
        {
            if (withScoutCut)
            {
                return Mathf.Round(p2RUpAmount * increasePercentage * percentage);
            }
            else
            {
                return Mathf.Round(p2RUpAmount * increasePercentage);
            }
        }
    }

}
