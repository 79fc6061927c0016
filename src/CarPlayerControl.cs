using UnityEngine;

public class CarPlayerControl : MonoBehaviour
{
	public bool canControl;
}
