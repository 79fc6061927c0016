using UnityEngine;

public class IsTargetted : MonoBehaviour
{
	public bool isTargetted;
	public bool isMissileTargetted;
	public bool isSalvolgaSet;
}
