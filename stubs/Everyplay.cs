// Stand-in for the Everyplay recording SDK (global namespace). Not its code: nothing is recorded or played
// back; the game's calls only have somewhere to go.
public static class Everyplay
{
	public static void Initialize () { }
	public static void StartRecording () { }
	public static void SetMetadata (string key, object value) { }
	public static void PlayLastRecording () { }
}
