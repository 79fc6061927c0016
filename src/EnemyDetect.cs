/*
 * Keeps a list of tagged vehicles inside the trigger and sets canFire while that list is
 * non-empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyDetect : MonoBehaviour 
{
	public bool					canFire;

	public List<Transform>		targets;

	private void Start()
	{
		targets					= new List<Transform>();
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Vehicle"))
		{
			targets.Add(other.transform);
			canFire = true;
		}
	}
	
	private void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Vehicle"))
		{
			// Remove drops one matching entry, so a vehicle added twice needs two exits.
			targets.Remove(other.transform);
			if (targets.Count < 1)
			{
				canFire 			= false;
			}
		}
	}
}
