/*
 * Manages a car's two primary weapons and its secondary weapon. It tracks which primary is active
 * and switches between them. Random hits knock out the left and right parts of the active primary
 * one at a time, and each loss is reported to Mechanic. A sanction turns weapons off and stops
 * further damage.
 */
using UnityEngine;

public class CarWeapon : MonoBehaviour 
{
	public enum SecWepBars{One, Two, Three, Mult};
	public SecWepBars					m_SecWepBars;

	public GameObject					m_PrimWepOne;
	public GameObject					m_PrimWepTwo;
	public GameObject					m_SecWeapon;
	public GameObject					p1Left;
	public GameObject					p1Right;
	public GameObject					p2Left;
	public GameObject					p2Right;

	[SerializeField]private bool		isPrimTwoAvailable;
	[SerializeField]private bool		isSecWepAvailable;
	private bool						p1Active;
	private bool						p2Active;
	private bool						pL;
	private bool						pR;

	private bool						allPrimDisabled;
	/// <summary>
	/// Toggled between 1 and 2 by SetWepNumber and read by SelectWeapon.
	/// </summary>
	private int 						weaponNumber				= 1;
	private bool						sanctioned;

	public bool							canFire;

	public void SetCanFire(bool value)
	{
		canFire = value;
	}

	public bool CanFire()
	{
		return canFire;
	}
	
	/// <summary>
	/// Only deactivates the other primary and sets the flags; it does not call SetActive(true) on
	/// weapon one.
	/// </summary>
	private void SelectPrimOne()
	{		
		m_PrimWepTwo.SetActive(false);
		p1Active = true;
		p2Active = false;
	}
	
	private void SelectPrimTwo()
	{		
		m_PrimWepOne.SetActive(false);
		p2Active = true;
		p1Active = false;
	}

	public void SelectWeapon()
	{
		if (weaponNumber == 1)
			SelectPrimOne();
		else
			SelectPrimTwo();
	}

	public void SetWepNumber()
	{
		if (weaponNumber == 1)
			++weaponNumber;
		else
			weaponNumber = 1;
	}
	
	/// <summary>
	/// Flips between the two primaries based on p1Active, so while neither flag is set the first
	/// call selects weapon one.
	/// </summary>
	public void EnableWeapon()
	{
		if (p1Active)
			SelectPrimTwo();
		else
			SelectPrimOne();
	}

	public void EnableSecondaryWep()
	{
		m_SecWeapon.SetActive(true);
	}

	public void DisableSecondaryWep()
	{
		m_SecWeapon.SetActive(false);
	}

	public 	void BuyP2()
	{
		isPrimTwoAvailable = true;
	}

	public void BuySec()
	{
		isSecWepAvailable = true;
	}

	public void Damage()
	{
		if (!sanctioned && !allPrimDisabled)
		{
			// Picks side 0 (left) or 1 (right); if that side is already off, the other side is
			// knocked out instead. Once both are off, the next hit sets allPrimDisabled and later
			// calls do nothing. Example: right, then right again disables left, and a third call
			// disables all.
			int side = Random.Range(0,2);
			
			if ((side == 0) && !pL)
			{
				// The parts of weapon two are used whenever p1Active is false, including before
				// any selection.
				if (p1Active)
				{
					p1Left.SetActive(false);
					Mechanic.m_Instance.p1L = true;
				}
				else
				{
					p2Left.SetActive(false);
					Mechanic.m_Instance.p2L = true;
				}
				
				pL = true;
			}
			else if ((side == 0) && pL)
			{
				if (!pR)
				{
					if (p1Active)
					{
						p1Right.SetActive(false);
						Mechanic.m_Instance.p1R = true;
					}
					else
					{
						p2Right.SetActive(false);
						Mechanic.m_Instance.p2R = true;
					}
					
					pR = true;
				}
				else
					allPrimDisabled = true;
			}
			else if ((side == 1) && !pR)
			{
				if (p1Active)
				{
					p1Right.SetActive(false);
					Mechanic.m_Instance.p1R = true;
				}
				else
				{
					p2Right.SetActive(false);
					Mechanic.m_Instance.p2R = true;
				}
				
				pR = true;
			}
			else if ((side == 1) && pR)
			{
				if (!pL)
				{
					if (p1Active)
					{
						p1Left.SetActive(false);
						Mechanic.m_Instance.p1L = true;
					}
					else
					{
						p2Left.SetActive(false);
						Mechanic.m_Instance.p2L = true;
					}
					
					pL = true;
				}
				else
					allPrimDisabled = true;
			}
			// Runs on every accepted hit, including the one that only sets allPrimDisabled.
			Mechanic.m_Instance.SetFix(true);
		}
	}

	public void ImplementSanction()
	{
		// Turns off weapon one if it is active, otherwise weapon two; setting sanctioned then
		// blocks Damage for good.
		if (m_PrimWepOne.activeSelf)
			m_PrimWepOne.SetActive(false);
		else
			m_PrimWepTwo.SetActive(false);

		m_SecWeapon.SetActive(false);
		sanctioned = true;
	}

	/// <summary>
	/// id is one-based as passed; weapon two is shown only if it was chosen and purchased,
	/// otherwise weapon one is the fallback. The secondary is enabled when purchased but never
	/// disabled here.
	/// </summary>
	public void CheckAndSetPlayerWeapon(int id)
	{
		//If secondary weapon bought, enable it
		if (SaveLoad.Instance.HasPurchasedSecWep(id-1))
			EnableSecondaryWep();


		if (GameController.instance.selectedWeaponNumber == 1)
		{
			m_PrimWepOne.SetActive(true);
			m_PrimWepTwo.SetActive(false);
		}
		else if (GameController.instance.selectedWeaponNumber == 2 && SaveLoad.Instance.HasPurchasedPrimWep(id-1))
		{
			m_PrimWepTwo.SetActive(true);
			m_PrimWepOne.SetActive(false);
		}
		else
		{
			m_PrimWepOne.SetActive(true);
			m_PrimWepTwo.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the whole chosen weapon with both parts, restoring parts hidden by Damage; pL and pR
	/// are left unchanged.
	/// </summary>
	public void EnemySelectWep1()
	{		
		m_PrimWepTwo.SetActive(false);
		
		p2Left.SetActive(false);
		p2Right.SetActive(false);
		
		m_PrimWepOne.SetActive(true);
		
		p1Left.SetActive(true);
		p1Right.SetActive(true);
	}

	public void EnemySelectWep2()
	{
		m_PrimWepOne.SetActive(false);
		
		p1Left.SetActive(false);
		p1Right.SetActive(false);

		m_PrimWepTwo.SetActive(true);

		p2Left.SetActive(true);
		p2Right.SetActive(true);
	}

	public	bool PrimTwoAvailable()
	{
		return isPrimTwoAvailable;
	}
	
	public 	bool SecAvailable()
	{
		return isSecWepAvailable;
	}

	public 	bool P1Active()
	{
		return p1Active;
	}

	public 	bool P2Active()
	{
		return p2Active;
	}
}
