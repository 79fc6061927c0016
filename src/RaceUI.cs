using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RaceUI : MonoBehaviour
{
	private static RaceUI s_RaceUI;
	public static RaceUI Instance
	{
		get {
			if (!s_RaceUI) {
				s_RaceUI = FindObjectOfType (typeof(RaceUI)) as RaceUI;
			}
			return s_RaceUI;
		}
	}

	void Awake ()
	{
		s_RaceUI = this;
	}

	public GameObject raceCompletePanel;
	public GameObject quickRaceInfoPanel;
	public GameObject careerResultsPanel;
	public GameObject nextButton;
	public GameObject nextOneButton;
	public Text raceCompleteText;
	public Text qRPanelText;
	public Text headerText;
	public Text penaltyHeaderText;
	public Text raceBonusText;
	public Text pos1Name;
	public Text pos2Name;
	public Text pos3Name;
	public Text pos4Name;
	public Text pos1Penalty;
	public Text pos2Penalty;
	public Text pos3Penalty;
	public Text pos4Penalty;
	public Text pos1points;
	public Text pos2points;
	public Text pos3points;
	public Text pos4points;
	public Slider healthSlider;

	public void EnableDisable(int mode)
	{
		throw new System.NotImplementedException();
	}

	public void ShowLevelMessage(string message)
	{
		throw new System.NotImplementedException();
	}

	public IEnumerator<float> DisplayResults(float money, int pos)
	{
		throw new System.NotImplementedException();
	}

	public void DisablePointsColumn()
	{
		throw new System.NotImplementedException();
	}

	public void EnableUseButton()
	{
		throw new System.NotImplementedException();
	}

	public void DisableUseButton()
	{
		throw new System.NotImplementedException();
	}

	public IEnumerator<float> DontShowImage()
	{
		throw new System.NotImplementedException();
	}

	public void ShowSalvolgaElement()
	{
		throw new System.NotImplementedException();
	}

	public IEnumerator<float> DisableSalvolgaImage()
	{
		throw new System.NotImplementedException();
	}

	public void ShowDangerElement()
	{
		throw new System.NotImplementedException();
	}

	public IEnumerator<float> DisableDangerImage()
	{
		throw new System.NotImplementedException();
	}

	public void SetNBullet()
	{
		throw new System.NotImplementedException();
	}

	public void SetNMissile()
	{
		throw new System.NotImplementedException();
	}

	public void SetNHealth()
	{
		throw new System.NotImplementedException();
	}

	public void SetNShield()
	{
		throw new System.NotImplementedException();
	}

	public void SetNBomb()
	{
		throw new System.NotImplementedException();
	}
}
