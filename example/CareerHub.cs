using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 3, the career hub.
/// </summary>
public static partial class GameScenes
{
	static void CareerHubScene (SceneBuilder b)
	{
		// CarsHolder holds the car lists and nothing else: playerOpponent stays None until the career
		// draws one (AddOneOnOneCars finds it by id after a restart), so Activate must not blank it.
		// It comes first: the hub's OnEnable already finds the championship car in it.
		var holder = b.Obj ("CarsHolder").AddComponent<CarsHolder> ();
		SetCarLists (holder);
		holder.predator = CarPrefabs () [14];
		holder.chaos = CarPrefabs () [15];
		holder.temporary = new List<GameObject> ();
		holder.raceCars = new List<GameObject> ();

		var canvas = b.Obj ("CareerHub");
		// A hidden panel under the canvas carrying the screen that shows on it; a screen that stays up;
		// a row of hidden images.
		T Panel<T> (string name, out GameObject panel) where T : Component
		{
			panel = b.Obj (name, canvas);
			panel.SetActive (false);
			return b.Add<T> (panel);
		}
		T Up<T> () where T : Component => b.Add<T> (b.Obj (typeof(T).Name, canvas));
		GameObject[] Blanks (GameObject parent, string name, int count)
		{
			var blanks = new GameObject[count];
			for (int i = 0; i < count; i++)
				(blanks [i] = b.Obj (name + (i + 1), parent)).SetActive (false);
			return blanks;
		}

		var hub = b.Add<CareerControl> (canvas);
		b.Add<CareerUpdate> (canvas);
		// The hub's view of the current state is up from the start; CareerControl hides it for a panel.
		hub.m_CSElements = b.Obj ("CurrentState", canvas);

		// The screens CareerControl shows carry their own component: their OnEnable and Close act on it.
		hub.tvu = Panel<TheVaultUI> ("Vault", out hub.vaultPanel);
		SceneBuilder.Set (hub.tvu, "maxNoOfEntries", 5);  // the five claims a day VaultClosed speaks of
		hub.tvu.hltImages = Blanks (hub.tvu.gameObject, "Item", 11);  // one per TheVault item, 1 to 11
		hub.cu = Panel<CometitionsUI> ("Competitions", out hub.competitionsPanel);
		hub.cu.myPanel = hub.competitionsPanel;
		hub.cu.whiteImages = Blanks (hub.competitionsPanel, "White", 6);  // C1 to C6
		hub.cu.blackImages = Blanks (hub.competitionsPanel, "Black", 6);
		var advantages = Panel<RaceAdvantageUI> ("Advantages", out hub.advantagesPanel);
		advantages.images = Blanks (hub.advantagesPanel, "Advantage", 4);  // bullets, health, missiles, torque
		Panel<PowerBankUI> ("PowerBank", out hub.powerBankPanel);
		hub.su = Panel<SponsorsUI> ("Sponsors", out hub.sponsorsPanel);
		Panel<BankUI> ("Bank", out hub.bankPanel).myPanel = hub.bankPanel;
		var shop = Panel<ShopController> ("Shop", out hub.shop);
		shop.myPanel = hub.shop;
		hub.au = Panel<AchievementsUI> ("Achievements", out var achievementsPanel);
		hub.au.myPanel = achievementsPanel;
		hub.au.infoTexts = new Text[8];  // SaveLoad's eight achievement slots
		for (int i = 0; i < hub.au.infoTexts.Length; i++)
			hub.au.infoTexts [i] = b.Obj ("Achievement" + (i + 1), achievementsPanel).AddComponent<Text> ();
		var info = b.Add<InfoPanel> (b.Obj ("InfoPanel", hub.m_CSElements));  // part of the current state
		info.shopControl = shop;
		info.achievementsPanel = achievementsPanel;

		// What the career's managers reach by instance while their own panels are hidden stays up.
		Up<Scouts> ();
		Up<Lawyers> ();
		Up<DCUI> ();
		Up<BettingFratUI> ();
		Up<VictoryScreen> ();
		Up<OneOnOneScreen> ();
		Up<SuperOneOnOne> ();
		Up<FinanceMessageUI> ();
		Up<TheVault> ();
		var achievements = b.One<Achievements> ();
		foreach (var f in new[] { "ach1Prize", "ach2Prize", "ach3Prize", "ach4Prize", "ach5Prize", "ach6Prize", "ach7Prize", "ach8Prize" })
			SceneBuilder.Set (achievements, f, 10);  // gold bars
	}
}
