// Stand-in for the Everyplay recording SDK (global namespace). Not its code: nothing is recorded; it only
// keeps what it was told (recording started, the metadata, the playback request) for a host to read.
using System.Collections.Generic;

public static class Everyplay
{
	public static bool initialized, recording, playbackRequested;
	public static readonly Dictionary<string, object> metadata = new Dictionary<string, object> ();

	public static void Initialize () { initialized = true; }
	public static void StartRecording () { recording = true; }
	public static void SetMetadata (string key, object value) { metadata [key] = value; }
	public static void PlayLastRecording () { playbackRequested = true; }
}
