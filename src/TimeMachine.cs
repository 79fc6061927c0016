using UnityEngine;

/// <summary>
/// A real-time timer for the mechanic's repair: GetTime is the seconds since StartTimer, and 0
/// while the timer is stopped.
/// </summary>
public class TimeMachine : MonoBehaviour
{
	private static TimeMachine m_TimeMachine;
	public static TimeMachine m_Instance
	{
		get {
			if (!m_TimeMachine) {
				m_TimeMachine = FindObjectOfType (typeof(TimeMachine)) as TimeMachine;
			}
			return m_TimeMachine;
		}
	}

	void Awake ()
	{
		// The first timer survives scene loads. Any later copy destroys its GameObject.
		if (m_TimeMachine == null) {
			DontDestroyOnLoad (gameObject);
			m_TimeMachine = this;
		} else if (m_TimeMachine != this) {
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
