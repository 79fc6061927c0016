using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MovementEffects;

/// <summary>
/// The race's screens: the HUD while racing (level messages, health, the power-up images and use
/// button) and the results panels that QuickRace and CareerManager fill when the race is over.
/// </summary>
public class RaceUI : MonoBehaviour
{
	private static RaceUI m_RaceUI;
	public static RaceUI Instance
	{
		get {
			if (!m_RaceUI) {
				m_RaceUI = FindObjectOfType (typeof(RaceUI)) as RaceUI;
			}
			return m_RaceUI;
		}
	}

	void Awake ()
	{
		m_RaceUI = this;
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

	/// <summary>
	/// Uses the banked neutral power-up; PlayerAccess joins it to the player's car.
	/// </summary>
	public Button useButton;

	[SerializeField] private GameObject hudPanel;
	[SerializeField] private Text levelMessageText;
	[SerializeField] private GameObject pointsColumn;
	[SerializeField] private GameObject bulletImage;
	[SerializeField] private GameObject missileImage;
	[SerializeField] private GameObject healthImage;
	[SerializeField] private GameObject shieldImage;
	[SerializeField] private GameObject bombImage;
	[SerializeField] private GameObject salvolgaElement;
	[SerializeField] private GameObject dangerElement;

	// How long a power-up image and the Salvolga and danger warnings stay up.
	private float imageTime = 2f;
	private float warningTime = 3f;

	/// <summary>
	/// 1 shows the racing HUD with every results panel hidden; any other mode hides the HUD.
	/// </summary>
	public void EnableDisable(int mode)
	{
		if (mode == 1)
		{
			hudPanel.SetActive(true);
			raceCompletePanel.SetActive(false);
			quickRaceInfoPanel.SetActive(false);
			careerResultsPanel.SetActive(false);
			nextButton.SetActive(false);
			useButton.gameObject.SetActive(false);
		}
		else
		{
			hudPanel.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the message at full strength and fades it out over a second.
	/// </summary>
	public void ShowLevelMessage(string message)
	{
		levelMessageText.text = message;

		Color color = levelMessageText.color;
		color.a = 1;
		levelMessageText.color = color;
		levelMessageText.enabled = true;
		levelMessageText.CrossFadeAlpha(0, 1f, false);
	}

	/// <summary>
	/// The finishing place first, then after two seconds the prize, then the next button.
	/// </summary>
	public IEnumerator<float> DisplayResults(float money, int pos)
	{
		EnableDisable(0);
		raceCompleteText.text = "Finished " + Place(pos);
		raceCompletePanel.SetActive(true);

		yield return Timing.WaitForSeconds(2.0f);

		qRPanelText.text = money.ToString();
		quickRaceInfoPanel.SetActive(true);
		nextButton.SetActive(true);
	}

	public void DisablePointsColumn()
	{
		pointsColumn.SetActive(false);
	}

	public void EnableUseButton()
	{
		useButton.gameObject.SetActive(true);
	}

	public void DisableUseButton()
	{
		useButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides the power-up image a moment after it was shown or used.
	/// </summary>
	public IEnumerator<float> DontShowImage()
	{
		yield return Timing.WaitForSeconds(imageTime);

		ShowImage(null);
	}

	public void ShowSalvolgaElement()
	{
		salvolgaElement.SetActive(true);
	}

	public IEnumerator<float> DisableSalvolgaImage()
	{
		yield return Timing.WaitForSeconds(warningTime);

		salvolgaElement.SetActive(false);
	}

	public void ShowDangerElement()
	{
		dangerElement.SetActive(true);
	}

	public IEnumerator<float> DisableDangerImage()
	{
		yield return Timing.WaitForSeconds(warningTime);

		dangerElement.SetActive(false);
	}

	public void SetNBullet()
	{
		ShowImage(bulletImage);
	}

	public void SetNMissile()
	{
		ShowImage(missileImage);
	}

	public void SetNHealth()
	{
		ShowImage(healthImage);
	}

	public void SetNShield()
	{
		ShowImage(shieldImage);
	}

	public void SetNBomb()
	{
		ShowImage(bombImage);
	}

	/// <summary>
	/// Shows the image of the power-up just picked up, and only that one; null hides them all.
	/// </summary>
	private void ShowImage(GameObject image)
	{
		bulletImage.SetActive(bulletImage == image);
		missileImage.SetActive(missileImage == image);
		healthImage.SetActive(healthImage == image);
		shieldImage.SetActive(shieldImage == image);
		bombImage.SetActive(bombImage == image);
	}

	private string Place(int pos)
	{
		switch (pos)
		{
		case 1:
			return "1st";
		case 2:
			return "2nd";
		case 3:
			return "3rd";
		default:
			return pos + "th";
		}
	}
}
