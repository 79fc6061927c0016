/*
 * Lists three race types in ChampStates, numbered 0 to 2 in order.
 */
using UnityEngine;

namespace ChampStates {
	public enum RaceType
	{
		ChampRace,
		OneOnOne,
		SponsorRace
	}
}
