using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A race track: a square lap of four waypoints (the last one on the finish line) with a second,
/// wider path for the AI, four start points behind the line, the race's managers, the HUD and
/// results (RaceUI), the missile pool, the camera and two power-ups on the first straight.
/// </summary>
public static partial class GameScenes
{
	static WaypointController Path (SceneBuilder b, string name, float size)
	{
		var path = b.Add<WaypointController> (b.Obj (name));
		foreach (var p in new[] { new Vector3 (0, 0, size), new Vector3 (size, 0, size), new Vector3 (size, 0, 0), Vector3.zero })
			b.Obj ("Waypoint", path.gameObject).transform.localPosition = p;
		return path;
	}

	static void RaceScene (SceneBuilder b, int index)
	{
		foreach (var t in new[] { typeof(EventManager), typeof(GlobalRaceManger), typeof(SpawnController), typeof(RacersInfo), typeof(PlayerAccess), typeof(ButtonFire), typeof(RaceUI) })
			b.Add (b.Obj (t.Name), t);
		var pool = b.One<Pool> ();
		pool.missileOne = MissilePrefab ();
		pool.missileOneAmount = 4;
		var cam = b.Obj ("Main Camera");
		cam.tag = "MainCamera";
		b.Add<Cam> (cam);

		var race = b.One<RaceGameController> ();
		race.waypointConForAI1 = Path (b, "Track", 100f);
		race.waypointConForAI2 = Path (b, "TrackWide", 104f);
		race.waypointConForAI2.transform.position = new Vector3 (-2, 0, -2);
		race.startPoints = new Transform[4];
		for (int i = 0; i < race.startPoints.Length; i++) {
			race.startPoints [i] = b.Obj ("Start" + (i + 1)).transform;
			race.startPoints [i].position = new Vector3 (i % 2 == 0 ? -4 : 4, 0, -10 - 8 * (i / 2));
		}
		// The racers stand at the top of the hierarchy: the launchers take a car's root as the racer.
		b.LeaveEmpty (race, "playerParent");

		// Power-ups on the first straight, which PowerUps picks up by tag: bullets, then a neutral one
		// (bullets, missiles, shield, health, bomb or Salvolga).
		foreach (var (tag, z) in new[] { ("Primary", 30f), ("Neutral", 60f) }) {
			var powerUp = b.Obj (tag + "PowerUp");
			powerUp.tag = tag;
			powerUp.layer = PowerUpLayer;
			powerUp.transform.position = new Vector3 (-2, 0, z);
			Sphere<Collider> (powerUp, 4f, true);
		}
	}
}
