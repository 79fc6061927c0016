using UnityEngine;

/// <summary>
/// The player's counterpart of CarAIControl: drives CarEngine from the player's input, the
/// "Vertical" axis for throttle (below zero it brakes) and "Horizontal" for steering.
/// </summary>
public class CarPlayerControl : MonoBehaviour
{
	public bool canControl;

	private CarEngine engine;

	private void Start()
	{
		engine = GetComponent<CarEngine>();
	}

	/// <summary>
	/// While canControl is false the engine keeps the last input, as with CarAIControl.
	/// </summary>
	private void Update()
	{
		if (canControl)
		{
			float vertical = Input.GetAxis("Vertical");
			engine.MobileControl(Mathf.Max(vertical, 0f), Mathf.Max(-vertical, 0f), Input.GetAxis("Horizontal"));
		}
		engine.AllChecks();
	}

	private void FixedUpdate()
	{
		engine.Move();
	}
}
