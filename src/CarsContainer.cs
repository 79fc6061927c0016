/*
 * Builds the car lineup for a race and copies it into GameController.cars, with the player's car
 * first. SelectCar takes the player from CarSelect's current selection. AddCars and AddSponsorCars
 * draw opponents at random without repeats from the grade A, B or C pool, minus the player.
 * PotentialOneOnOneCar picks one opponent, with a grade 1 pool that widens as Predator and Chaos
 * are completed, and AddOneOnOneCars pairs it with the player. The temporary and raceCars lists
 * are shared scratch state, cleared at the start of each build.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarsContainer : MonoBehaviour
{
	public static CarsContainer m_Instance;

	public GameObject[] allCars;
	public GameObject[] gradeACars;
	public GameObject[] gradeBCars;
	public GameObject[] gradeCCars;
	public GameObject[] gradeACarsPredator;
	public GameObject[] gradeACarsAll;

	public List<GameObject> temporary;
	public List<GameObject> raceCars;

	public GameObject player;
	public GameObject playerOpponent;

	private void Awake()
	{
		m_Instance = this;
	}

	public void SelectCar()
	{
		// allCars is indexed directly by the selection index, so its order must match CarSelect's
		// children.
		player = allCars[CarSelect.selectInstance.m_SelectionIndex];
	}

	public void DeselectCar()
	{
		player = null;
	}

	public void AddCars(int number, int whatGrade)
	{
		EmptyCarsList();

		EmptyTempList();

		raceCars.Add(player);

		int ran;

		// whatGrade 1 means grade A and 2 means grade B; any other value falls to grade C.
		if (whatGrade == 1)
		{
			for (int i = 0; i < gradeACars.Length; i++)
			{
				// Reference comparison removes the player's own car from the pool.
				if (gradeACars[i] != player)
				{
					temporary.Add(gradeACars[i]);
				}
			}
		}
		else if (whatGrade == 2)
		{
			for (int i = 0; i < gradeBCars.Length; i++)
			{
				if (gradeBCars[i] != player)
				{
					temporary.Add(gradeBCars[i]);
				}
			}
		}
		else
		{
			for (int i = 0; i < gradeCCars.Length; i++)
			{
				if (gradeCCars[i] != player)
				{
					temporary.Add(gradeCCars[i]);
				}
			}
		}

		for (int i = 0; i < number; i++)
		{
			// Integer Random.Range excludes its upper bound, so ran is a valid index while
			// temporary has entries. Each pick is then removed, so no opponent appears twice.
			// number must not exceed the pool size.
			ran = Random.Range(0, temporary.Count);

			raceCars.Add(temporary[ran]);

			temporary.Remove(temporary[ran]);
		}

		GameController.instance.cars = new GameObject[raceCars.Count];

		for (int i = 0; i < raceCars.Count; i++)
		{
			GameController.instance.cars[i] = raceCars[i];
		}

		GameController.instance.SetPlayer();
	}

	public void PotentialOneOnOneCar(int whatGrade)
	{
		EmptyTempList();

		int ran;

		if (whatGrade == 1)
		{
			// Chaos is checked first, so when both achievements are complete the widest pool,
			// gradeACarsAll, is used.
			if (SaveLoad.Instance.AchievementsCompleted((int)EAchievements.Chaos))
			{
				for (int i = 0; i < gradeACarsAll.Length; i++)
				{
					if (gradeACarsAll[i] != player)
					{
						temporary.Add(gradeACarsAll[i]);
					}
				}
			}
			else if (SaveLoad.Instance.AchievementsCompleted((int)EAchievements.Predator))
			{
				for (int i = 0; i < gradeACarsPredator.Length; i++)
				{
					if (gradeACarsPredator[i] != player)
					{
						temporary.Add(gradeACarsPredator[i]);
					}
				}
			}
			else
			{
				for (int i = 0; i < gradeACars.Length; i++)
				{
					if (gradeACars[i] != player)
					{
						temporary.Add(gradeACars[i]);
					}
				}
			}
		}
		else if (whatGrade == 2)
		{
			for (int i = 0; i < gradeBCars.Length; i++)
			{
				if (gradeBCars[i] != player)
				{
					temporary.Add(gradeBCars[i]);
				}
			}
		}
		else
		{
			for (int i = 0; i < gradeCCars.Length; i++)
			{
				if (gradeCCars[i] != player)
				{
					temporary.Add(gradeCCars[i]);
				}
			}
		}

		ran = Random.Range(0, temporary.Count);

		playerOpponent = temporary[ran];
	}

	public void AddOneOnOneCars()
	{
		EmptyCarsList();

		raceCars.Add(player);
		raceCars.Add(playerOpponent);

		// Slot 0 holds the player and slot 1 the opponent. PotentialOneOnOneCar must have run
		// first, or playerOpponent is null or left from an earlier pick.
		GameController.instance.cars = new GameObject[2];

		for (int i = 0; i < raceCars.Count; i++)
		{
			GameController.instance.cars[i] = raceCars[i];
		}
	}

	public void AddSponsorCars(int number, int whatGrade)
	{
		EmptyCarsList();

		EmptyTempList();

		raceCars.Add(player);

		int ran;

		if (whatGrade == 1)
		{
			for (int i = 0; i < gradeACars.Length; i++)
			{
				if (gradeACars[i] != player)
				{
					temporary.Add(gradeACars[i]);
				}
			}
		}
		else if (whatGrade == 2)
		{
			for (int i = 0; i < gradeBCars.Length; i++)
			{
				if (gradeBCars[i] != player)
				{
					temporary.Add(gradeBCars[i]);
				}
			}
		}
		else
		{
			for (int i = 0; i < gradeCCars.Length; i++)
			{
				if (gradeCCars[i] != player)
				{
					temporary.Add(gradeCCars[i]);
				}
			}
		}

		for (int i = 1; i <= number; i++)
		{
			ran = Random.Range(0, temporary.Count);

			raceCars.Add(temporary[ran]);

			temporary.Remove(temporary[ran]);
		}

		// This array has three slots, player plus two opponents, so number is limited to 2 here.
		// Unlike AddCars, this method does not call SetPlayer.
		GameController.instance.cars = new GameObject[3];

		for (int i = 0; i < raceCars.Count; i++)
		{
			GameController.instance.cars[i] = raceCars[i];
		}
	}
	
	public void EmptyCarsList()
	{
		raceCars.Clear();
	}
	
	private void EmptyTempList()
	{
		temporary.Clear();
	}
}
