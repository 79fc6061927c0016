/// <summary>
/// The race's event keys. EventManager is keyed by EventType alone; GameEvents names the keys that the
/// race listeners use.
/// </summary>
public class EventTypes
{
	public enum EventType
	{
		TriggerDayCycle,
		BaseWeaponBtnOn,
		START_RACE,
		END_RACE,
		FIRE_HIT,
		GAIN_POINT,
		RACE_POINT
	}
}
