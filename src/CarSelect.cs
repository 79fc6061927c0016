/*
 * Shows one car at a time from this object's children on the selection screen. It also passes
 * weapon display calls to the shown car's DPWeaponDisplay. Start collects every child into
 * m_AllGameObjects, hides them, shows the one at m_SelectionIndex and refreshes
 * CarSelectionScreen. NextCar and PreviousCar step a private index through 0 to 15 with
 * wraparound. Select then swaps which child is active.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarSelect : MonoBehaviour
{
	private static CarSelect instance;

	public CarSelect()
	{
		instance = this;
	}
	
	public static CarSelect selectInstance
	{
		get
		{
			if (!instance)
			{
				instance = FindObjectOfType(typeof(CarSelect)) as CarSelect;
			}
			
			return instance;
		}
	}

	public List<GameObject> m_AllGameObjects;
	public int m_SelectionIndex;
	/// <summary>
	/// Cursor stepped by NextCar and PreviousCar. It can differ from m_SelectionIndex when Select
	/// rejects an index outside the list.
	/// </summary>
	private int index;

	public string weaponName;

	private void Start()
	{
		foreach (Transform child in transform)
		{
			m_AllGameObjects.Add(child.gameObject);
			child.gameObject.SetActive(false);
		}
		DisplayCars();

		CarSelectionScreen.m_Instance.SetCarProperties();
	}

	public void DisplayCars()
	{
		m_AllGameObjects[m_SelectionIndex].SetActive(true);
	}

	public void HideCars()
	{
		m_AllGameObjects[m_SelectionIndex].SetActive(false);
	}

	public void NextCar()
	{
		// Index runs 0 to 15: at 15 NextCar wraps to 0, and PreviousCar wraps 0 to 15. With fewer
		// than 16 children, Select ignores the values past the list.
		if (index <= 14)
		{
			IncreaseIndex();
		}
		else
		{
			index = 0;
		}
		Select(index);

		CarSelectionScreen.m_Instance.SetCarProperties();
	}

	public void PreviousCar()
	{
		if (index <= 15 && index > 0)
		{
			DecreaseIndex();
		}
		else if (index == 0)
		{
			index = 15;
		}
		Select(index);

		CarSelectionScreen.m_Instance.SetCarProperties();
	}

	void Select(int index)
	{
		if (index == m_SelectionIndex)
		{
			return;
		}
		if (index < 0 || index >= m_AllGameObjects.Count)
		{
			return;
		}
		// The old car is hidden before the new one is shown, so only one child stays active.
		m_AllGameObjects[m_SelectionIndex].SetActive(false);
		m_SelectionIndex = index;
		m_AllGameObjects[m_SelectionIndex].SetActive(true);
	}

	private void IncreaseIndex()
	{
		index++;
	}

	private void DecreaseIndex()
	{
		index--;
	}

	public void DisplayWepOne()
	{
		DPWeaponDisplay weps = m_AllGameObjects[m_SelectionIndex].GetComponent<DPWeaponDisplay>();

		weps.DisplayPrimary();

		// Stores the name DPWeaponDisplay reports after showing the primary weapon.
		weaponName = weps.WeaponName();
	}

	public void DisplaySec()
	{
		DPWeaponDisplay weps = m_AllGameObjects[m_SelectionIndex].GetComponent<DPWeaponDisplay>();

		weps.DisplaySec();
	}

	public void UnDisplaySec()
	{
		DPWeaponDisplay weps = m_AllGameObjects[m_SelectionIndex].GetComponent<DPWeaponDisplay>();

		weps.UnDisplaySec();
	}

	public bool P2Active()
	{
		DPWeaponDisplay weps = m_AllGameObjects[m_SelectionIndex].GetComponent<DPWeaponDisplay>();

		return weps.P2Active();
	}
}
