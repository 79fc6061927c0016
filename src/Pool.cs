using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene's homing missiles, made inactive up front; a launcher takes one that is not flying.
/// </summary>
public class Pool : MonoBehaviour
{
	private static Pool m_Pool;
	public static Pool instance
	{
		get {
			if (!m_Pool) {
				m_Pool = FindObjectOfType (typeof(Pool)) as Pool;
			}
			return m_Pool;
		}
	}

	public GameObject missileOne;
	public int missileOneAmount = 10;

	private List<GameObject> missileOnes = new List<GameObject>();

	void Awake ()
	{
		m_Pool = this;
	}

	void Start ()
	{
		for (int i = 0; i < missileOneAmount; i++)
		{
			GameObject missile = Instantiate(missileOne);
			missile.SetActive(false);
			missileOnes.Add(missile);
		}
	}

	/// <summary>
	/// An inactive missile, or null when every one is in flight.
	/// </summary>
	public GameObject GetMissileOneObject()
	{
		for (int i = 0; i < missileOnes.Count; i++)
		{
			if (!missileOnes[i].activeInHierarchy)
				return missileOnes[i];
		}
		return null;
	}
}
