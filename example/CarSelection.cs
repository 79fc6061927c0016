/// <summary>
/// Scene 2, car selection.
/// </summary>
public static partial class GameScenes
{
	static void CarSelectionScene (SceneBuilder b)
	{
	}
}
