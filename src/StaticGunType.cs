/*
 * Lists three internal static gun grades, GradeA to GradeC, numbered 0 to 2.
 */
using UnityEngine;

internal enum StaticGunType
{
	GradeA,
	GradeB,
	GradeC
}
