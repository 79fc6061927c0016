using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
	public float currentHealth;
	public float startingHealth;
	public bool shieldCover;

	public void TimeBomb()
	{
		throw new System.NotImplementedException();
	}
}
