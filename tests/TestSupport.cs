using System;
using System.IO;
using StandIn;
using Xunit;

// The game's singletons are static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no objects, a clean stand-in engine and a fresh data folder.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataDir;

	protected GameTest ()
	{
		dataDir = Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid ().ToString ("N"));
		Directory.CreateDirectory (dataDir);
		Environment.SetEnvironmentVariable ("GAME_DATA_DIR", dataDir);
		Host.Reset ();
	}

	/// <summary>Starts the game as the example does and lets it reach the main menu.</summary>
	protected static void Boot ()
	{
		GameScenes.Boot ();
		Wait (1f);
	}

	/// <summary>A typed line of the example ("Class.Method args", "wait S", "input NAME V"), then a frame.</summary>
	protected static void Tap (string line)
	{
		Program.Do (line);
	}

	protected static void Wait (float seconds)
	{
		Host.Run (seconds, 0.05f);
	}

	/// <summary>A new career: the scout's welcome, then the first sponsor signed.</summary>
	protected static void StartCareer ()
	{
		Boot ();
		Tap ("MenuMain.ToCareerMode");
		Wait (3f);
		Tap ("CareerControl.EnableFirstSponsorPanel");
		Tap ("VictoryScreen.ApplyEnoAma");
		Tap ("CareerControl.Close");
	}

	/// <summary>The first car (grade C) with its first weapon, then back to the hub and its update.</summary>
	protected static void ChooseChampionshipCar ()
	{
		Tap ("CareerControl.ToCarSelectionScreen");
		Wait (3f);
		if (CarSelectionScreen.m_Instance.buyCarButton.activeSelf)
			Tap ("CarSelectionScreen.BuyCar");  // free: a new player's first car
		Tap ("CarSelectionScreen.SelectVehicle");
		Tap ("CarSelectionScreen.ChooseWeaponAndMoveOn");
		Wait (3f);
	}

	/// <summary>A fraternity offer turned down: a first one may come back higher, to be turned down again.</summary>
	protected static void DeclineOffer ()
	{
		while (CareerControl.instance.betOfferOn)
			Tap (BettingFratUI.m_Instance.multipleButtonsOne.activeSelf ? "BettingFratUI.FirstOfferDecline" : "BettingFratUI.SecOfferDecline");
	}

	public virtual void Dispose ()
	{
		Host.Reset ();
		try { Directory.Delete (dataDir, true); } catch (IOException) { }
	}
}
