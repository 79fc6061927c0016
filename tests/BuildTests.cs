/*
 * Checks that CarsProp upgrade levels come back unchanged after a Save and a fresh Load, and that
 * SceneLoader's generators return their inputs reordered rather than repeated or dropped.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BuildTests : GameTest
{
	static int[] Levels (int start) { return new[] { start, start, start, start, start, start, start, start }; }

	static CarsProp NewCarsProp ()
	{
		var go = new GameObject ("CarsProp");
		go.SetActive (false);
		var cp = go.AddComponent<CarsProp> ();
		// Gives every public int[] field eight zeros, so each new CarsProp starts with no upgrades
		// at all.
		foreach (var f in typeof(CarsProp).GetFields ().Where (f => f.FieldType == typeof(int[])))
			f.SetValue (cp, Levels (0));
		return cp;
	}

	[Fact]
	public void CarsPropUpgradeLevelsSurviveSaveAndLoad ()
	{
		var first = NewCarsProp ();
		first.UpgradeTS (2, 0);
		first.UpgradeTS (2, 0);
		first.UpgradeP2R (15, 7);
		first.Save ();

		var second = NewCarsProp ();
		second.Load ();
		// Two TS upgrades on car 2 give level 2, and one P2R upgrade on car 15 gives 1; car 3 was
		// never upgraded and stays at 0.
		Assert.Equal (2, second.TS (2));
		Assert.Equal (1, second.P2R (15));
		Assert.Equal (0, second.TS (3));
	}

	[Fact]
	public void SceneLoaderDrawsDistinctScenesAndBreakPoints ()
	{
		var loader = new GameObject ("SceneLoader").AddComponent<SceneLoader> ();
		loader.sceneNumbersList = new List<int> { 4, 5, 6, 7, 8 };

		int[] scenes = loader.GenerateScenes (5);
		Assert.Equal (new[] { 4, 5, 6, 7, 8 }, scenes.OrderBy (s => s));

		int[] breaks = loader.GenerateBreakPoints (8);
		Assert.Equal (Enumerable.Range (1, 8), breaks.OrderBy (b => b));
		// With only three break points drawn, all three must still be different.
		Assert.Equal (3, loader.GenerateBreakPoints (3).Distinct ().Count ());
	}
}
