/*
 * Shows one of two primary weapon display objects at a time, swapping them on each DisplayPrimary
 * call. It also shows or hides the secondary display and keeps the name of the primary on show.
 */
using UnityEngine;

public class DPWeaponDisplay : MonoBehaviour 
{
	public	GameObject		p1;
	public 	GameObject		p2;
	public 	GameObject		sec;

	private bool			p1Active;
	private bool			p2Active;

	private string			weaponName = "Primary Weapon One";
	
	public void DisplayPrimary()
	{
		// p1Active starts false, so the first call shows p1, the next p2, and so on alternately.
		if (p1Active)
			DisplayP2();
		else
			DisplayP1();
	}
	
	private void DisplayP1()
	{
		p2.SetActive(false);
		p1.SetActive(true);
		p1Active = true;
		p2Active = false;

		weaponName = "Primary Weapon One";
	}
	
	private void DisplayP2()
	{
		p1.SetActive(false);
		p2.SetActive(true);
		p2Active = true;
		p1Active = false;

		weaponName = "Primary Weapon Two";
	}

	public void DisplaySec()
	{
		sec.SetActive(true);
	}

	public void UnDisplaySec()
	{
		sec.SetActive(false);
	}
	
	public string WeaponName()
	{
		return weaponName;
	}

	public bool P2Active()
	{
		return p2Active;
	}
}
