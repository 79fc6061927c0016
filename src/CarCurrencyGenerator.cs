/*
 * Declares two internal enums: CarCurrency with two members and BarsNo with three.
 */
using UnityEngine;

internal enum CarCurrency
{
	Bars,
	Coins
}

internal enum BarsNo
{
	OneBar,
	TwoBar,
	ThreeBar
}
