/*
 * Shows the championship results. Prize money is paid by final position and experience is granted.
 * The screen then moves to the sponsor objective rewards and hands off to the sponsor panel or a
 * contract renewal. CareerControl.vsOn is set when the screen opens and cleared by ToSponsor or
 * ResignContract, which keeps the hub's back handling off meanwhile. infoNum is exposed through
 * InfoNum and SetInfoNum; ToSponsor sets it to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VictoryScreen : MonoBehaviour
{
	private static VictoryScreen instance;
	GameObject currentPanel;
	public GameObject victoryPanel;
	public Text mainHeaderText;
	public Text headerText;
	public Text posText;
	public Text rewardCoinText;
	public Text rewardGoldText;
	public Text experienceText;
	public Text statusText;
	public GameObject adeiImage;
	public GameObject adofoImage;
	public GameObject enoAmaImage;
	GameObject currentImage;
	public GameObject sponsorRewardPanel;
	public Text obj1Status;
	public Text obj2Status;
	public Text obj3Status;
	public Text sponsorHeaderText;
	public Text obj1Text;
	public Text obj2Text;
	public Text obj3Text;
	int infoNum;

	public static VictoryScreen m_Instance{
		get {
			if (!instance) {
				instance = FindObjectOfType (typeof (VictoryScreen)) as VictoryScreen;
			}
			return instance;
		}
	}
	void Awake(){
		instance = this;
	}
	/// <summary>
	/// Positions 1 to 3 are paid from their matching fields, and any other position gets
	/// m_Champ4Money. Only a win pays gold bars. The money is added to net worth on each call, so
	/// calling twice pays twice.
	/// </summary>
	public void EnableVictoryPanel(){
		mainHeaderText.text = CareerManager.m_Instance.m_ChampionshipName;
		if (CareerManager.m_Instance.FinalPositionF () == 1) {
			headerText.text = "Congratulations!!! Winner of " + CareerManager.m_Instance.m_ChampionshipName;
		} else {
			headerText.text = " ";
		}
		posText.text = CareerManager.m_Instance.FinalPositionF ().ToString ();
		if (CareerManager.m_Instance.FinalPositionF () == 1) {
			rewardCoinText.text = CareerManager.m_Instance.m_Champ1Money.ToString();
			rewardGoldText.text = CareerManager.m_Instance.m_champ1GoldBars.ToString ();
			PlayerData.Instance.AddToNetWorth(CareerManager.m_Instance.m_Champ1Money);
			PlayerData.Instance.AddToGoldBar (CareerManager.m_Instance.m_champ1GoldBars);
		} else if(CareerManager.m_Instance.FinalPositionF () == 2) {
			rewardCoinText.text = CareerManager.m_Instance.m_Champ2Money.ToString();
			rewardGoldText.text = "0";
			PlayerData.Instance.AddToNetWorth(CareerManager.m_Instance.m_Champ2Money);
		}
		else if (CareerManager.m_Instance.FinalPositionF () == 3) {
			rewardCoinText.text = CareerManager.m_Instance.m_Champ3Money.ToString();
			rewardGoldText.text = "0";
			PlayerData.Instance.AddToNetWorth(CareerManager.m_Instance.m_Champ3Money);
		}else {
			rewardCoinText.text = CareerManager.m_Instance.m_Champ4Money.ToString();
			rewardGoldText.text = "0";
			PlayerData.Instance.AddToNetWorth(CareerManager.m_Instance.m_Champ4Money);
		}
		// A win outside competition 6 gives +1 experience every time. Winning competition 6 grants
		// experience and marks the career complete only the first time; later wins show blank
		// experience. Any other finish means a repeat.
		if (CareerManager.m_Instance.FinalPositionF () == 1 
			&& CareerManager.m_Instance.competitionNo != 6) {
			experienceText.text = "+1";
			statusText.text = "Status: Advance";
			PlayerData.Instance.AddToExperience (1);
		} else if (CareerManager.m_Instance.FinalPositionF () == 1 
			&& CareerManager.m_Instance.competitionNo == 6) {
			experienceText.text = " ";
			if (!GameController.instance.CompletedCareerF ()) {
				experienceText.text = "+1";
				PlayerData.Instance.AddToExperience (1);
				GameController.instance.SetCompletedCareer (true);
			}
			statusText.text = "Status: Complete";
		} else {
			experienceText.text = " "; 
			statusText.text = "Status: Repeat";
		}
		victoryPanel.SetActive (true);
		currentPanel = victoryPanel;
		CareerControl.instance.vsOn = true;

	}

	/// <summary>
	/// CheckObj runs first to refresh the three completion flags, and each completed objective adds
	/// its reward to net worth.
	/// </summary>
	public void EnableSponsorRPanel(){
		Sponsors.m_Instance.CheckObj ();
		if (Sponsors.m_Instance.obj1Completed) {
			obj1Status.text = "Success";
			obj1Text.text = Sponsors.m_Instance.obj1Reward.ToString ();
			PlayerData.Instance.AddToNetWorth (Sponsors.m_Instance.obj1Reward);
		} else {
			obj1Status.text = "Fail";
			obj1Text.text = "0";
		}
		if(Sponsors.m_Instance.obj2Completed){
			obj2Status.text = "Success";
			obj2Text.text = Sponsors.m_Instance.obj2Reward.ToString ();
			PlayerData.Instance.AddToNetWorth (Sponsors.m_Instance.obj2Reward);
		} else {
			obj2Status.text = "Fail";
			obj2Text.text = "0";
		}
		if(Sponsors.m_Instance.obj3Completed){
			obj3Status.text = "Success";
			obj3Text.text = Sponsors.m_Instance.obj3Reward.ToString ();
			PlayerData.Instance.AddToNetWorth (Sponsors.m_Instance.obj3Reward);
		} else {
			obj3Status.text = "Fail";
			obj3Text.text = "0";
		}

		// The previous sponsor image is hidden first. Any sponsor that matches neither of the
		// first two gets the third image and header.
		if (currentImage != null) {
			currentImage.SetActive (false);
		} 
		if (Sponsors.m_Instance.m_CurrentSponsor == Sponsors.m_Instance.m_Adei) {
			currentImage = adeiImage;
			currentImage.SetActive (true);
			sponsorHeaderText.text = "K-Adei Group OF Companies";
		}else if (Sponsors.m_Instance.m_CurrentSponsor == Sponsors.m_Instance.m_Adofo) {
			currentImage = adofoImage;
			currentImage.SetActive (true);
			sponsorHeaderText.text = "Adofo Industries";
		} else {
			currentImage = enoAmaImage;
			currentImage.SetActive (true);
			sponsorHeaderText.text = "Eno Ama Network";
		}

		// Needs EnableVictoryPanel to have run, because the victory panel held in currentPanel is
		// what gets hidden here.
		currentPanel.SetActive (false);
		sponsorRewardPanel.SetActive (true);
		currentPanel = sponsorRewardPanel;
	}

	/// <summary>
	/// Hands over to CareerControl's sponsor sub-screen and releases the hub's back handling.
	/// </summary>
	public void ToSponsor(){
		currentPanel.SetActive (false);
		infoNum = 1;
		CareerControl.instance.ToSponsors ();
		CareerControl.instance.vsOn = false;
	}

	/// <summary>
	/// Offers the current sponsor's contract again; the last branch covers any sponsor other than
	/// the first two.
	/// </summary>
	public void ResignContract(){
		currentPanel.SetActive (false);
		if (Sponsors.m_Instance.m_CurrentSponsor == Sponsors.m_Instance.m_Adei) {
			Sponsors.m_Instance.OfferAdeiContract ();
		} else if (Sponsors.m_Instance.m_CurrentSponsor == Sponsors.m_Instance.m_Adofo) {
			Sponsors.m_Instance.OfferAdofoContract ();
		} else {
			Sponsors.m_Instance.OfferEnoAmaContract ();
		}
		CareerControl.instance.vsOn = false;
	}
	/// <summary>
	/// These offer a contract directly and leave vsOn unchanged.
	/// </summary>
	public void ApplyAdei(){
		Sponsors.m_Instance.OfferAdeiContract ();
	}
	public void ApplyAdofo(){
		Sponsors.m_Instance.OfferAdofoContract ();
	}
	public void ApplyEnoAma(){
		Sponsors.m_Instance.OfferEnoAmaContract ();
	}



	public int InfoNum(){
		return infoNum;
	}
	public void SetInfoNum(int amount){
		infoNum = amount;
	}
}
