/*
 * Records the player's achievement flags and star count, and pays gold prizes when achievements
 * are newly earned. UpdateCompAchievements pays one of six competition prizes when the player's
 * score equals pointsMax. That score is slot 0 of CareerManager's overallChampScores. UpdateState
 * pays two more once SaveLoad holds the Predator or Chaos achievement. Each payment is guarded so
 * it happens once: by SaveLoad's achievement slot for competitions, and by GameController's
 * updated flags for Predator and Chaos.
 */
using UnityEngine;

public class Achievements : MonoBehaviour
{
	/// <summary>
	/// Set by Awake. Instance searches the scene when it is unset or the object was destroyed,
	/// since Unity's bool test treats a destroyed object as false.
	/// </summary>
	private static Achievements achievements;

	private bool warrior;
	private bool conqueror;
	
	/// <summary>
	/// No bounds: DecreaseStars can take it below zero, and SetStars accepts any value.
	/// </summary>
	private int stars = 0;

	/// <summary>
	/// Prizes 1 to 6 go with competitions 1 to 6, and prizes 7 and 8 with Predator and Chaos. Each
	/// is added through PlayerData.AddToGoldBar.
	/// </summary>
	[SerializeField]
	private int ach1Prize;
	[SerializeField]
	private int ach2Prize;
	[SerializeField]
	private int ach3Prize;
	[SerializeField]
	private int ach4Prize;
	[SerializeField]
	private int ach5Prize;
	[SerializeField]
	private int ach6Prize;
	[SerializeField]
	private int ach7Prize;
	[SerializeField]
	private int ach8Prize;

	/// <summary>
	/// An exact match is required: with the default 50, a score of 49 or 51 earns nothing.
	/// </summary>
	[SerializeField]
	private int pointsMax = 50;

	public static Achievements Instance
	{
		get
		{
			if (!achievements)
			{
				achievements = FindObjectOfType(typeof(Achievements)) as Achievements;
			}

			return achievements;
		}
	}

	void Awake()
	{
		achievements = this;
	}

	void Start()
	{
	}

	public bool Warrior()
	{
		return warrior;
	}

	public void SetWarrior(bool value)
	{
		warrior = value;
	}

	public bool Conqueror()
	{
		return conqueror;
	}

	public void SetConqueror(bool value)
	{
		conqueror = value;
	}

	public int Stars()
	{
		return stars;
	}

	public void SetStars(int value)
	{
		stars = value;
	}

	public void IncreaseStars()
	{
		stars++;
	}

	public void DecreaseStars()
	{
		stars--;
	}

	public void SetRank()
	{
	}

	public void UpdateCompAchievements()
	{
		// Only competitions 1 to 6 are handled. Each one checks the player's score (slot 0) and
		// achievement slot competitionNo - 1. Any other number does nothing.
		switch (CareerManager.m_Instance.competitionNo)
		{
			case 1:
				if (CareerManager.m_Instance.overallChampScores[0] == pointsMax && !SaveLoad.Instance.AchievementsCompleted(0))
				{
					SaveLoad.Instance.SetAchievements(0);
					PlayerData.Instance.AddToGoldBar(ach1Prize);
				}
				break;
			case 2:
				if (CareerManager.m_Instance.overallChampScores[0] == pointsMax && !SaveLoad.Instance.AchievementsCompleted(1))
				{
					SaveLoad.Instance.SetAchievements(1);
					PlayerData.Instance.AddToGoldBar(ach2Prize);
				}
				break;
			case 3:
				if (CareerManager.m_Instance.overallChampScores[0] == pointsMax && !SaveLoad.Instance.AchievementsCompleted(2))
				{
					SaveLoad.Instance.SetAchievements(2);
					PlayerData.Instance.AddToGoldBar(ach3Prize);
				}
				break;
			case 4:
				if (CareerManager.m_Instance.overallChampScores[0] == pointsMax && !SaveLoad.Instance.AchievementsCompleted(3))
				{
					SaveLoad.Instance.SetAchievements(3);
					PlayerData.Instance.AddToGoldBar(ach4Prize);
				}
				break;
			case 5:
				if (CareerManager.m_Instance.overallChampScores[0] == pointsMax && !SaveLoad.Instance.AchievementsCompleted(4))
				{
					SaveLoad.Instance.SetAchievements(4);
					PlayerData.Instance.AddToGoldBar(ach5Prize);
				}
				break;
			case 6:
				if (CareerManager.m_Instance.overallChampScores[0] == pointsMax && !SaveLoad.Instance.AchievementsCompleted(5))
				{
					SaveLoad.Instance.SetAchievements(5);
					PlayerData.Instance.AddToGoldBar(ach6Prize);
				}
				break;
		}
	}

	public void UpdateState()
	{
		// The GameController flag, not the warrior field, stops this prize from being paid again
		// on later calls.
		if (SaveLoad.Instance.AchievementsCompleted((int)EAchievements.Predator) && !GameController.instance.WarriorUpdatedF())
		{
			warrior = true;
			GameController.instance.SetWarriorUpdated(true);
			PlayerData.Instance.AddToGoldBar(ach7Prize);
		}

		if (SaveLoad.Instance.AchievementsCompleted((int)EAchievements.Chaos) && !GameController.instance.ConquerorUpdatedF())
		{
			conqueror = true;
			GameController.instance.SetConquerorUpdated(true);
			PlayerData.Instance.AddToGoldBar(ach8Prize);
		}
	}
}
