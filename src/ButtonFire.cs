using UnityEngine;

public class ButtonFire : MonoBehaviour
{
	private static ButtonFire s_ButtonFire;
	public static ButtonFire m_Instance
	{
		get {
			if (!s_ButtonFire) {
				s_ButtonFire = FindObjectOfType (typeof(ButtonFire)) as ButtonFire;
			}
			return s_ButtonFire;
		}
	}

	void Awake ()
	{
		s_ButtonFire = this;
	}


	public bool CanFire()
	{
		throw new System.NotImplementedException();
	}
}
