using UnityEngine;

public class PlayerGifts : MonoBehaviour
{
	private static PlayerGifts s_PlayerGifts;
	public static PlayerGifts instance
	{
		get {
			if (!s_PlayerGifts) {
				s_PlayerGifts = FindObjectOfType (typeof(PlayerGifts)) as PlayerGifts;
			}
			return s_PlayerGifts;
		}
	}

	void Awake ()
	{
		s_PlayerGifts = this;
	}


	public void AddToDoubleMoney()
	{
		throw new System.NotImplementedException();
	}

	public void AddToEraseDebt()
	{
		throw new System.NotImplementedException();
	}

	public void AddToExtendBankLoan()
	{
		throw new System.NotImplementedException();
	}

	public void AddToFifthCredit()
	{
		throw new System.NotImplementedException();
	}

	public void AddToFreeLawyer()
	{
		throw new System.NotImplementedException();
	}

	public void AddToFreeUpgradeNo()
	{
		throw new System.NotImplementedException();
	}

	public void AddToHalfLoanNo()
	{
		throw new System.NotImplementedException();
	}

	public void AddToInvestigationPass()
	{
		throw new System.NotImplementedException();
	}

	public void AddToWipeRecords()
	{
		throw new System.NotImplementedException();
	}

	public bool DoubleMoney()
	{
		throw new System.NotImplementedException();
	}

	public bool EraseDebt()
	{
		throw new System.NotImplementedException();
	}

	public bool ExtendBankLoan()
	{
		throw new System.NotImplementedException();
	}

	public bool FifthCredit()
	{
		throw new System.NotImplementedException();
	}

	public bool FreeLawyer()
	{
		throw new System.NotImplementedException();
	}

	public bool HalfCredit()
	{
		throw new System.NotImplementedException();
	}

	public bool InvestigationPass()
	{
		throw new System.NotImplementedException();
	}

	public bool WipeRecords()
	{
		throw new System.NotImplementedException();
	}

	public int DPrizeMoneyNo()
	{
		throw new System.NotImplementedException();
	}

	public int EraseDebtNo()
	{
		throw new System.NotImplementedException();
	}

	public int ExtendLoanNo()
	{
		throw new System.NotImplementedException();
	}

	public int FifthCreditNo()
	{
		throw new System.NotImplementedException();
	}

	public int FreeLawyerNo()
	{
		throw new System.NotImplementedException();
	}

	public int HalfCreditNo()
	{
		throw new System.NotImplementedException();
	}

	public int InvestigationNo()
	{
		throw new System.NotImplementedException();
	}

	public int WipeRecordsNo()
	{
		throw new System.NotImplementedException();
	}

	public void UseDoublePrizeMoney()
	{
		throw new System.NotImplementedException();
	}

	public void UseEraseDebt()
	{
		throw new System.NotImplementedException();
	}

	public void UseExtendBankLoan()
	{
		throw new System.NotImplementedException();
	}

	public void UseFifthCredit()
	{
		throw new System.NotImplementedException();
	}

	public void UseFreeLawyer()
	{
		throw new System.NotImplementedException();
	}

	public void UseHalfCredit()
	{
		throw new System.NotImplementedException();
	}

	public void UseInvestigationPass()
	{
		throw new System.NotImplementedException();
	}

	public void UseWipeRecords()
	{
		throw new System.NotImplementedException();
	}
}
