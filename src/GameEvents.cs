/// <summary>
/// The event keys that RaceEventsListener listens for, as EventManager's one key type.
/// </summary>
public static class GameEvents
{
	public const EventTypes.EventType START_RACE = EventTypes.EventType.START_RACE;
	public const EventTypes.EventType END_RACE = EventTypes.EventType.END_RACE;
	public const EventTypes.EventType FIRE_HIT = EventTypes.EventType.FIRE_HIT;
	public const EventTypes.EventType GAIN_POINT = EventTypes.EventType.GAIN_POINT;
	public const EventTypes.EventType RACE_POINT = EventTypes.EventType.RACE_POINT;
}
