/// <summary>
/// Lists four internal page values, Main through InGame, numbered 0 to 3.
/// </summary>
internal enum Page
{
	Main,
	CarSelection,
	Career,
	InGame
}
