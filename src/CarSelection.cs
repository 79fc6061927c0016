/*
 * Declares three zero-based enums for car grades, health grades and punishments.
 */
using UnityEngine;

public enum CarGrade
{
	A,
	B,
	C

}

public enum HealthGrades
{
	HA,
	HB,
	HC,
	HD
}

public enum Punishment
{
	Handicap,
	FineHandicap,
	RepeatHandicap,
	DemotionHandicap
}
