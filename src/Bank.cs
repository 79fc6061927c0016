using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The player's bank loan. One loan at a time, from the bank named in m_BankName when the player
/// applies: the loan is owed with that bank's interest and must be paid back within the bank's
/// number of career races, or the bank places an embargo on the player.
/// </summary>
public class Bank : MonoBehaviour
{
	private static Bank m_Bank;
	public static Bank m_Instance
	{
		get {
			if (!m_Bank) {
				m_Bank = FindObjectOfType (typeof(Bank)) as Bank;
			}
			return m_Bank;
		}
	}

	void Awake ()
	{
		// The first bank survives scene loads. Any later copy destroys its GameObject.
		if (m_Bank == null) {
			DontDestroyOnLoad (gameObject);
			m_Bank = this;
		} else if (m_Bank != this) {
			Destroy (gameObject);
		}
	}

	// The loan state that SaveLoad keeps (SaveLoadData's names).
	public BankName m_BankName;
	public float interestRate;
	public float debtLimit;
	public float amountToBePaid;
	public int loanTimeLimit;
	// Career races raced since the loan was taken.
	public int count;
	public bool hasTakenLoan;
	public bool bankEmbargo;
	public string bankToGiveLoan;
	// Set after the first loan, so the terms are explained only once.
	public bool notFirstTime;

	void OnEnable ()
	{
		SceneManager.sceneLoaded += OnSceneLoaded;
	}

	void OnDisable ()
	{
		SceneManager.sceneLoaded -= OnSceneLoaded;
	}

	/// <summary>
	/// Lends the amount from the bank in m_BankName when it is within that bank's debt limit and no
	/// other loan is owed. The money goes to the player's coins and the answer shows on the one on
	/// one screen's general panel.
	/// </summary>
	public void AppliedLoan(float amount)
	{
		if (hasTakenLoan) {
			OneOnOneScreen.m_Instance.oooGenPanelText.text = "Sorry, you still owe " + bankToGiveLoan + " " + amountToBePaid.ToString () + " gold coins. Pay your debt at the bank before taking another loan.";
			OneOnOneScreen.m_Instance.ShowGenPanel ();
			return;
		}

		string bankText = BankTerms ();
		if (amount > debtLimit) {
			OneOnOneScreen.m_Instance.oooGenPanelText.text = "Sorry, " + bankText + " cannot lend you more than " + debtLimit.ToString () + " gold coins.";
		} else {
			amountToBePaid = Mathf.Round (amount + amount * interestRate);
			count = 0;
			hasTakenLoan = true;
			bankToGiveLoan = bankText;
			PlayerData.Instance.AddToNetWorth (amount);

			OneOnOneScreen.m_Instance.oooGenPanelText.text = bankText + " has lent you " + amount.ToString () + " gold coins. You owe " + amountToBePaid.ToString () + " gold coins, to be paid within " + loanTimeLimit.ToString () + " races.";
			if (!notFirstTime) {
				OneOnOneScreen.m_Instance.oooGenPanelText.text += "\nSince this is your first loan: the amount owed includes the bank's interest, and you pay it at the bank. If it is not paid within the time limit, the bank places an embargo on you.";
				notFirstTime = true;
			}
		}

		OneOnOneScreen.m_Instance.ShowGenPanel ();
	}

	/// <summary>
	/// Sets the interest rate, debt limit and time limit of the bank in m_BankName and returns its
	/// name. The time limit is a number of career races.
	/// </summary>
	string BankTerms ()
	{
		switch (m_BankName) {
		case BankName.Brago:
			interestRate = 0.1f;
			debtLimit = 1000;
			loanTimeLimit = 3;
			return "Nana Brago Sika Bank";
		case BankName.Ofei:
			interestRate = 0.15f;
			debtLimit = 2500;
			loanTimeLimit = 4;
			return "Ofei Bank";
		default:
			interestRate = 0.2f;
			debtLimit = 5000;
			loanTimeLimit = 5;
			return "Boatemaa Bank";
		}
	}

	/// <summary>
	/// A career race scene counts one race against the loan. Once more races have passed than the
	/// time limit allows, the bank places its embargo.
	/// </summary>
	void OnSceneLoaded (Scene scene, LoadSceneMode mode)
	{
		if (!hasTakenLoan || GameController.instance.m_GameState != GameStates.GameState.Career
			|| !SceneLoader.m_Instance.sceneNumbersList.Contains (scene.buildIndex)) {
			return;
		}

		count++;
		if (count > loanTimeLimit) {
			bankEmbargo = true;
			PlayerData.Instance.SetEmbargo (true);
		}
	}

	public bool TakenBankLoan()
	{
		return hasTakenLoan;
	}

	public bool BankEmbargoF()
	{
		return bankEmbargo;
	}

	public float AmountTobePaid()
	{
		return amountToBePaid;
	}

	/// <summary>
	/// Races left to pay the loan back, never below 0.
	/// </summary>
	public int TimeLimit()
	{
		if (!hasTakenLoan || count >= loanTimeLimit) {
			return 0;
		}
		return loanTimeLimit - count;
	}

	/// <summary>
	/// Pays the whole debt from the player's coins. Paying lifts the bank's embargo; the player's
	/// embargo goes too unless the disciplinary committee holds one.
	/// </summary>
	public void PayDebt()
	{
		if (PlayerData.Instance.NetWorth () >= amountToBePaid) {
			PlayerData.Instance.TakeFromNetWorth (amountToBePaid);
			amountToBePaid = 0;
			count = 0;
			hasTakenLoan = false;

			if (bankEmbargo) {
				bankEmbargo = false;
				if (!DisciplinaryCommittee.m_Instance.DCEmbargo ()) {
					PlayerData.Instance.SetEmbargo (false);
					BankUI.instance.msgPanelText.text = "Debt Paid. Embargo Cleared.";
				} else {
					BankUI.instance.msgPanelText.text = "Debt Paid, but for the embargo to be cleared you need to sort your issues out with the Disciplinary Committee.";
				}
			} else {
				BankUI.instance.msgPanelText.text = "Debt Paid.";
			}
		} else {
			BankUI.instance.msgPanelText.text = "You do not have enough gold coins to pay your debt";
		}

		BankUI.instance.EnableMessagePanel ();
		BankUI.instance.UpdateBankInfo ();
	}
}
