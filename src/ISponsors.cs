/*
 * Implementers provide GenerateObjs, ObjRewards, race income from an int, and four sponsor
 * switches.
 */
using UnityEngine;

public interface ISponsors {
	void GenerateObjs ();
	void ObjRewards();
	void GenerateRaceIncome (int compNo);

	void ToAdei ();
	void ToAdofo();
	void ToEnoAma();
	void ToNoSponsor();
}
