/*
 * Holds the car pools and builds race lineups, taking the player's car by ID from GameController
 * rather than from the selection screen. FindCarByID matches CarData IDs in allCars.
 * PotentialOneOnOneCar picks an opponent and records its ID in GameController. AddOneOnOneCars can
 * then rebuild the pair from that ID when playerOpponent is null. Sponsor races take the player
 * from GameController.Player and draw opponents without repeats.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class CarsHolder : MonoBehaviour
{
	/// <summary>
	/// Set only through Instance's scene search, since no Awake assigns it.
	/// </summary>
	private static CarsHolder carsHolder;

	public GameObject[] allCars;
	public GameObject[] gradeACars;
	public GameObject[] gradeBCars;
	public GameObject[] gradeCCars;
	public GameObject[] gradeACarsPredator;
	public GameObject[] gradeACarsAll;

	public List<GameObject> temporary;
	public List<GameObject> raceCars;

	public GameObject predator;
	public GameObject chaos;
	public GameObject playerOpponent;

	public static CarsHolder Instance
	{
		get
		{
			if (!carsHolder)
			{
				carsHolder = FindObjectOfType(typeof(CarsHolder)) as CarsHolder;
			}
			return carsHolder;
		}
	}

	public void PotentialOneOnOneCar(int whatGrade)
	{
		GameObject player = FindCarByID(GameController.instance.PlayerID);

		EmptyTempList();

		int ran;

		if (whatGrade == 1)
		{
			// For grade 1, Chaos is checked before Predator, so the widest pool wins when both are
			// complete.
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

		ran = UnityEngine.Random.Range(0, temporary.Count);

		playerOpponent = temporary[ran];

		// The ID is what GameController keeps, letting AddOneOnOneCars find the same car again
		// without this reference.
		CarData carData = playerOpponent.GetComponent<CarData>();

		GameController.instance.SetPlayerOpponentID(carData.CarID());
	}

	public void AddOneOnOneCars()
	{
		GameObject player = FindCarByID(GameController.instance.PlayerID);

		EmptyCarsList();

		raceCars.Add(player);

		// If the reference is null, the opponent is looked up from the stored ID.
		if (playerOpponent != null)
		{
			raceCars.Add(playerOpponent);
		}
		else 
		{
			playerOpponent = FindCarByID(GameController.instance.PlayerOpponentIDF());

			raceCars.Add(playerOpponent);
		}

		GameController.instance.cars = new GameObject[2];

		for (int i = 0; i < raceCars.Count; i++)
		{
			GameController.instance.cars[i] = raceCars[i];
		}
	}

	public void AddSponsorCars(int number, int whatGrade)
	{
		GameObject player = GameController.instance.Player();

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

		// Runs number times, removing each pick from temporary. With number 2 and a pool of 5, two
		// distinct opponents are drawn and three remain.
		for (int i = 1; i <= number; i++)
		{
			ran = UnityEngine.Random.Range(0, temporary.Count);

			raceCars.Add(temporary[ran]);

			temporary.Remove(temporary[ran]);
		}

		// Sized to the lineup, so any number of opponents fits.
		GameController.instance.cars = new GameObject[raceCars.Count];

		for (int i = 0; i < raceCars.Count; i++)
		{
			GameController.instance.cars[i] = raceCars[i];
		}
	}

	public GameObject FindCarByID(int id)
	{
		// Linear search that needs a CarData on every car. The first match wins, so a duplicate ID
		// resolves to the earliest car; null is returned when no car matches.
		for (int i = 0; i < allCars.Length; i++)
		{
			CarData carData = allCars[i].GetComponent<CarData>();

			if (carData.CarID() == id)
			{
				return allCars[i];
			}
		}

		return null;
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
