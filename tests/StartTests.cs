using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void BootsToTheMenuAndBeginnerLeadsToCarSelection ()
	{
		GameScenes.Boot ();
		Host.Run (1f, 0.05f);
		Assert.Equal (GameScenes.MainMenu, SceneManager.GetActiveScene ().buildIndex);
		Assert.NotNull (Object.FindObjectOfType<MenuMain> ());

		Program.Tap ("MenuMain.ToQuickRaceMode");
		Program.Tap ("MenuMain.Beginner");
		Host.Run (3f, 0.05f);

		Assert.Equal (GameScenes.CarSelection, SceneManager.GetActiveScene ().buildIndex);
		Assert.Equal (1, GameController.instance.whereFrom);
		Assert.Equal ("Unforgiven", CarSelectionScreen.m_Instance.carNameText.text);
		Assert.Empty (Host.Errors);
	}
}
