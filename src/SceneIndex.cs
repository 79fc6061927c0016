/// <summary>
/// Build indexes that code loads by name. SOSScene is the career hub that a career race returns to.
/// </summary>
public enum SceneIndex
{
	SOSScene = 3
}
