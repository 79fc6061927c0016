/// <summary>
/// Achievement slots in SaveLoad's achievements array. Slots 0 to 5 are the championships; 6 and 7 are
/// the one-on-one defeats of Predator and Chaos.
/// </summary>
public enum EAchievements
{
	Predator = 6,
	Chaos = 7
}
