/*
 * Lists three AI states, numbered 0 to 2 in the order declared.
 */
using UnityEngine;

namespace AIStates {
	public enum AIState
	{
		translate_along_waypoint_path,
		steer_to_waypoint,
		gas

	}
}
