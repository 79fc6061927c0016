/// <summary>
/// The payload that CarsProp saves to CP.dat: each car's upgrade levels, as CarsProp's m_ arrays.
/// </summary>
public class CP
{
	public int[] AP;
	public int[] Beast;
	public int[] Chaos;
	public int[] Elite;
	public int[] Fury;
	public int[] Gladiator;
	public int[] MonsterW;
	public int[] PinkyV;
	public int[] Predator;
	public int[] Punisher;
	public int[] Rage;
	public int[] Razor;
	public int[] Savage;
	public int[] Tiger;
	public int[] Unforgiven;
	public int[] ZB;
}
