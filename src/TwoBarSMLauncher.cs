/*
 * Fires two missiles taken from a shared pool at racers ahead of this vehicle, as coroutines that
 * pause with MovementEffects Timing waits. Start caches the root object, which FindTarget reads,
 * so it has to run before any launch. Both LaunchMissile overloads run the same sequence: they
 * target, fire from launch1, wait one second, re-target and fire from launch2. FindTarget stores
 * its pick in the shared target field and marks that racer through IsTargetted, so the second shot
 * tends to go after a different racer.
 */
using System.Collections.Generic;
using MovementEffects;
using UnityEngine;

public class TwoBarSMLauncher : MonoBehaviour, IMissileLaunch {
	public Transform launch1; // missile launch box1
	public Transform launch2; // missile launch box2
	public AudioSource missileLaunch1; // missile launch audio1
	public AudioSource missileLaunch2; // missile launch audio2

	private GameObject parentObject; // object holding this script
	private Transform target; // game object with the least distance
	private Transform nearestRacer; // transform for storing target (temporary variable)
	private float nearestDistance; // Check for shortest distance to target
	// Use this for initialization
	private void Start () {
        // FindTarget uses this root to leave out the launching vehicle and to measure distance and
        // z offset.
        parentObject = this.transform.root.gameObject;
    }

	public void Launch()
	{
	}

    // missile 1
	public IEnumerator<float> LaunchMissile(int no) {
		FindTarget();
        
		yield return Timing.WaitForSeconds(0.1f);

        // When the pool returns null, this shot is skipped but the coroutine still goes on to the
        // second one.
        GameObject missileOne = Pool.instance.GetMissileOneObject();
        if(missileOne != null)
		{
			missileOne.transform.position = launch1.transform.position;
        	missileOne.transform.rotation = launch1.rotation;
        	missileOne.GetComponent<CarMissile> ().target = target;
        	// Stop before Play restarts the launch sound from the beginning on every shot.
        	missileLaunch1.Stop ();
        	missileLaunch1.Play ();
			// Position, rotation and target are all set before activation, so the missile starts
			// out aimed.
			missileOne.SetActive(true);
		}

        yield return Timing.WaitForSeconds (1.0f);
        // Re-targeting here passes over the racer flagged by the first call.
        FindTarget();
        yield return Timing.WaitForSeconds(0.1f);

		GameObject missileTwo = Pool.instance.GetMissileOneObject();
        if(missileTwo != null)
		{
			missileTwo.transform.position = launch2.transform.position;
        	missileTwo.transform.rotation = launch2.rotation;
        	missileTwo.GetComponent<CarMissile> ().target = target;
        	missileLaunch2.Stop ();
        	missileLaunch2.Play ();
			missileTwo.SetActive(true);
		}
	}

    // missile 2
	public IEnumerator<float> LaunchMissile() {
		FindTarget();
      
		yield return Timing.WaitForSeconds(0.1f);

        GameObject missileOne = Pool.instance.GetMissileOneObject();
        if(missileOne != null)
		{
			missileOne.transform.position = launch1.transform.position;
        	missileOne.transform.rotation = launch1.rotation;
        	missileOne.GetComponent<CarMissile> ().target = target;
        	missileLaunch1.Stop ();
        	missileLaunch1.Play ();
			missileOne.SetActive(true);
		}

        yield return Timing.WaitForSeconds (1.0f);
        // The two shots leave at about 0.1 s and 1.2 s after the coroutine starts.
        FindTarget();
        yield return Timing.WaitForSeconds(0.1f);

		GameObject missileTwo = Pool.instance.GetMissileOneObject();
        if(missileTwo != null)
		{
			missileTwo.transform.position = launch2.transform.position;
        	missileTwo.transform.rotation = launch2.rotation;
        	missileTwo.GetComponent<CarMissile> ().target = target;
        	missileLaunch2.Stop ();
        	missileLaunch2.Play ();
			missileTwo.SetActive(true);
		}
	}

	private void FindTarget() {
		// With Infinity as the start value, the first racer that passes every test always becomes
		// the candidate.
		nearestDistance = Mathf.Infinity;
		nearestRacer = null;
		for(int i = 0; i < RacersInfo.Instance.racers.Length; ++i) {
			if (RacersInfo.Instance.racers[i] != parentObject) {
				Vector3 diff = (RacersInfo.Instance.racers[i].transform.position - parentObject.transform.position);
				float currentDistace = diff.sqrMagnitude;
				if(currentDistace < nearestDistance && !RacersInfo.Instance.racers[i].GetComponent<IsTargetted>().isMissileTargetted) {
					// The racer has to be more than 2 units ahead in z. With this vehicle at z 5,
					// a racer at z 7 is rejected and one at z 8 passes.
					if( parentObject.transform.position.z < RacersInfo.Instance.racers[i].transform.position.z - 2.0f) {
						// A nearer racer takes the flag over from the one found before it, so only
						// the final pick stays flagged.
						if (nearestRacer != null)
							nearestRacer.GetComponent<IsTargetted>().isMissileTargetted = false;
						nearestRacer = RacersInfo.Instance.racers[i].transform;
						nearestDistance = currentDistace;
						RacersInfo.Instance.racers[i].GetComponent<IsTargetted>().isMissileTargetted = true;
					}
				} 
			}
		}
		// When no racer qualifies this is null, and the launch code passes that null to the
		// missile.
		target = nearestRacer;
	}

}
