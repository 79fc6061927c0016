/*
 * Shows the charged and info dialogs over the career hub. CareerControl.dcOn stays set while one
 * is open, so the hub's back handling leaves the dialog alone.
 */
using UnityEngine;
using UnityEngine.UI;
public class DCUI : MonoBehaviour
{

	private static DCUI instance;
	public GameObject m_DCInfoPanel;
	public GameObject m_ChargedPanel;
	public GameObject multipleBtnsOne;
	public GameObject multipleButtonsTwo;
	public Text m_InfoPanelText;
	public  Text m_ChargedPanelText;
	GameObject currentPanel;

	public static DCUI m_Instance{
		get {
			if (!instance) {
				instance = FindObjectOfType (typeof (DCUI)) as DCUI;
			}
			return instance;
		}
	}
	void Awake(){
		instance = this;
	}
	/// <summary>
	/// With a free lawyer gift available, the second button set is shown, otherwise the first. The
	/// two sets never show together.
	/// </summary>
	public void EnableChargedPanel(){
		if(PlayerGifts.instance.FreeLawyer()){
			EnableMultTwoBtn ();

		} else {
			EnableMultOneBtn ();
		}


		m_ChargedPanel.SetActive (true);
		currentPanel = m_ChargedPanel;
		CareerControl.instance.dcOn = true;
	}
	public void EnableInfoPanel(){
		m_DCInfoPanel.SetActive (true);
		currentPanel = m_DCInfoPanel;
		CareerControl.instance.dcOn = true;
	}
	public void UseFreeLegal(){
		PlayerGifts.instance.UseFreeLawyer ();
	}
	/// <summary>
	/// Hides whichever of the two panels opened last. Clearing dcOn lets CareerControl's back
	/// handling resume.
	/// </summary>
	public void Close(){
		currentPanel.SetActive (false);
		CareerControl.instance.dcOn = false;
	}
	public void ToLawyersPanel(){
		CareerControl.instance.ToLawyers ();	
	}
	public void EnableMultOneBtn(){
		multipleBtnsOne.SetActive (true);
		multipleButtonsTwo.SetActive (false);
	}
	public void EnableMultTwoBtn(){
		multipleBtnsOne.SetActive (false);
		multipleButtonsTwo.SetActive (true);
	}
	public void ToShop(){
	}
}
