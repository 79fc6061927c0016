/*
 * Implementers provide Launch and two LaunchMissile enumerators yielding floats, one taking an
 * int.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public interface IMissileLaunch {

		void Launch ();
		IEnumerator<float> LaunchMissile ();
		IEnumerator<float> LaunchMissile (int no);

}
