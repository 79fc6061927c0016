/*
 * Implementers set champ properties, update state, initialise races and provide ToC1 to ToC6.
 */
using UnityEngine;
using ChampStates;

public interface ICareer {
	void SetChampProperties();
	void UpdateState ();
	void InitialiseRace ();
	void ToC1();
	void ToC2();
	void ToC3();
	void ToC4();
	void ToC5();
	void ToC6();


}
