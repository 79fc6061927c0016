using UnityEngine;

/// <summary>
/// A racer's target flags: claimed by a missile detector, locked by a launcher, or marked by a
/// Salvolga power-up.
/// </summary>
public class IsTargetted : MonoBehaviour
{
	public bool isTargetted;
	public bool isMissileTargetted;
	public bool isSalvolgaSet;
}
