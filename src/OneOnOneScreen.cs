/*
 * Runs the one-on-one challenge dialogs: the offer, the entry payment and, when money is short,
 * borrowing and a loan application. panelNumber tracks the step (1 offer, 2 payment, 3 short of
 * money, 4 borrowing, 5 application), and Back moves by it. The bankNumber chosen for step 5
 * decides which bank SubmitLoanApplication sets on Bank. CareerControl.o11 stays true from
 * Enable1on1Panel until the challenge is declined or paid, which blocks the hub's back handling.
 */
using UnityEngine;
using UnityEngine.UI;

public class OneOnOneScreen : MonoBehaviour
{
	private static OneOnOneScreen onOneScreen;
	public GameObject oooPanelOne;
	public GameObject oooPanelTwo;
	public GameObject oooPanelThree;
	public GameObject oooPanelFour;
	public GameObject oooPanelFive;
	public GameObject oooGenPanel;
	public Text amountText;
	public Text oooMessageText;
	public Text oooGenPanelText;
	public Text p5HText;
	public GameObject bragoImage;
	public GameObject ofeiImage;
	public GameObject boatemaaImage;
	[SerializeField]
	private int panelNumber;
	private int bankNumber;
	GameObject currentPanel;

	/// <summary>
	/// The amount being applied for. It is set from text input or the plus buttons and reset to 0
	/// by Clear.
	/// </summary>
	public float  loanAmount;
	public static OneOnOneScreen m_Instance{
		get {
			if (!onOneScreen) {
				onOneScreen = FindObjectOfType (typeof (OneOnOneScreen)) as OneOnOneScreen;
			}
			return onOneScreen;
		}
	}

	void Awake(){
		onOneScreen = this;
	}

	/// <summary>
	/// Hides any panel left from an earlier challenge so only the offer shows.
	/// </summary>
	public void Enable1on1Panel(){
		if (currentPanel != null) {
			currentPanel.SetActive (false);
		}

		oooPanelOne.SetActive (true);
		panelNumber = 1;
		currentPanel = oooPanelOne;
		CareerControl.instance.o11 = true;
	}


	public void AcceptChallenge(){
		oooPanelOne.SetActive (false);
		panelNumber = 2;
		oooPanelTwo.SetActive (true);
		currentPanel = oooPanelTwo;
	}
	public void DeclineChallenge(){
		currentPanel.SetActive(false);
		CareerManager.m_Instance.ExitState ();
		CareerControl.instance.o11 = false;
	}
	/// <summary>
	/// Pays only when net worth covers the whole entry. The stored amount then doubles (200 paid
	/// makes m_OneOnOneMoney 400), and the dialog closes. Otherwise the short-of-money panel
	/// replaces the payment panel.
	/// </summary>
	public void PayEntryMoney(){
		if (PlayerData.Instance.NetWorth () >= CareerManager.m_Instance.m_OneOnOneMoney) {
			PlayerData.Instance.TakeFromNetWorth (CareerManager.m_Instance.m_OneOnOneMoney);
			CareerManager.m_Instance.m_OneOnOneMoney =  CareerManager.m_Instance.m_OneOnOneMoney + CareerManager.m_Instance.m_OneOnOneMoney;
			currentPanel.SetActive (false);
			CareerControl.instance.o11 = false;
		} else {

			currentPanel.SetActive(false);
			oooPanelThree.SetActive(true);
			currentPanel = oooPanelThree;
			panelNumber = 3;
		}

	}
	public void BorrowEntryMoney(){
		// With an embargo, the general panel explains and panelNumber is left unchanged.
		// GenPanClose later returns to the payment panel.
		if (PlayerData.Instance.PlaceEmbargoF ()) {
			currentPanel.SetActive(false);
			oooGenPanelText.text = "Sorry You have an embargo placed on you, hence you cannot borrow from any bank.";
			oooGenPanel.SetActive(true);
			currentPanel = oooGenPanel;
		} else {
			currentPanel.SetActive(false);
			oooPanelFour.SetActive(true);
			currentPanel = oooPanelFour;
			panelNumber = 4;
		}
	}
	public void ToShop(){
		
		CareerControl.instance.ToShop();
	}
	/// <summary>
	/// Each bank button sets bankNumber from 1 to 3, shows that bank's image and header, and opens
	/// the application panel. The three methods differ only in these values.
	/// </summary>
	public void ApplyBankNBS(){
		bankNumber = 1;
		EnableNBSImage ();
		p5HText.text = "Nana Brago Sika Bank";
		currentPanel.SetActive(false);
		oooPanelFive.SetActive (true);
		currentPanel = oooPanelFive;
		panelNumber = 5;

	}
	public void ApplyBankOfei(){
		bankNumber = 2;
		EnableOfeiImage ();
		p5HText.text = "Ofei Bank";
		currentPanel.SetActive(false);
		oooPanelFive.SetActive (true);
		currentPanel = oooPanelFive;
		panelNumber = 5;
	}
	public void ApplyBankBoatemaa(){
		bankNumber = 3;
		EnableBoatemaaImage ();
		p5HText.text = "Boatemaa Bank";
		currentPanel.SetActive(false);
		oooPanelFive.SetActive (true);
		currentPanel = oooPanelFive;
		panelNumber = 5;
	}

	public void SetLoanAmount(string loanText){
		// Empty or non-numeric text gives 0. The current culture's number format is followed.
		float loan;
		float.TryParse (loanText, out loan);
		loanAmount = loan;
	}
	/// <summary>
	/// From the application step, Back goes to borrowing. From borrowing, it goes to the payment
	/// panel. Other steps do nothing.
	/// </summary>
	public void Back(){
		if (panelNumber == 5) {
			currentPanel.SetActive (false);
			oooPanelFour.SetActive (true);
			currentPanel = oooPanelFour;
			panelNumber = 4;
		} else if (panelNumber == 4) {
			currentPanel.SetActive (false);
			oooPanelTwo.SetActive (true);
			currentPanel = oooPanelTwo;
		}

	}
	public void ShowGenPanel(){
		if (currentPanel != null) {
			currentPanel.SetActive (false);
		}
		oooGenPanel.SetActive (true);
		currentPanel = oooGenPanel;
	}
	public void Close(){
		currentPanel.SetActive (false);
	}
	public void SubmitLoanApplication(){
		// bankNumber 0, with no bank chosen, falls to default and submits nothing. The bank name
		// is set before AppliedLoan runs.
		switch (bankNumber) {
		case 1:
			Bank.m_Instance.m_BankName = BankName.Brago;
			Bank.m_Instance.AppliedLoan (loanAmount);
			break;
		case 2:
			Bank.m_Instance.m_BankName = BankName.Ofei;
			Bank.m_Instance.AppliedLoan (loanAmount);
			break;
		case 3:
			Bank.m_Instance.m_BankName = BankName.Boatemaa;
			Bank.m_Instance.AppliedLoan (loanAmount);
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// SetLoanAmount does not refresh amountText, but Clear and the plus buttons do.
	/// </summary>
	public void Clear(){
		loanAmount = 0;
		UpdateAmountText ();
	}
	void EnableNBSImage(){
		bragoImage.SetActive(true);
		ofeiImage.SetActive (false);
		boatemaaImage.SetActive (false);
	}
	void EnableOfeiImage(){
		bragoImage.SetActive(false);
		ofeiImage.SetActive (true);
		boatemaaImage.SetActive (false);
	}
	void EnableBoatemaaImage(){
		bragoImage.SetActive(false);
		ofeiImage.SetActive (false);
		boatemaaImage.SetActive (true);
	}

	public void GenPanClose(){
		currentPanel.SetActive(false);
		oooPanelTwo.SetActive(true);
		currentPanel = oooPanelTwo;
	}
	/// <summary>
	/// The plus buttons add to whatever amount is current, so pressing 10, 100 and 500 from zero
	/// gives 610.
	/// </summary>
	public void Plus10(){
		loanAmount += 10;
		UpdateAmountText();
	}
	public void Plus100(){
		loanAmount += 100;
		UpdateAmountText();
	}
	public void Plus500(){
		loanAmount += 500;
		UpdateAmountText();
	}
	void UpdateAmountText(){
		amountText.text = loanAmount.ToString ();
	}
}
