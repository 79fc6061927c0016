using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Scene 3 as the example builds it: a new career's welcome, then every hub panel opened and the back
/// key closing it.
/// </summary>
public class CareerHubSceneTests : GameTest
{
	static CareerControl ToHub ()
	{
		GameScenes.Boot ();
		Host.Run (1f, 0.05f);
		Object.FindObjectOfType<MenuMain> ().ToCareerMode ();
		Host.Run (3f, 0.05f);
		return Object.FindObjectOfType<CareerControl> ();
	}

	[Fact]
	public void ANewCareerOpensOnTheScoutsWelcome ()
	{
		var hub = ToHub ();

		Assert.Empty (Host.Errors);
		Assert.Equal (GameScenes.CareerHub, SceneManager.GetActiveScene ().buildIndex);
		Assert.StartsWith ("Hello Chaos Racer", hub.scoutText.text);
		Assert.True (hub.scoutsPanel.activeSelf);
		Assert.Equal ("Yaa Siriboe", hub.scoutsText.text);
	}

	[Fact]
	public void EveryHubPanelOpensAndBackClosesIt ()
	{
		var hub = ToHub ();
		hub.BackHandle ();  // the welcome ignores back
		Assert.True (hub.scoutsPanel.activeSelf);
		hub.EnableFirstSponsorPanel ();
		Object.FindObjectOfType<VictoryScreen> ().ApplyEnoAma ();  // the first sponsor's button
		hub.Close ();
		if (hub.betOfferOn)  // the fraternity's offer may come before the first cup race
			Object.FindObjectOfType<BettingFratUI> ().Close ();

		foreach (var (open, panel) in new (System.Action, GameObject)[] {
			(hub.ToScouts, hub.scoutListPanel), (hub.ToVault, hub.vaultPanel), (hub.ToCompetitions, hub.competitionsPanel),
			(hub.ToAdvantages, hub.advantagesPanel), (hub.ToPowerBank, hub.powerBankPanel), (hub.ToBank, hub.bankPanel),
			(hub.ToLawyers, hub.lawyersPanel), (hub.ToTips, hub.tipsPanel), (hub.ShowRatePanel, hub.ratePanel),
			(Object.FindObjectOfType<InfoPanel> ().ToAchievements, hub.au.gameObject), (hub.ToSponsors, hub.sponsorsPanel) }) {
			open ();
			Host.Run (0.1f, 0.05f);
			Assert.True (panel.activeSelf, panel.name);
			for (int i = 0; i < 3 && panel.activeSelf; i++)  // inner messages first (the sponsors' report)
				hub.BackHandle ();
			Assert.False (panel.activeSelf, panel.name);
			Assert.True (hub.m_CSElements.activeSelf, panel.name);
		}

		hub.ToShop ();  // the shop closes itself; back waits
		hub.BackHandle ();
		Assert.True (hub.shop.activeSelf);
		hub.shop.GetComponent<ShopController> ().Close ();
		hub.ToNextRace ();  // no championship car yet: the general info says so
		Assert.True (hub.generalInfoPanel.activeSelf);
		hub.Close ();
		Assert.Empty (Host.Errors);

		hub.BackHandle ();  // nothing open: back to the main menu
		Host.Run (3f, 0.05f);
		Assert.Empty (Host.Errors);
		Assert.Equal (GameScenes.MainMenu, SceneManager.GetActiveScene ().buildIndex);
	}
}
