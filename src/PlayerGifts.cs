using UnityEngine;

/// <summary>
/// The vault gifts the player holds, counted per kind. TheVault adds them, PowerBankUI and DCUI use
/// them. Free upgrades are counted by GameController. Kept across scenes.
/// </summary>
public class PlayerGifts : MonoBehaviour
{
	private static PlayerGifts m_PlayerGifts;
	public static PlayerGifts instance
	{
		get {
			if (!m_PlayerGifts) {
				m_PlayerGifts = FindObjectOfType (typeof(PlayerGifts)) as PlayerGifts;
			}
			return m_PlayerGifts;
		}
	}

	void Awake ()
	{
		// The first one survives scene loads. Any later copy destroys its GameObject.
		if (m_PlayerGifts == null) {
			DontDestroyOnLoad (gameObject);
			m_PlayerGifts = this;
		} else if (m_PlayerGifts != this) {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Races added to the bank loan's time limit by an Extend Deadline gift.
	/// </summary>
	[SerializeField]
	int loanExtension = 2;

	int doubleMoneyNo;
	int eraseDebtNo;
	int extendLoanNo;
	int fifthCreditNo;
	int freeLawyerNo;
	int halfCreditNo;
	int investigationNo;
	int wipeRecordsNo;

	public void AddToDoubleMoney()
	{
		doubleMoneyNo++;
	}

	public void AddToEraseDebt()
	{
		eraseDebtNo++;
	}

	public void AddToExtendBankLoan()
	{
		extendLoanNo++;
	}

	public void AddToFifthCredit()
	{
		fifthCreditNo++;
	}

	public void AddToFreeLawyer()
	{
		freeLawyerNo++;
	}

	public void AddToFreeUpgradeNo()
	{
		GameController.instance.freeUpgradeNo++;
	}

	public void AddToHalfLoanNo()
	{
		halfCreditNo++;
	}

	public void AddToInvestigationPass()
	{
		investigationNo++;
	}

	public void AddToWipeRecords()
	{
		wipeRecordsNo++;
	}

	public bool DoubleMoney()
	{
		return doubleMoneyNo > 0;
	}

	public bool EraseDebt()
	{
		return eraseDebtNo > 0;
	}

	public bool ExtendBankLoan()
	{
		return extendLoanNo > 0;
	}

	public bool FifthCredit()
	{
		return fifthCreditNo > 0;
	}

	public bool FreeLawyer()
	{
		return freeLawyerNo > 0;
	}

	public bool HalfCredit()
	{
		return halfCreditNo > 0;
	}

	public bool InvestigationPass()
	{
		return investigationNo > 0;
	}

	public bool WipeRecords()
	{
		return wipeRecordsNo > 0;
	}

	public int DPrizeMoneyNo()
	{
		return doubleMoneyNo;
	}

	public int EraseDebtNo()
	{
		return eraseDebtNo;
	}

	public int ExtendLoanNo()
	{
		return extendLoanNo;
	}

	public int FifthCreditNo()
	{
		return fifthCreditNo;
	}

	public int FreeLawyerNo()
	{
		return freeLawyerNo;
	}

	public int HalfCreditNo()
	{
		return halfCreditNo;
	}

	public int InvestigationNo()
	{
		return investigationNo;
	}

	public int WipeRecordsNo()
	{
		return wipeRecordsNo;
	}

	// Each Use spends one held gift. PowerBankUI keeps its buttons up after a use, so a gift that is
	// no longer held does nothing.

	/// <summary>
	/// Doubles the prize of the next cup or sponsor race (CareerManager reads DoubleMoneyF).
	/// </summary>
	public void UseDoublePrizeMoney()
	{
		if (doubleMoneyNo > 0) {
			doubleMoneyNo--;
			GameController.instance.doubleMoney = true;
		}
	}

	/// <summary>
	/// Clears the bank debt, and with it the bank's embargo. The player's embargo stays while the
	/// disciplinary committee's does.
	/// </summary>
	public void UseEraseDebt()
	{
		if (eraseDebtNo > 0) {
			eraseDebtNo--;
			Bank.m_Instance.amountToBePaid = 0;
			Bank.m_Instance.hasTakenLoan = false;
			Bank.m_Instance.bankEmbargo = false;
			if (!DisciplinaryCommittee.m_Instance.DCEmbargo ()) {
				PlayerData.Instance.SetEmbargo (false);
			}
		}
	}

	public void UseExtendBankLoan()
	{
		if (extendLoanNo > 0) {
			extendLoanNo--;
			Bank.m_Instance.loanTimeLimit += loanExtension;
		}
	}

	/// <summary>
	/// 20% bail-out: the debt owed to the bank drops by a fifth.
	/// </summary>
	public void UseFifthCredit()
	{
		if (fifthCreditNo > 0) {
			fifthCreditNo--;
			Bank.m_Instance.amountToBePaid *= 0.8f;
		}
	}

	/// <summary>
	/// A lawyer for the disciplinary committee's charge, at no cost.
	/// </summary>
	public void UseFreeLawyer()
	{
		if (freeLawyerNo > 0) {
			freeLawyerNo--;
			Lawyers.m_Instance.FreeLegalService ();
		}
	}

	/// <summary>
	/// 50% bail-out: the debt owed to the bank is halved.
	/// </summary>
	public void UseHalfCredit()
	{
		if (halfCreditNo > 0) {
			halfCreditNo--;
			Bank.m_Instance.amountToBePaid *= 0.5f;
		}
	}

	/// <summary>
	/// The next investigation finds nothing (DisciplinaryCommittee uses the pass up).
	/// </summary>
	public void UseInvestigationPass()
	{
		if (investigationNo > 0) {
			investigationNo--;
			DisciplinaryCommittee.m_Instance.SetPass (true);
		}
	}

	/// <summary>
	/// Wipes the dealings with the betting fraternity, so an investigation has nothing to charge.
	/// </summary>
	public void UseWipeRecords()
	{
		if (wipeRecordsNo > 0) {
			wipeRecordsNo--;
			BettingFraternity.m_Instance.overallPenalty = 0;
			BettingFraternity.m_Instance.totalAmountOfMoneyGiven = 0;
		}
	}
}
