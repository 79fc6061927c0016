/// <summary>
/// Scene 3, the career hub.
/// </summary>
public static partial class GameScenes
{
	static void CareerHubScene (SceneBuilder b)
	{
	}
}
