/// <summary>
/// The race tracks.
/// </summary>
public static partial class GameScenes
{
	static void RaceScene (SceneBuilder b, int index)
	{
	}
}
