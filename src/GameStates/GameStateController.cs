/*
 * Declares two enums in GameStates: three game states and two control modes.
 */
using UnityEngine;

namespace GameStates {
	public enum GameState
	{
		MainMenu,
		QuickRace,
		Career
	}

	public enum ControlMode
	{
		Touch,
		Tilt
	}
}
