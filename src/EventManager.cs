using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The race scene's message board: listeners subscribe to an event type and TriggerEvent calls every
/// listener of that type. The listeners live on the scene's EventManager, so they go with the scene.
/// </summary>
public class EventManager : MonoBehaviour
{
	private Dictionary<EventTypes.EventType, UnityEvent> eventDictionary = new Dictionary<EventTypes.EventType, UnityEvent>();

	private static EventManager eventManager;

	private static EventManager instance
	{
		get {
			if (!eventManager) {
				eventManager = FindObjectOfType (typeof(EventManager)) as EventManager;
			}
			return eventManager;
		}
	}

	public static void StartListening(EventTypes.EventType eventType, UnityAction listener)
	{
		UnityEvent thisEvent;
		if (!instance.eventDictionary.TryGetValue(eventType, out thisEvent))
		{
			thisEvent = new UnityEvent();
			instance.eventDictionary.Add(eventType, thisEvent);
		}
		thisEvent.AddListener(listener);
	}

	public static void StopListening(EventTypes.EventType eventType, UnityAction listener)
	{
		// Listeners unsubscribe in OnDisable, which also runs while the scene and its manager go.
		if (eventManager == null)
			return;

		UnityEvent thisEvent;
		if (instance.eventDictionary.TryGetValue(eventType, out thisEvent))
		{
			thisEvent.RemoveListener(listener);
		}
	}

	public static void TriggerEvent(EventTypes.EventType eventType)
	{
		UnityEvent thisEvent;
		if (instance.eventDictionary.TryGetValue(eventType, out thisEvent))
		{
			thisEvent.Invoke();
		}
	}
}
