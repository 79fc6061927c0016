/*
 * Holds a car's steering, brake, torque and top-speed numbers and adjusts them once at Start. A
 * player's car adds its saved upgrade levels to them. An enemy car has them replaced by a base or
 * max inspector set, depending on game mode and event. The getters LowTurnSteerAngle, BrakeTorque,
 * EngineTorque and Topspeed each add the per-level increase times the level read from CarsProp at
 * call time, on top of the current field values. The Upgrade methods pass the raise to CarsProp
 * with a fixed stat code, and the Amount methods price the next level of each stat.
 */
using UnityEngine;

public class CarSpecs : MonoBehaviour 
{
	private PlayerHandle					m_PlayerHandle;

	[SerializeField]private					CarGrade						m_CarGrade;
	
	public AnimationCurve[]					engineTorqueCurve;
	public float[]							gearSpeed;
	public float							maxSteerAngle;
	public float							highSpeedSteerAngle;
	public float							highSpeedSteerAngleAtSpeed;
	public float							engineTorque				= 2500f;
	public float 							maxEngineRPM 				= 8000f;
	public float 							minEngineRPM 				= 1000f;
	public float 							antiRoll 					= 10000f;
	public float							brakeTorque					= 4000f;
	/// <summary>
	/// One-based car number: every CarsProp lookup in this class uses id-1, so id 1 reads slot 0.
	/// </summary>
	public int								id;


	public CarGrade							CGrade
	{ get { return m_CarGrade; } }

	[SerializeField]private 	float				m_MaxLowTurnSteerAngle;
	[SerializeField]private	float				maxBrakeTorque;
	[SerializeField]private	float				maxEngineTorque;
	[SerializeField]private 	float				maxTopspeed;
	/// <summary>
	/// Per-level increases for top speed, torque, brake and steering, multiplied by an upgrade
	/// level wherever they are applied.
	/// </summary>
	[SerializeField]private 	float				tsIncrease;
	[SerializeField]private 	float				tqIncrease;
	[SerializeField]private 	float				brakeIncrease;
	[SerializeField]private 	float				stIncrease;

	/// <summary>
	/// Base enemy set, copied over the working fields when SetEnemySpecValues picks the easier
	/// case.
	/// </summary>
	[SerializeField]private 	float				m_EnemySteerAngle;
	[SerializeField]private 	float				m_EnemyBrakeTorque;
	[SerializeField]private 	float				m_EnemyTorque;
	[SerializeField]private 	float				m_EnemyTopspeed;
	[SerializeField]private 	float				m_EnemyHSSA;
	
	/// <summary>
	/// Max enemy set, used for the harder cases.
	/// </summary>
	[SerializeField]private	float				m_EnemyMaxSteerAngle;
	[SerializeField]private	float				m_EnemyMaxBrakeTorque;
	[SerializeField]private	float				m_EnemyMaxTorque;
	[SerializeField]private 	float				m_EnemyMaxTopspeed;
	[SerializeField]private 	float				m_EnemyMaxHSSA;

	/// <summary>
	/// Prices of the first upgrade level, returned unchanged by the Amount methods at level 0.
	/// </summary>
	[SerializeField]private 	float				tsUpAmount;
	[SerializeField]private 	float				tqUpAmount;
	[SerializeField]private 	float				bkUpAmount;
	[SerializeField]private 	float				stUpAmount;


	public 	float 		topspeed 			= 220f;

	public 	float		MaxLowTurnSteerAngle
	{ get { return m_MaxLowTurnSteerAngle; } }
	public 	float 		MaxBrakeTorque
	{ get { return maxBrakeTorque; } }
	public 	float 		MaxFullTorqueOverAllWheels
	{ get { return maxEngineTorque; } }
	public 	float 		MaxTopspeed
	{ get { return maxTopspeed; } }

	private void Start()
	{
		// Needs a PlayerHandle on the same object; the upgrades must be applied before the bonus
		// so that the 20% also scales them, e.g. torque 2500 plus 2 levels of 100 is 2700, then
		// 3240.
		m_PlayerHandle = GetComponent<PlayerHandle>();

		if (m_PlayerHandle.Player())
		{
			CalculatePlayerValues();
			if (RaceAdvantage.instance.AdvantageNumber() == 4)
				ExtraTorque(0.2f);
		}
		else
			SetEnemySpecValues();
	}

	private void ExtraTorque(float amount)
	{
		// amount is a fraction of the current value, so 0.2 turns 2500 into 3000; a second call
		// would compound on the new value.
		engineTorque += (engineTorque * amount);
	}

	public 	void UpgradeTopSpeed(int index)
	{
		// The second argument is a fixed stat code: 0 top speed, 1 acceleration, 2 brake, 3
		// handling, matching the CarsProp getters TS, AC, BK and HD.
		CarsProp.instance.UpgradeTS(index, 0);
	}

	public void UpgradeAcceleration(int index)
	{
		CarsProp.instance.UpgradeAC(index, 1);
	}

	public	void UpgradeBrake(int index)
	{		
		CarsProp.instance.UpgradeBK(index, 2);
	}

	public void UpgradeHandling(int index)
	{		
		CarsProp.instance.UpgradeHD(index, 3);
	}

	public 	float MaximumSteerAngle()
	{
		return maxSteerAngle;
	}

	public 	float LowTurnSteerAngle()
	{
		// Starts from highSpeedSteerAngle, not maxSteerAngle, and adds one stIncrease per handling
		// level, e.g. 20 plus 1.5 times level 2 gives 23.
		float 	totalSAngle			= 	highSpeedSteerAngle;
		// The local shares the field's name, so this. is needed to read the field.
		float 	stIncrease 			= 	this.stIncrease * CarsProp.instance.HD(id-1);
		totalSAngle						=	totalSAngle + stIncrease;

		return totalSAngle;
	}

	public	float BrakeTorque()
	{
		float	totalBrkTorque;
		totalBrkTorque 				=	brakeTorque;
		// Same pattern with the brake level, e.g. 4000 plus 500 times level 3 gives 5500.
		float 	brkIncrease 		= 	brakeIncrease * CarsProp.instance.BK(id-1);
		totalBrkTorque				=	totalBrkTorque + brkIncrease;

		return totalBrkTorque;
	}

	public float EngineTorque()
	{
		float 	totalEngTorque		=	engineTorque;
		// Acceleration level scales torque; the ExtraTorque bonus, if applied, is already inside
		// engineTorque.
		float 	tqIncrease 			= 	this.tqIncrease * CarsProp.instance.AC(id-1);
		totalEngTorque				=	totalEngTorque + tqIncrease;

		return totalEngTorque;
	}

	public float Topspeed()
	{
		float 	totalTopSpeed		=	topspeed;
		// Top-speed level from CarsProp, e.g. 220 plus 5 times level 4 gives 240.
		float 	tsIncrease 			= 	this.tsIncrease * CarsProp.instance.TS(id-1);
		totalTopSpeed				=	totalTopSpeed + tsIncrease;

		return totalTopSpeed;
	}

	public void SetTourque(float amount)
	{
		// Overwrites engineTorque outright, so any upgrade or bonus added at Start is replaced.
		engineTorque = amount;
	}

	/// <summary>
	/// In Career, the base enemy set is used only when m_OOO is false and the event is competition
	/// 1 for grade C, 3 for B or 5 for A. Every other Career case gets the max set. In QuickRace,
	/// Easy gets the base set and Pro the max. Any other grade, race state or game state
	/// keeps the inspector values.
	/// </summary>
	private void SetEnemySpecValues()
	{
		switch(GameController.instance.m_GameState)
		{
		case GameStates.GameState.Career:
			// The three grade blocks follow one pattern; only the competition number that selects
			// the base set differs (1, 3, 5).
			if (CGrade == CarGrade.C)
			{
				if (CareerManager.m_Instance.m_OOO)
				{
					maxSteerAngle		= m_EnemyMaxSteerAngle;
					highSpeedSteerAngle = m_EnemyMaxHSSA;
					brakeTorque 		= m_EnemyMaxBrakeTorque;
					engineTorque 		= m_EnemyMaxTorque;
					topspeed 			= m_EnemyMaxTopspeed;
				}
				else
				{
					if (CareerManager.m_Instance.competitionNo == 1)
					{
						maxSteerAngle		= m_EnemySteerAngle;
						highSpeedSteerAngle = m_EnemyHSSA;
						brakeTorque 		= m_EnemyBrakeTorque;
						engineTorque 		= m_EnemyTorque;
						topspeed 			= m_EnemyTopspeed;
					}
					else
					{
						maxSteerAngle		= m_EnemyMaxSteerAngle;
						highSpeedSteerAngle = m_EnemyMaxHSSA;
						brakeTorque 		= m_EnemyMaxBrakeTorque;
						engineTorque 		= m_EnemyMaxTorque;
						topspeed 			= m_EnemyMaxTopspeed;
					}
				}
			}
			else if (CGrade == CarGrade.B)
			{
				if (CareerManager.m_Instance.m_OOO)
				{
					maxSteerAngle		= m_EnemyMaxSteerAngle;
					highSpeedSteerAngle = m_EnemyMaxHSSA;
					brakeTorque 		= m_EnemyMaxBrakeTorque;
					engineTorque 		= m_EnemyMaxTorque;
					topspeed 			= m_EnemyMaxTopspeed;
				}
				else
				{
					if (CareerManager.m_Instance.competitionNo == 3)
					{
						maxSteerAngle		= m_EnemySteerAngle;
						highSpeedSteerAngle = m_EnemyHSSA;
						brakeTorque 		= m_EnemyBrakeTorque;
						engineTorque 		= m_EnemyTorque;
						topspeed 			= m_EnemyTopspeed;
					}
					else
					{
						maxSteerAngle		= m_EnemyMaxSteerAngle;
						highSpeedSteerAngle = m_EnemyMaxHSSA;
						brakeTorque 		= m_EnemyMaxBrakeTorque;
						engineTorque 		= m_EnemyMaxTorque;
						topspeed 			= m_EnemyMaxTopspeed;
					}
				}
			}
			else if (CGrade == CarGrade.A)
			{
				if (CareerManager.m_Instance.m_OOO)
				{
					maxSteerAngle		= m_EnemyMaxSteerAngle;
					highSpeedSteerAngle = m_EnemyMaxHSSA;
					brakeTorque 		= m_EnemyMaxBrakeTorque;
					engineTorque 		= m_EnemyMaxTorque;
					topspeed 			= m_EnemyMaxTopspeed;
				}
				else
				{
					if (CareerManager.m_Instance.competitionNo == 5)
					{
						maxSteerAngle		= m_EnemySteerAngle;
						highSpeedSteerAngle = m_EnemyHSSA;
						brakeTorque 		= m_EnemyBrakeTorque;
						engineTorque 		= m_EnemyTorque;
						topspeed 			= m_EnemyTopspeed;
					}
					else
					{
						maxSteerAngle		= m_EnemyMaxSteerAngle;
						highSpeedSteerAngle = m_EnemyMaxHSSA;
						brakeTorque 		= m_EnemyMaxBrakeTorque;
						engineTorque 		= m_EnemyMaxTorque;
						topspeed 			= m_EnemyMaxTopspeed;
					}
				}
			}
			break;
		case GameStates.GameState.QuickRace:
			if (QuickRace.m_Instance.m_RaceState == QuickRaceStates.RaceState.Easy)
			{
				maxSteerAngle		= m_EnemySteerAngle;
				highSpeedSteerAngle = m_EnemyHSSA;
				brakeTorque 		= m_EnemyBrakeTorque;
				engineTorque 		= m_EnemyTorque;
				topspeed 			= m_EnemyTopspeed;
			}
			else if (QuickRace.m_Instance.m_RaceState == QuickRaceStates.RaceState.Pro)
			{
				maxSteerAngle		= m_EnemyMaxSteerAngle;
				highSpeedSteerAngle = m_EnemyMaxHSSA;
				brakeTorque 		= m_EnemyMaxBrakeTorque;
				engineTorque 		= m_EnemyMaxTorque;
				topspeed 			= m_EnemyMaxTopspeed;
			}
			break;
		}
	}

	private void CalculatePlayerValues()
	{
		// QuickRace reads qrCarInUse and every other game state reads champCarInUse; slots 0 to 3
		// hold the top speed, acceleration, brake and handling levels.
		if (GameController.instance.m_GameState == GameStates.GameState.QuickRace)
		{
			int 	amount;
			amount 					= 	GameController.instance.qrCarInUse[0];
			// Each level is added once to the working field, e.g. topspeed 220 with tsIncrease 5
			// and level 3 becomes 235.
			topspeed 				= 	topspeed + (tsIncrease * amount);
			
			amount 					= 	GameController.instance.qrCarInUse[1];
			engineTorque 			=	engineTorque + (amount * tqIncrease);
			
			amount 					= 	GameController.instance.qrCarInUse[2];
			brakeTorque 			=	brakeTorque + (amount * brakeIncrease);
				
			amount 					= 	GameController.instance.qrCarInUse[3];
			// Handling raises highSpeedSteerAngle only; maxSteerAngle keeps its value.
			highSpeedSteerAngle 	= 	highSpeedSteerAngle + (amount * stIncrease);
		}
		else
		{
			int 	amount;
			amount 					= 	GameController.instance.champCarInUse[0];
			topspeed 				= 	topspeed + (tsIncrease * amount);
			
			amount 					= 	GameController.instance.champCarInUse[1];
			engineTorque 			=	engineTorque + (amount * tqIncrease);
		
			amount 					= 	GameController.instance.champCarInUse[2];
			brakeTorque 			=	brakeTorque + (amount * brakeIncrease);
			
			amount 					= 	GameController.instance.champCarInUse[3];
			highSpeedSteerAngle 	= 	highSpeedSteerAngle + (amount * stIncrease);
		}
	}

	/// <summary>
	/// Upgrade price for top speed. Level 0 returns tsUpAmount unchanged, with no discount even
	/// when withScoutCut is true. Otherwise the price is tsUpAmount times 1.25 to the power of the
	/// level, rounded. When withScoutCut is true it is first multiplied by one minus
	/// ScoutPercentageCut. For example, 1000 at level 3 gives 1953, or 977 with a cut of 0.5.
	/// </summary>
	public float TSAmount(bool withScoutCut)
	{
		int 	idTS 				= CarsProp.instance.TS(id-1);
		
		float	scoutCutFactor		= 1 - GameController.instance.ScoutPercentageCut();
		float 	power    			= Mathf.Pow(1.25f, idTS);

		if (idTS == 0)
			return tsUpAmount;
		else
		{
			if (withScoutCut)
			{
				return Mathf.Round(tsUpAmount * power * scoutCutFactor);
			}
			else
			{
				return Mathf.Round(tsUpAmount * power);
			}
		}
	}

	public float TQAmount(bool withScoutCut)
	{
		// Acceleration price: priced the same way as TSAmount, with the AC level and tqUpAmount,
		// e.g. 800 at level 2 gives 1250, or 1000 with a cut of 0.2.
		int 	idTQ 				= CarsProp.instance.AC(id-1);
		
		float	scoutCutFactor		= 1 - GameController.instance.ScoutPercentageCut();
		float 	power    			= Mathf.Pow(1.25f, idTQ);

		if (idTQ == 0)
			return tqUpAmount;
		else
		{
			if (withScoutCut)
			{
				return Mathf.Round(tqUpAmount * power * scoutCutFactor);
			}
			else
			{
				return Mathf.Round(tqUpAmount * power);
			}
		}
	}

	public float BKAmount(bool withScoutCut)
	{
		// Brake price: the same formula with the BK level and bkUpAmount.
		int 	idBK 				= CarsProp.instance.BK(id-1);
		
		float	scoutCutFactor		= 1 - GameController.instance.ScoutPercentageCut();
		float 	power    			= Mathf.Pow(1.25f, idBK);

		if (idBK == 0)
			return bkUpAmount;
		else
		{
			if (withScoutCut)
			{
				return Mathf.Round(bkUpAmount * power * scoutCutFactor);
			}
			else
			{
				return Mathf.Round(bkUpAmount * power);
			}
		}
	}

	public float STAmount(bool withScoutCut)
	{
		// Handling price: the same formula with the HD level and stUpAmount.
		int 	idST 				= CarsProp.instance.HD(id-1);
		
		float	scoutCutFactor		= 1 - GameController.instance.ScoutPercentageCut();
		float 	power    			= Mathf.Pow(1.25f, idST);

		if (idST == 0)
			return stUpAmount;
		else
		{
			if (withScoutCut)
			{
				return Mathf.Round(stUpAmount * power * scoutCutFactor);
			}
			else
			{
				return Mathf.Round(stUpAmount * power);
			}
		}
	}
}
