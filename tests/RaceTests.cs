using System;
using System.Collections.Generic;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// A race scene as the example builds it: a square track of four waypoints (the last one is the
/// finish line), three racers on the grid behind it, the player's car first.
/// </summary>
public class RaceTests : GameTest
{
	const BindingFlags AnyField = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	static void Set (object o, string field, object value) { o.GetType ().GetField (field, AnyField).SetValue (o, value); }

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

	// Every car carries what PlayerHandle, CarSpecs, the guns and the launchers look for.
	static GameObject CarPrefab (string name, bool player, float topspeed)
	{
		var car = Host.NewPrefab (name);
		car.layer = 8;
		var weapon = Child ("Weapon", car, Vector3.zero);
		var detect = Child ("EnemyDetect", car, Vector3.zero);
		var plWep = Child ("PlayerWeapons", car, Vector3.zero);
		var hitArea = Child ("HitArea", car, Vector3.zero);
		hitArea.layer = 11;
		var explosion = Child ("Explosion", car, Vector3.zero);
		var hit = Child ("Hit", car, Vector3.zero);
		var gun = Child ("Gun", weapon, new Vector3 (0, 0, 2));
		var flash = Child ("Flash", gun, Vector3.zero);
		var launcher = Child ("Launcher", car, Vector3.zero);
		var launch1 = Child ("Launch1", launcher, new Vector3 (0, 0, 4));
		var launch2 = Child ("Launch2", launcher, new Vector3 (0, 0, 4));

		weapon.AddComponent<CarWeapon> ();
		var enemyDetect = Sphere<Collider> (detect, 25f, true).gameObject.AddComponent<EnemyDetect> ();
		Sphere<Collider> (hitArea, 3f, false);
		var aiGun = gun.AddComponent<AIGunOne> ();
		aiGun.m_EnemyDetect = enemyDetect;
		aiGun.rayStartPoint = aiGun.m_LineShot1 = gun.transform;
		aiGun.m_GunLine1 = gun.AddComponent<LineRenderer> ();
		aiGun.m_Light1 = gun.AddComponent<Light> ();
		aiGun.noOfBarrels = 1;
		Set (aiGun, "muzzleFlash", flash);
		var sm = launcher.AddComponent<TwoBarSMLauncher> ();
		sm.launch1 = launch1.transform;
		sm.launch2 = launch2.transform;
		sm.missileLaunch1 = launcher.AddComponent<AudioSource> ();
		sm.missileLaunch2 = sm.missileLaunch1;
		var enLaunch = Sphere<Collider> (launcher, 30f, true).gameObject.AddComponent<EnMissileLaunch> ();
		Set (enLaunch, "launchObject", launcher);
		enLaunch.noOfBars = 2;

		car.AddComponent<Rigidbody> ();
		Sphere<Collider> (car, 1.5f, false);
		var specs = car.AddComponent<CarSpecs> ();
		specs.topspeed = topspeed;
		specs.maxSteerAngle = specs.highSpeedSteerAngle = 30f;
		specs.highSpeedSteerAngleAtSpeed = 150f;
		Set (specs, "m_EnemyTopspeed", topspeed);
		Set (specs, "m_EnemySteerAngle", 30f);
		Set (specs, "m_EnemyHSSA", 30f);
		Set (specs, "m_EnemyTorque", 2500f);
		Set (specs, "m_EnemyBrakeTorque", 4000f);
		car.AddComponent<CarEngine> ();
		var ai = car.AddComponent<BaseAIController> ();
		ai.currentAIState = AIStates.AIState.steer_to_waypoint;
		ai.loopPath = true;
		ai.waypointDistance = 12f;
		var effects = car.AddComponent<HealthEffects> ();
		effects.explosionParticles = explosion.AddComponent<ParticleSystem> ();
		effects.hitParticles = hit.AddComponent<ParticleSystem> ();
		car.AddComponent<CarData> ();
		foreach (var t in new[] { typeof(CarAmmo), typeof(IsTargetted), typeof(PowerUps), typeof(RaceController) })
			car.AddComponent (t);

		var handle = car.AddComponent<PlayerHandle> ();
		handle.m_BaseAIcontroller = ai;
		handle.m_CarAIControl = car.AddComponent<CarAIControl> ();
		handle.m_CarPlayerControl = car.AddComponent<CarPlayerControl> ();
		handle.m_CarControllerAid = car.AddComponent<CarControllerAid> ();
		handle.m_PLWepCon = car.AddComponent<PlayerWepCon> ();
		handle.m_EnWepCon = car.AddComponent<EnemyWepCon> ();
		handle.m_EnemyDetectTransform = detect;
		handle.plWepObject = plWep;
		handle.m_HealthAidGameObjects = new[] { hitArea };
		handle.SetPlayer (player);
		car.AddComponent<RaceEventsListener> ();
		return car;
	}

	static GameObject MissilePrefab ()
	{
		var missile = Host.NewPrefab ("Missile");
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
		Set (homing, "missileBody", body);
		carDetector.m_CarMissile = homing;
		return missile;
	}

	RaceGameController race;
	WaypointController track;
	List<Transform> cars;

	// The scene objects of a quick race; the first frame runs RaceGameController.Init.
	void BuildRace (int laps)
	{
		var prefabs = new[] { CarPrefab ("Player", true, 100f), CarPrefab ("Rival1", false, 70f), CarPrefab ("Rival2", false, 70f) };

		var gc = new GameObject ("GameController").AddComponent<GameController> ();
		gc.m_GameState = GameStates.GameState.QuickRace;
		gc.cars = prefabs;
		gc.noOfRacers = 3;
		gc.totalLaps = laps;
		gc.qrCarInUse = new int[4];
		gc.qrWepInUse = new int[4];
		new GameObject ("RaceAdvantage").AddComponent<RaceAdvantage> ();
		var quick = new GameObject ("QuickRace").AddComponent<QuickRace> ();
		Set (quick, "easyPos1", 1000f);
		new GameObject ("MusicManager").AddComponent<MusicManager> ();

		foreach (var t in new[] { typeof(EventManager), typeof(GlobalRaceManger), typeof(SpawnController), typeof(RacersInfo), typeof(PlayerAccess), typeof(ButtonFire) })
			new GameObject (t.Name).AddComponent (t);
		var poolGO = new GameObject ("Pool");
		poolGO.SetActive (false);
		var pool = poolGO.AddComponent<Pool> ();
		pool.missileOne = MissilePrefab ();
		pool.missileOneAmount = 2;
		poolGO.SetActive (true);

		var ui = new GameObject ("RaceUI").AddComponent<RaceUI> ();
		foreach (var f in typeof(RaceUI).GetFields (AnyField))
		{
			if (f.FieldType == typeof(GameObject)) f.SetValue (ui, new GameObject (f.Name));
			else if (typeof(Component).IsAssignableFrom (f.FieldType) && f.FieldType != typeof(RaceUI)) f.SetValue (ui, new GameObject (f.Name).AddComponent (f.FieldType));
		}

		var cam = new GameObject ("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Cam> ();

		track = new GameObject ("Track").AddComponent<WaypointController> ();
		foreach (var p in new[] { new Vector3 (0, 0, 100), new Vector3 (100, 0, 100), new Vector3 (100, 0, 0), new Vector3 (0, 0, 0) })
			Child ("Waypoint", track.gameObject, p);

		race = new GameObject ("RaceGameController").AddComponent<RaceGameController> ();
		race.lapText = new GameObject ("Lap").AddComponent<Text> ();
		race.posText = new GameObject ("Pos").AddComponent<Text> ();
		race.anyText = new GameObject ("Any").AddComponent<Text> ();
		race.wrongWay = new GameObject ("WrongWay").AddComponent<Text> ();
		race.startPoints = new Transform[3];
		for (int i = 0; i < 3; i++)
			race.startPoints [i] = new GameObject ("Start" + i) { }.transform;
		race.startPoints [0].position = new Vector3 (0, 0, -10);
		race.startPoints [1].position = new Vector3 (-8, 0, -10);
		race.startPoints [2].position = new Vector3 (8, 0, -10);
		race.waypointConForAI1 = race.waypointConForAI2 = track;

		Host.Step (0.1f);
		cars = SpawnController.Instance.GetAllSpawnedPlayers ();
	}

	// The player's thumbs: full throttle, steering for the next waypoint of the track.
	int playerWaypoint;
	void DriveFor (float seconds)
	{
		for (float t = 0; t < seconds && GameController.instance.gameRunning; t += 0.1f)
		{
			var car = cars [0];
			Vector3 offset = track.GetWaypoint (playerWaypoint).position - car.position;
			offset.y = 0;
			if (offset.magnitude < 10f)
				playerWaypoint = (playerWaypoint + 1) % track.GetTotal ();
			Vector3 local = car.InverseTransformPoint (track.GetWaypoint (playerWaypoint).position);
			Input.SetAxis ("Horizontal", Mathf.Clamp (local.x / local.magnitude * 2f, -1f, 1f));
			Input.SetAxis ("Vertical", 1f);
			Host.Step (0.1f);
		}
	}

	[Fact]
	public void RaceWithAIRacersRunsFromInitToRaceComplete ()
	{
		BuildRace (1);

		// Locked on the grid through the countdown.
		Host.Run (3.8f);
		Assert.Equal ("1", race.anyText.text);
		Assert.Equal (new Vector3 (-8, 0, -10), cars [1].position);
		Assert.Equal ("1/3", race.posText.text);
		Assert.Equal (cars.ToArray (), Array.ConvertAll (RacersInfo.Instance.racers, r => r.transform));

		DriveFor (60f);

		Assert.False (GameController.instance.gameRunning);
		Assert.Equal (1, GlobalRaceManger.Instance.GetLapsDone (1));
		Assert.Equal (1, cars [0].GetComponent<RaceController> ().FinishPos ());
		var rivals = new[] { cars [1].GetComponent<RaceController> (), cars [2].GetComponent<RaceController> () };
		Assert.Equal (new[] { 2, 3 }, new[] { rivals [0].FinishPos (), rivals [1].FinishPos () }.OrderBy ());
		Assert.Equal (3, rivals [1].GetID ());
		// The rivals drove the track too, waypoint by waypoint.
		Assert.All (new[] { cars [1], cars [2] }, c => Assert.True (c.GetComponent<BaseAIController> ().curWaypointNum >= 2));

		// START_RACE armed the guns; BaseWeaponBtnOn switched on the player's fire button.
		Assert.True (cars [1].GetComponentInChildren<CarWeapon> ().CanFire ());
		Input.SetButton ("Fire1", true);
		Host.Step (0.1f);
		Assert.True (ButtonFire.m_Instance.CanFire ());
		Host.Run (0.5f);
		Assert.Equal ("1/1", race.lapText.text);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void QuickRaceResultsShowPlaceThenPrizeThenNext ()
	{
		BuildRace (1);
		Host.Run (3.8f);
		DriveFor (60f);

		Assert.Equal ("Finished 1st", RaceUI.Instance.raceCompleteText.text);
		Assert.True (RaceUI.Instance.raceCompletePanel.activeSelf);
		Host.Run (2.1f);
		Assert.Equal ("1000", RaceUI.Instance.qRPanelText.text);
		Assert.True (RaceUI.Instance.nextButton.activeSelf);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void WrongWayIsShownAndAWreckedCarRespawnsOnTheTrack ()
	{
		BuildRace (3);
		Host.Run (3.8f);
		DriveFor (10f);

		cars [0].Rotate (0, 180, 0);
		Host.Step (0.1f);
		Assert.Equal ("Wrong Way", race.wrongWay.text);
		cars [0].Rotate (0, 180, 0);
		Host.Step (0.1f);
		Assert.Equal (" ", race.wrongWay.text);

		var rival = cars [1];
		var ai = rival.GetComponent<BaseAIController> ();
		Assert.True (ai.curWaypointNum >= 1);
		var health = rival.GetComponent<EnemyHealth> ();
		rival.GetComponent<IShootable> ().TakeHit (1000f, rival.position);
		Host.Run (3.05f);

		// Put back on the waypoint behind it, which the AI then counts as reached at once.
		Vector3 back = track.GetWaypoint (ai.curWaypointNum - 1).position;
		Assert.True ((rival.position - back).magnitude < 1f);
		Assert.Equal (health.startingHealth, health.currentHealth);
		Assert.Equal (1, health.DeathPenalty ());
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void AGunWithAmmoHitsACarInRangeAndWithoutAmmoDoesNotFire ()
	{
		BuildRace (1);
		var shooter = cars [1];
		var target = cars [2];
		target.position = shooter.position + shooter.forward * 15f;
		var ammo = shooter.GetComponent<CarAmmo> ();
		shooter.GetComponentInChildren<CarWeapon> ().SetCanFire (true);
		ammo.AddBullets (20);
		var health = target.GetComponent<EnemyHealth> ();

		Host.Run (1f);
		Assert.True (health.currentHealth < health.startingHealth);
		Assert.True (ammo.NoOfAmmo () < 20);

		ammo.SetBullets (0);
		float left = health.currentHealth;
		Host.Run (1f);
		Assert.Equal (left, health.currentHealth);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void ALaunchedMissileReachesItsTarget ()
	{
		BuildRace (1);
		var shooter = cars [1];
		var target = cars [2];
		target.position = shooter.position + new Vector3 (0, 0, 20);
		// The stand-in has no layer collision matrix, so the detection triggers that a missile flies
		// through are switched off here, as the game's layers keep missiles out of them.
		foreach (var car in cars)
			foreach (var name in new[] { "EnemyDetect", "Launcher" })
				car.Find (name).GetComponent<Collider> ().enabled = false;
		shooter.GetComponent<CarAmmo> ().AddMissiles (2);
		var health = target.GetComponent<EnemyHealth> ();

		Host.Run (2.2f);
		Assert.Equal (0, shooter.GetComponent<CarAmmo> ().NoOfSecAmmo ());
		Assert.True (target.GetComponent<IsTargetted> ().isMissileTargetted);
		Assert.Equal (health.startingHealth - 15f, health.currentHealth);
		Assert.Empty (Host.Errors);
	}
}

static class Ordering
{
	public static int[] OrderBy (this int[] values) { var copy = (int[])values.Clone (); Array.Sort (copy); return copy; }
}
