using UnityEngine;

/// <summary>
/// Joins the player's car to the race HUD once PlayerHandle has made it the player's: its power-ups
/// get the player's health, and the HUD's use button uses the banked power-up.
/// </summary>
public class PlayerAccess : MonoBehaviour
{
	private static PlayerAccess m_PlayerAccess;
	public static PlayerAccess Instance
	{
		get {
			if (!m_PlayerAccess) {
				m_PlayerAccess = FindObjectOfType (typeof(PlayerAccess)) as PlayerAccess;
			}
			return m_PlayerAccess;
		}
	}

	void Awake ()
	{
		m_PlayerAccess = this;
	}

	public void InitPlayer(GameObject player)
	{
		PowerUps powerUps = player.GetComponent<PowerUps>();
		powerUps.InitPlayerHealth();
		RaceUI.Instance.useButton.onClick.AddListener(powerUps.UseNeutralPowerUp);
	}
}
