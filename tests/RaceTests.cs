using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// A race scene as the example builds it: a square track of four waypoints (the last one is the
/// finish line), three racers on the grid behind it, the player's car first.
/// </summary>
public class RaceTests : GameTest
{

	RaceGameController race;
	WaypointController track;
	List<Transform> cars;

	// A quick race on the example's first track: the player's grade A car against two grade C cars;
	// the first frame runs RaceGameController.Init.
	void BuildRace (int laps)
	{
		GameScenes.Boot ();
		Host.Run (0.2f);
		var gc = GameController.instance;
		var prefabs = GameScenes.CarPrefabs ();
		gc.m_GameState = GameStates.GameState.QuickRace;
		gc.cars = new[] { prefabs [10], prefabs [0], prefabs [1] };
		gc.SetPlayer ();
		gc.noOfRacers = 3;
		gc.totalLaps = laps;
		gc.qrCarInUse = new int[4];
		gc.qrWepInUse = new int[4];
		SceneManager.LoadScene (GameScenes.RaceTracks [0]);
		Host.Step (0.1f);
		race = RaceGameController.Instance;
		track = race.waypointConForAI1;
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
	public void WrongWayIsShownAndAWreckedCarRespawnsOnTheTrack ()
	{
		BuildRace (3);
		Host.Run (3.8f);
		DriveFor (15f);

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
		Vector3 back = ai.myWayControl.GetWaypoint (ai.curWaypointNum - 1).position;
		Assert.True ((rival.position - back).magnitude < 1f);
		Assert.Equal (health.startingHealth, health.currentHealth);
		Assert.Equal (1, health.DeathPenalty ());
		Assert.Empty (Host.Errors);
	}

	// A computer car moving along its path by translation and facing its waypoints, with the waypoint
	// 30 degrees to its left (the turn is at most 20): it turns left, and moves toward the waypoint.
	[Fact]
	public void AnAICarInTheTranslateStateTurnsAndMovesTowardItsWaypoint ()
	{
		BuildRace (1);
		var car = cars [1];
		var ai = car.GetComponent<BaseAIController> ();
		ai.currentAIState = AIStates.AIState.translate_along_waypoint_path;
		ai.faceWaypoints = true;
		ai.SetAIControl (true);
		Vector3 start = car.position, toWaypoint = ai.currentWaypointTransform.position - start;
		car.rotation = Quaternion.LookRotation (toWaypoint) * Quaternion.Euler (0, 30, 0);
		Host.Step (0.1f);
		Assert.True (Vector3.Angle (car.forward, toWaypoint) < 10f);
		Assert.True (Vector3.Angle (car.position - start, toWaypoint) < 5f);
		Assert.Empty (Host.Errors);
	}

	// The player's car takes a shield from the neutral power-up and keeps it for later, then drives
	// through the bullet power-up: the bullets come all the same.
	[Fact]
	public void BulletsArePickedUpWhileAShieldIsHeld ()
	{
		BuildRace (1);
		var car = cars [0];
		var ammo = car.GetComponent<CarAmmo> ();
		UnityEngine.Random.InitState (5);  // the neutral power-up gives a shield
		car.position = new Vector3 (-2, 0, 60);
		Host.Run (2f);
		Assert.True (RaceUI.Instance.useButton.gameObject.activeSelf);
		int bullets = ammo.NoOfAmmo ();
		car.position = new Vector3 (-2, 0, 30);
		Host.Step (0.1f);
		Assert.Equal (bullets + 200, ammo.NoOfAmmo ());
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

	// A turret of each bar count aimed at a rival's hit area on the Shootable layer, which has no
	// PowerUps of its own: the hit lands, and when the rival drives off just after a shot, the flash
	// and the tracers go out.
	[Theory]
	[InlineData (typeof (OneBarAIGun))]
	[InlineData (typeof (TwoBarAIGun))]
	[InlineData (typeof (ThreeBarAIGun))]
	[InlineData (typeof (FourBarAIGun))]
	public void AnAITurretHitsAHitAreaAndPutsOutItsFlashWhenTheTargetLeaves (Type gunType)
	{
		BuildRace (1);
		var target = cars [2];
		target.position = new Vector3 (300, 0, 300);
		target.GetComponentInChildren<EnemyHealthAid> ().gameObject.layer = 8;
		var b = new SceneBuilder ();
		var turret = b.Obj ("Turret");
		b.Add<CarAmmo> (turret).AddBullets (20);
		turret.AddComponent<SphereCollider> ().radius = 25f;
		turret.GetComponent<SphereCollider> ().isTrigger = true;
		var gun = b.Add (b.Obj ("Gun", turret), gunType);
		gun.gameObject.AddComponent<AudioSource> ();
		foreach (var (field, value) in new[] { ("m_EnemyDetect", (object)b.Add<EnemyDetect> (turret)), ("noOfBarrels", 1f), ("FireRateC", 0.5f), ("RangeC", 40f) })
			SceneBuilder.Set (gun, field, value);
		b.Activate ();
		turret.transform.position = new Vector3 (300, 0, 280);
		var health = target.GetComponent<EnemyHealth> ();
		for (int i = 0; i < 50 && health.currentHealth == health.startingHealth; i++)
			Host.Step (0.02f);
		Assert.True (health.currentHealth < health.startingHealth);

		target.position = new Vector3 (300, 0, 400);
		Host.Run (1f, 0.02f);
		Assert.False (((Light)gunType.GetField ("m_Light1").GetValue (gun)).enabled);
		Assert.Empty (Host.Errors);
	}

	// A launcher's search meets the farther racer first (the player's car heads the racers' list):
	// only the nearer one, which it aims at, is locked.
	[Theory]
	[InlineData (typeof (TwoBarSMLauncher))]
	[InlineData (typeof (ThreeBarSMLauncher))]
	public void ALauncherLocksOnlyTheRacerItAimsAt (Type launcherType)
	{
		BuildRace (1);
		var shooter = cars [1];
		cars [0].position = shooter.position + new Vector3 (0, 0, 40);
		cars [2].position = shooter.position + new Vector3 (0, 0, 20);
		var launcher = shooter.gameObject.AddComponent (launcherType);
		SceneBuilder.Wire (launcher, null);
		Host.Step (0.1f);
		MovementEffects.Timing.RunCoroutine (((IMissileLaunch)launcher).LaunchMissile (1));
		Assert.True (cars [2].GetComponent<IsTargetted> ().isMissileTargetted);
		Assert.False (cars [0].GetComponent<IsTargetted> ().isMissileTargetted);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void ALaunchedMissileReachesItsTarget ()
	{
		BuildRace (1);
		var shooter = cars [1];
		var target = cars [2];
		target.position = shooter.position + new Vector3 (0, 0, 20);
		shooter.GetComponentInChildren<CarWeapon> ().EnableSecondaryWep ();  // the launcher, bought
		shooter.GetComponent<CarAmmo> ().AddMissiles (2);
		var health = target.GetComponent<EnemyHealth> ();
		var box = new GameObject ("DetectorBox") { layer = 12 };  // on the missiles' way, the detector layer
		box.transform.position = shooter.position + new Vector3 (0, 0, 10);
		box.AddComponent<SphereCollider> ().isTrigger = true;

		Host.Run (2.2f);
		Assert.Equal (0, shooter.GetComponent<CarAmmo> ().NoOfSecAmmo ());
		Assert.True (target.GetComponent<IsTargetted> ().isMissileTargetted);
		Assert.Equal (health.startingHealth - 15f, health.currentHealth);

		// On the second straight, heading +x, no racer is ahead in z: the missiles fly on untargeted,
		// ahead of their car, into the rival there.
		shooter.position = new Vector3 (30, 0, 100);
		shooter.rotation = Quaternion.LookRotation (Vector3.right);
		target.position = shooter.position + shooter.forward * 20f;
		shooter.GetComponent<CarAmmo> ().AddMissiles (2);
		Host.Run (1.7f);  // still in the countdown, when the guns are off
		Assert.Equal (health.startingHealth - 45f, health.currentHealth);
		Assert.Empty (Host.Errors);
	}
}
