/*
 * Implementers take several hit kinds, each with a float amount, plus time bomb, penalty and
 * health calls.
 */
using UnityEngine;

public interface IShootable {
	void TakeHit (float amount, Vector3 hitpoint);

	void TakeMajorHit (float amount);

	void TakeIEDHit (float amount);

	void TimeBomb ();

	int DeathPenalty ();

	void AddHealth ();

	void TakeMissileHit (float amount);
}
