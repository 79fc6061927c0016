using UnityEngine;

/// <summary>
/// A real-time timer for the mechanic's repair: GetTime is the seconds since StartTimer, and 0
/// while the timer is stopped.
/// </summary>
public class TimeMachine : MonoBehaviour
{
	private static TimeMachine s_TimeMachine;
	public static TimeMachine m_Instance
	{
		get {
			if (!s_TimeMachine) {
				s_TimeMachine = FindObjectOfType (typeof(TimeMachine)) as TimeMachine;
			}
			return s_TimeMachine;
		}
	}

	void Awake ()
	{
		// The first timer survives scene loads. Any later copy destroys its GameObject.
		if (s_TimeMachine == null) {
			DontDestroyOnLoad (gameObject);
			s_TimeMachine = this;
		} else if (s_TimeMachine != this) {
			Destroy (gameObject);
		}
	}

	float startTime;
	bool running;

	public void StartTimer()
	{
		startTime = Time.realtimeSinceStartup;
		running = true;
	}

	public void StopTimer()
	{
		running = false;
	}

	public float GetTime()
	{
		if (!running) {
			return 0;
		}
		return Time.realtimeSinceStartup - startTime;
	}
}
