/*
 * Fires missiles taken from a shared pool at racers ahead of this vehicle, as coroutines that
 * pause with MovementEffects Timing waits. Start caches the root object, which FindTarget reads,
 * so Start has to run before either LaunchMissile coroutine. FindTarget writes the shared target
 * field and marks the chosen racer through IsTargetted. Each launch step then copies that target
 * into a CarMissile before activating it. The parameterless overload re-targets before each of its
 * three shots, so the marks push later shots toward other racers.
 */
using System.Collections.Generic;
using MovementEffects;
using UnityEngine;

public class ThreeBarSMLauncher : MonoBehaviour, IMissileLaunch {
    public Transform launch1; // missile launch box1
	public Transform launch2; // missile launch box2
	public Transform launch3; // missile launch box3
	public AudioSource missileLaunch1; // missile launch audio1
	public AudioSource missileLaunch2; // missile launch audio2

	private GameObject parentObject; // object holding this script
	private Transform target; // game object with the least distance
	private Transform nearestRacer; // transform for storing target (temporary variable)
	private float nearestDistance; // Check for shortest distance to target

    private void Start()
    {
        // FindTarget compares each racer against this root object to leave out the launching
        // vehicle, and takes distance and z from the root's position.
        parentObject = this.transform.root.gameObject;
    }

    public void Launch() {
	}

	// missile 1
    public IEnumerator<float> LaunchMissile(int no) {
		// The target is picked once here and both shots below use it, so the two missiles go after
		// the same racer.
		FindTarget();
        
		yield return Timing.WaitForSeconds(0.1f);

        GameObject missileOne = Pool.instance.GetMissileOneObject();
        // A null from the pool skips only this shot; the coroutine still waits and tries the next
        // one.
        if(missileOne != null)
		{
			missileOne.transform.position = launch1.transform.position;
        	missileOne.transform.rotation = launch1.rotation;
        	missileOne.GetComponent<CarMissile> ().target = target;
        	// Calling Stop before Play restarts the clip from its beginning even if an earlier
        	// launch sound is still playing.
        	missileLaunch1.Stop ();
        	missileLaunch1.Play ();
			// Activation comes last, so the missile is already placed, aimed and given its target
			// when it is enabled.
			missileOne.SetActive(true);
		}

        // The second shot leaves about 1.1 s after the coroutine starts.
        yield return Timing.WaitForSeconds (1.0f);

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
        // Shots in this overload leave at about 0.1, 1.2 and 2.3 s. While the racer chosen for the
        // earlier shot is still marked, this call skips it.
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

        yield return Timing.WaitForSeconds (1.0f);
        FindTarget();
        yield return Timing.WaitForSeconds(0.1f);

		GameObject missileThree = Pool.instance.GetMissileOneObject();
        if(missileThree != null)
		{
			// The third shot comes from launch3 but replays missileLaunch1, since only two audio
			// sources exist.
			missileThree.transform.position = launch3.transform.position;
        	missileThree.transform.rotation = launch3.rotation;
        	missileThree.GetComponent<CarMissile> ().target = target;
        	missileLaunch1.Stop ();
        	missileLaunch1.Play ();
			missileThree.SetActive(true);
		}
	}

    private void FindTarget() {
		// Starting at Infinity lets the first qualifying racer always win. Squared distances keep
		// the same order as real distances without taking a square root.
		nearestDistance = Mathf.Infinity;
		nearestRacer = null;
		for(int i = 0; i < RacersInfo.Instance.racers.Length; ++i) {
			if (RacersInfo.Instance.racers[i] != parentObject) {
				Vector3 diff = (RacersInfo.Instance.racers[i].transform.position - parentObject.transform.position);
				float currentDistace = diff.sqrMagnitude;
				if(currentDistace < nearestDistance && !RacersInfo.Instance.racers[i].GetComponent<IsTargetted>().isMissileTargetted) {
					// Only racers more than 2 units ahead along z count. With this vehicle at z
					// 10, a racer at z 12 is rejected (10 < 10 is false) and one at z 12.5
					// qualifies. A nearer racer behind never lowers nearestDistance, because that
					// update sits inside this test.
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
		// Stays null when no racer qualifies, and that null is handed to the missile as CarMissile.target.
		target = nearestRacer;
	}
    
}
