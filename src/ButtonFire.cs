using UnityEngine;

/// <summary>
/// The player's fire button. It is switched on when the race's weapons are activated
/// (BaseWeaponBtnOn); from then on the player's guns fire while it is held ("Fire1").
/// </summary>
public class ButtonFire : MonoBehaviour
{
	private static ButtonFire m_ButtonFire;
	public static ButtonFire m_Instance
	{
		get {
			if (!m_ButtonFire) {
				m_ButtonFire = FindObjectOfType (typeof(ButtonFire)) as ButtonFire;
			}
			return m_ButtonFire;
		}
	}

	private bool isOn;

	void Awake ()
	{
		m_ButtonFire = this;
	}

	void OnEnable()
	{
		EventManager.StartListening(EventTypes.EventType.BaseWeaponBtnOn, SwitchOn);
	}

	void OnDisable()
	{
		EventManager.StopListening(EventTypes.EventType.BaseWeaponBtnOn, SwitchOn);
	}

	private void SwitchOn()
	{
		isOn = true;
	}

	public bool CanFire()
	{
		return isOn && Input.GetButton("Fire1");
	}
}
