using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The car and missile prefabs: project assets, not scene objects, so they outlive scene loads. The
/// sixteen cars stand in CarsProp's order; Predator and Chaos are the last two.
/// </summary>
public static partial class GameScenes
{
	// Layers: the cars are Shootable (8); the cars' detection spheres, the missiles and the track's
	// power-ups have their own, which the project's collision matrix keeps apart (see Boot).
	const int DetectLayer = 9, MissileLayer = 10, HitAreaLayer = 11, PowerUpLayer = 13;

	public static readonly string[] CarNames = {
		"Unforgiven", "Rage", "Razor", "Tiger", "Savage", "Fury", "Elite", "MonsterW",
		"ZB", "AP", "PinkyV", "Punisher", "Gladiator", "Beast", "Predator", "Chaos"
	};

	static GameObject[] s_Cars;
	static GameObject s_Missile;

	/// <summary>The sixteen car prefabs: grade C first, then B, then A.</summary>
	public static GameObject[] CarPrefabs ()
	{
		if (s_Cars == null || s_Cars [0] == null) {
			s_Cars = new GameObject[CarNames.Length];
			for (int i = 0; i < s_Cars.Length; i++)
				s_Cars [i] = CarPrefab (i);
		}
		return s_Cars;
	}

	public static CarGrade GradeOf (int carIndex)
	{
		return carIndex < 5 ? CarGrade.C : carIndex < 10 ? CarGrade.B : CarGrade.A;
	}

	/// <summary>
	/// Fills CarsHolder's or CarsContainer's car lists (the two hold the same fields): all cars, the
	/// three grades, grade A with Predator, and grade A with both Predator and Chaos.
	/// </summary>
	public static void SetCarLists (Component holder)
	{
		var cars = CarPrefabs ();
		var gradeA = new List<GameObject> ();
		var gradeB = new List<GameObject> ();
		var gradeC = new List<GameObject> ();
		for (int i = 0; i < 14; i++)
			(GradeOf (i) == CarGrade.A ? gradeA : GradeOf (i) == CarGrade.B ? gradeB : gradeC).Add (cars [i]);
		SceneBuilder.Set (holder, "allCars", cars);
		SceneBuilder.Set (holder, "gradeACars", gradeA.ToArray ());
		SceneBuilder.Set (holder, "gradeBCars", gradeB.ToArray ());
		SceneBuilder.Set (holder, "gradeCCars", gradeC.ToArray ());
		gradeA.Add (cars [14]);
		SceneBuilder.Set (holder, "gradeACarsPredator", gradeA.ToArray ());
		gradeA.Add (cars [15]);
		SceneBuilder.Set (holder, "gradeACarsAll", gradeA.ToArray ());
	}

	static GameObject Child (string name, GameObject parent, Vector3 at)
	{
		var go = new GameObject (name);
		go.transform.SetParent (parent.transform, false);
		go.transform.localPosition = at;
		return go;
	}

	static T Sphere<T> (GameObject go, float radius, bool trigger) where T : Component
	{
		var c = go.AddComponent<SphereCollider> ();
		c.radius = radius;
		c.isTrigger = trigger;
		return go.GetComponent<T> ();
	}

	// Every car carries what PlayerHandle, CarSpecs, CarWeapon, PlayerWepCon, RaceEventsListener, the
	// guns and the launchers look for.
	static GameObject CarPrefab (int index)
	{
		var car = StandIn.Host.NewPrefab (CarNames [index]);
		car.layer = 8;
		int grade = 2 - (int)GradeOf (index);
		var weapon = Child ("Weapon", car, Vector3.zero);
		var detect = Child ("EnemyDetect", car, Vector3.zero);
		var plWep = Child ("PlayerWeapons", car, Vector3.zero);
		var hitArea = Child ("HitArea", car, Vector3.zero);
		hitArea.layer = HitAreaLayer;
		detect.layer = DetectLayer;
		var explosion = Child ("Explosion", car, Vector3.zero);
		var hit = Child ("Hit", car, Vector3.zero);
		// CarWeapon's mounts: the first gun, the second (off until chosen) and the launcher (off until bought).
		var carWeapon = weapon.AddComponent<CarWeapon> ();
		carWeapon.m_PrimWepOne = Child ("PrimWepOne", weapon, Vector3.zero);
		carWeapon.m_PrimWepTwo = Child ("PrimWepTwo", weapon, Vector3.zero);
		var launcher = carWeapon.m_SecWeapon = Child ("Launcher", weapon, Vector3.zero);
		launcher.layer = DetectLayer;
		var launch1 = Child ("Launch1", launcher, new Vector3 (0, 0, 4));
		var launch2 = Child ("Launch2", launcher, new Vector3 (0, 0, 4));

		var enemyDetect = Sphere<Collider> (detect, 25f, true).gameObject.AddComponent<EnemyDetect> ();
		Sphere<Collider> (hitArea, 3f, false);
		// Each mount's gun: the player's fires with PlayerWepCon's p1 or p2 values, by its grade.
		foreach (var mount in new[] { carWeapon.m_PrimWepOne, carWeapon.m_PrimWepTwo }) {
			var gun = Child ("Gun", mount, new Vector3 (0, 0, 2));
			var flash = Child ("Flash", gun, Vector3.zero);
			gun.AddComponent<AudioSource> ();
			gun.AddComponent<WeaponControl> ();
			var aiGun = gun.AddComponent<AIGunOne> ();
			aiGun.m_EnemyDetect = enemyDetect;
			aiGun.rayStartPoint = aiGun.m_LineShot1 = gun.transform;
			aiGun.m_GunLine1 = gun.AddComponent<LineRenderer> ();
			aiGun.m_Light1 = gun.AddComponent<Light> ();
			aiGun.noOfBarrels = 1;
			SceneBuilder.Set (aiGun, "muzzleFlash", flash);
			var playerGun = gun.AddComponent<OneBarPGun> ();
			playerGun.rayStartPoint = playerGun.m_LineShot1 = playerGun.m_LineShot2 = gun.transform;
			playerGun.m_GunLine1 = playerGun.m_GunLine2 = aiGun.m_GunLine1;
			playerGun.m_Light1 = playerGun.m_Light2 = aiGun.m_Light1;
			playerGun.noOfBarrels = 1;
			SceneBuilder.Set (playerGun, "m_Primary", mount == carWeapon.m_PrimWepOne ? "POC" : "PTC");
		}
		carWeapon.m_PrimWepTwo.SetActive (false);
		launcher.SetActive (false);
		var sm = launcher.AddComponent<TwoBarSMLauncher> ();
		sm.launch1 = launch1.transform;
		sm.launch2 = launch2.transform;
		sm.missileLaunch1 = sm.missileLaunch2 = launcher.AddComponent<AudioSource> ();
		var enLaunch = Sphere<Collider> (launcher, 30f, true).gameObject.AddComponent<EnMissileLaunch> ();
		SceneBuilder.Set (enLaunch, "launchObject", launcher);
		enLaunch.noOfBars = 2;

		car.AddComponent<Rigidbody> ();
		Sphere<Collider> (car, 1.5f, false);
		var specs = car.AddComponent<CarSpecs> ();
		SceneBuilder.Set (specs, "m_CarGrade", GradeOf (index));
		specs.id = index + 1;
		specs.topspeed = 80f + 10f * grade;
		specs.maxSteerAngle = specs.highSpeedSteerAngle = 30f;
		specs.highSpeedSteerAngleAtSpeed = 150f;
		SceneBuilder.Set (specs, "m_EnemyTopspeed", specs.topspeed);
		foreach (var f in new[] { "maxTopspeed", "m_EnemyMaxTopspeed" })
			SceneBuilder.Set (specs, f, specs.topspeed + 20f);
		foreach (var f in new[] { "m_MaxLowTurnSteerAngle", "m_EnemySteerAngle", "m_EnemyHSSA", "m_EnemyMaxSteerAngle", "m_EnemyMaxHSSA" })
			SceneBuilder.Set (specs, f, 30f);
		foreach (var f in new[] { "maxEngineTorque", "m_EnemyTorque", "m_EnemyMaxTorque" })
			SceneBuilder.Set (specs, f, 3000f);
		foreach (var f in new[] { "maxBrakeTorque", "m_EnemyBrakeTorque", "m_EnemyMaxBrakeTorque" })
			SceneBuilder.Set (specs, f, 5000f);
		foreach (var f in new[] { "tsIncrease", "stIncrease" })
			SceneBuilder.Set (specs, f, 4f);
		foreach (var f in new[] { "tqIncrease", "brakeIncrease" })
			SceneBuilder.Set (specs, f, 100f);
		foreach (var f in new[] { "tsUpAmount", "tqUpAmount", "bkUpAmount", "stUpAmount" })
			SceneBuilder.Set (specs, f, 1000f);
		car.AddComponent<CarEngine> ();
		var ai = car.AddComponent<BaseAIController> ();
		ai.currentAIState = AIStates.AIState.steer_to_waypoint;
		ai.loopPath = true;
		ai.waypointDistance = 12f;
		var effects = car.AddComponent<HealthEffects> ();
		effects.explosionParticles = explosion.AddComponent<ParticleSystem> ();
		effects.hitParticles = hit.AddComponent<ParticleSystem> ();
		var data = car.AddComponent<CarData> ();
		SceneBuilder.Set (data, "carID", index + 1);
		// Grade C cars cost coins; B and A cost gold bars, the dearest last. The first car is free, so
		// a new player, who starts with nothing, has a car to race.
		SceneBuilder.Set (data, "currency", grade == 0 ? "Coins" : "Bars");
		SceneBuilder.Set (data, "goldCoinCost", index == 0 ? 0f : 5000f + 1000f * index);
		SceneBuilder.Set (data, "goldBarCost", 10 * index);
		foreach (var t in new[] { typeof(CarAmmo), typeof(IsTargetted), typeof(PowerUps), typeof(RaceController) })
			car.AddComponent (t);

		var wepCon = car.AddComponent<PlayerWepCon> ();
		wepCon.m_PrimTwoWepPrice = 3000f;
		wepCon.m_SecWeaponPrice = 5000f;
		wepCon.p1Damage = wepCon.p2Damage = 10f;
		wepCon.p1maxValue = wepCon.p2maxValue = 20f;
		wepCon.p1Range = wepCon.p2Range = 40f;
		wepCon.p1RangeMax = wepCon.p2RangeMax = 60f;
		wepCon.p1FireRate = wepCon.p2FireRate = 0.2f;
		wepCon.p1Increase = wepCon.p2Increase = 2f;
		wepCon.p1RangeIncrease = wepCon.p2RangeIncrease = 4f;
		wepCon.p1UpAmount = wepCon.p2UpAmount = wepCon.p1RUpAmount = wepCon.p2RUpAmount = 1000f;
		var handle = car.AddComponent<PlayerHandle> ();
		handle.m_BaseAIcontroller = ai;
		handle.m_CarAIControl = car.AddComponent<CarAIControl> ();
		handle.m_CarPlayerControl = car.AddComponent<CarPlayerControl> ();
		handle.m_CarControllerAid = car.AddComponent<CarControllerAid> ();
		handle.m_PLWepCon = wepCon;
		handle.m_EnWepCon = car.AddComponent<EnemyWepCon> ();
		handle.m_EnemyDetectTransform = detect;
		handle.plWepObject = plWep;
		handle.m_HealthAidGameObjects = new[] { hitArea };
		foreach (var control in car.GetComponentsInChildren<WeaponControl> (true))
			control.m_PlayerHandle = handle;
		car.AddComponent<RaceEventsListener> ();
		foreach (var c in car.GetComponentsInChildren<MonoBehaviour> (true))
			SceneBuilder.Wire (c, null);
		return car;
	}

	public static GameObject MissilePrefab ()
	{
		if (s_Missile != null)
			return s_Missile;
		var missile = StandIn.Host.NewPrefab ("Missile");
		var body = Child ("Body", missile, Vector3.zero);
		var trail = Child ("Trail", missile, Vector3.zero);
		var detector = Child ("Detector", missile, Vector3.zero);
		trail.AddComponent<ParticleSystem> ();
		var carDetector = Sphere<Collider> (detector, 0.1f, true).gameObject.AddComponent<CarMissileDetector> ();
		missile.AddComponent<Rigidbody> ();
		Sphere<Collider> (missile, 0.3f, true);
		var homing = missile.AddComponent<CarMissile> ();
		homing.m_CarMissileDetector = carDetector;
		homing.targetDetector = carDetector.myCollider = detector.GetComponent<Collider> ();
		homing.missleSpeed = 1f;
		SceneBuilder.Set (homing, "missileBody", body);
		foreach (var t in missile.GetComponentsInChildren<Transform> (true))
			t.gameObject.layer = MissileLayer;
		carDetector.m_CarMissile = homing;
		return s_Missile = missile;
	}
}
