using UnityEngine;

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
		s_TimeMachine = this;
	}


	public void StartTimer()
	{
		throw new System.NotImplementedException();
	}

	public void StopTimer()
	{
		throw new System.NotImplementedException();
	}

	public float GetTime()
	{
		throw new System.NotImplementedException();
	}
}
