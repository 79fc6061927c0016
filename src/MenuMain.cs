/*
 * Runs the main menu. One panel is shown at a time, from the menu root, quick race and settings,
 * with the shop as an overlay. Back steps out one level, and back input on the root quits the app.
 * The game is saved each time the menu is enabled.
 */
using UnityEngine;

public class MenuMain : MonoBehaviour
{
	public GameObject UIElements;
	public GameObject quickRace;
	public GameObject settings;
	public GameObject shop;

	GameObject currentPanel;
	GameObject previousPanel;

	bool modalWindow;//For knowing when a window is opened
	/// <summary>
	/// Cleared before quitting, so repeated back input calls Quit only once per enable.
	/// </summary>
	bool canCheck;

	void OnEnable(){
		SaveLoad.Instance.Save ();
		modalWindow = false;
		canCheck = true;
	}
	void Start(){
		currentPanel = UIElements;
		currentPanel.SetActive (true);
	}
	public void ToUIElements(){
		UIElements.SetActive (true);
		currentPanel = UIElements;
		modalWindow = false;
	}

	/// <summary>
	/// Remembers the panel being left so Back can restore it. modalWindow makes back input step
	/// back instead of quitting.
	/// </summary>
	public void ToQuickRaceMode(){
		ClickSound ();
		currentPanel.SetActive (false);
		previousPanel = currentPanel;
		quickRace.SetActive (true);
		currentPanel = quickRace;
		modalWindow = true;
	}
	public void ToCareerMode(){
		ClickSound ();

		GameController.instance.m_GameState = GameStates.GameState.Career;

		StartCoroutine(SceneLoader.m_Instance.LoadSceneInBackGround((int)SceneIndex.SOSScene));
		
	}
	public void ToSettings(){
		ClickSound ();
		currentPanel.SetActive (false);
		previousPanel = currentPanel;
		settings.SetActive (true);
		currentPanel = settings;
		modalWindow = true;
	}
	/// <summary>
	/// The shop opens over the current panel without changing currentPanel, which is why Back
	/// closes the shop first.
	/// </summary>
	public void ToShop(){
		ClickSound ();

		shop.SetActive (true);
		modalWindow = true;
	}

	/// <summary>
	/// Goes back one step only: an open shop is closed, else the panel set by ToQuickRaceMode or
	/// ToSettings goes back to previousPanel. modalWindow stays set while a panel other than the
	/// menu's is shown.
	/// </summary>
	public void Back(){
		ClickLightSound ();
		if (shop.activeSelf) {
			shop.SetActive (false);
		} else if (currentPanel != UIElements) {
			currentPanel.SetActive (false);
			previousPanel.SetActive (true);
			currentPanel = previousPanel;
		}
		modalWindow = currentPanel != UIElements;
	}
	/// <summary>
	/// Beginner and Pro differ only in race state. Both record origin 1 and load build index 2.
	/// </summary>
	public void Beginner(){
		ClickSound ();
		GameController.instance.m_GameState = GameStates.GameState.QuickRace;
		QuickRace.m_Instance.m_RaceState = QuickRaceStates.RaceState.Easy;
		GameController.instance.whereFrom = 1;
		StartCoroutine(SceneLoader.m_Instance.LoadSceneInBackGround(2));
	}
	public void Pro(){
		ClickSound ();
		GameController.instance.m_GameState = GameStates.GameState.QuickRace;
		QuickRace.m_Instance.m_RaceState = QuickRaceStates.RaceState.Pro;
		GameController.instance.whereFrom = 1;
		StartCoroutine(SceneLoader.m_Instance.LoadSceneInBackGround(2));
	}
	public void Quit(){
		ClickLightSound ();
		Application.Quit ();
	}

	void ClickSound(){
		ButtonClickSounds.instance.PlayButtonHeavy ();
	}
	void ClickLightSound(){
		ButtonClickSounds.instance.PlayButtonLight ();
	}

	/// <summary>
	/// Back input steps back while a window is open; on the root it quits.
	/// </summary>
	public void BackHandle(){
		if (canCheck) {
			if (modalWindow) {
				Back ();
			} else {
				canCheck = false;
				Quit ();
			}
		}
	}
}
