using UnityEngine;
using UnityEngine.Events;

public class EventManager : MonoBehaviour
{

	public static void StartListening(EventTypes.EventType eventType, UnityAction listener)
	{
		throw new System.NotImplementedException();
	}

	public static void StopListening(EventTypes.EventType eventType, UnityAction listener)
	{
		throw new System.NotImplementedException();
	}

	public static void TriggerEvent(EventTypes.EventType eventType)
	{
		throw new System.NotImplementedException();
	}
}
