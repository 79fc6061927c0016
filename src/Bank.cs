using UnityEngine;

public class Bank : MonoBehaviour
{
	private static Bank s_Bank;
	public static Bank m_Instance
	{
		get {
			if (!s_Bank) {
				s_Bank = FindObjectOfType (typeof(Bank)) as Bank;
			}
			return s_Bank;
		}
	}

	void Awake ()
	{
		s_Bank = this;
	}

	// The loan state that SaveLoad keeps (SaveLoadData's names).
	public BankName m_BankName;
	public float interestRate;
	public float debtLimit;
	public float amountToBePaid;
	public int loanTimeLimit;
	public int count;
	public bool hasTakenLoan;
	public bool bankEmbargo;
	public string bankToGiveLoan;
	public bool notFirstTime;

	public void AppliedLoan(float amount)
	{
		throw new System.NotImplementedException();
	}

	public bool TakenBankLoan()
	{
		throw new System.NotImplementedException();
	}

	public bool BankEmbargoF()
	{
		throw new System.NotImplementedException();
	}

	public float AmountTobePaid()
	{
		throw new System.NotImplementedException();
	}

	public int TimeLimit()
	{
		throw new System.NotImplementedException();
	}

	public void PayDebt()
	{
		throw new System.NotImplementedException();
	}
}
