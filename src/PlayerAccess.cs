using UnityEngine;

/// <summary>
/// Joins the player's car to the race HUD once PlayerHandle has made it the player's: its power-ups
/// get the player's health, and the HUD's use button uses the banked power-up.
/// </summary>
public class PlayerAccess : MonoBehaviour
{
	private static PlayerAccess s_PlayerAccess;
	public static PlayerAccess Instance
	{
		get {
			if (!s_PlayerAccess) {
				s_PlayerAccess = FindObjectOfType (typeof(PlayerAccess)) as PlayerAccess;
			}
			return s_PlayerAccess;
		}
	}

	void Awake ()
	{
		s_PlayerAccess = this;
	}

	public void InitPlayer(GameObject player)
	{
		PowerUps powerUps = player.GetComponent<PowerUps>();
		powerUps.InitPlayerHealth();
		RaceUI.Instance.useButton.onClick.AddListener(powerUps.UseNeutralPowerUp);
	}
}
