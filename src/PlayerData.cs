using UnityEngine;

/// <summary>
/// What the player owns and has done: coins (net worth), gold bars, experience, the embargo flag, the
/// current championship's wins and losses, and the totals that the financial report shows. Kept across
/// scenes; SaveLoad saves and restores the values.
/// </summary>
public class PlayerData : MonoBehaviour
{
	private static PlayerData m_PlayerData;
	public static PlayerData Instance
	{
		get {
			if (!m_PlayerData) {
				m_PlayerData = FindObjectOfType (typeof(PlayerData)) as PlayerData;
			}
			return m_PlayerData;
		}
	}

	public float m_NetWorth;
	public int m_GoldBarsWorth;
	public int m_Experience;
	public bool placeEmbargo;

	public int m_WinsPerChampionship;
	public int m_LossesPerChampionship;
	public int m_ExtraWinsPerChampionship;

	// The financial report: race money before and after the scout's cut, and upgrade prices before and
	// after the scout's discount.
	public float grossIncomeEarned;
	public float netIncomeEarned;
	public float totalScoutsFeeDeducted;
	public float totalOriginalAmountOfUpgrades;
	public float totalPaidAmountForUpgrades;
	public float saveOfUpgrades;

	void Awake ()
	{
		// The first one survives scene loads. Any later copy destroys its GameObject.
		if (m_PlayerData == null) {
			DontDestroyOnLoad (gameObject);
			m_PlayerData = this;
		} else if (m_PlayerData != this) {
			Destroy (gameObject);
		}
	}

	public float NetWorth ()
	{
		return m_NetWorth;
	}

	public void AddToNetWorth (float amount)
	{
		m_NetWorth += amount;
	}

	public void TakeFromNetWorth (float amount)
	{
		m_NetWorth -= amount;
	}

	public int GoldBarWorth ()
	{
		return m_GoldBarsWorth;
	}

	public void AddToGoldBar (int amount)
	{
		m_GoldBarsWorth += amount;
	}

	public void TakeFromGoldBar (int amount)
	{
		m_GoldBarsWorth -= amount;
	}

	public int ExperienceF ()
	{
		return m_Experience;
	}

	public void AddToExperience (int amount)
	{
		m_Experience += amount;
	}

	public bool PlaceEmbargoF ()
	{
		return placeEmbargo;
	}

	public void SetEmbargo (bool value)
	{
		placeEmbargo = value;
	}

	public void CalculateUpgradesFinances (float originalAmount, float paidAmount)
	{
		totalOriginalAmountOfUpgrades += originalAmount;
		totalPaidAmountForUpgrades += paidAmount;
		saveOfUpgrades += originalAmount - paidAmount;
	}

	public void CalculateMoneyEarnedFinances (float totalMoney, float raceMoney)
	{
		grossIncomeEarned += totalMoney;
		netIncomeEarned += raceMoney;
		totalScoutsFeeDeducted += totalMoney - raceMoney;
	}

	public void ResetPerChampioshipValues ()
	{
		m_WinsPerChampionship = 0;
		m_LossesPerChampionship = 0;
		m_ExtraWinsPerChampionship = 0;
	}

	public void ResetFinancialReport ()
	{
		grossIncomeEarned = 0;
		netIncomeEarned = 0;
		totalScoutsFeeDeducted = 0;
		totalOriginalAmountOfUpgrades = 0;
		totalPaidAmountForUpgrades = 0;
		saveOfUpgrades = 0;
	}
}
