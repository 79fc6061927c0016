using System;
using System.Collections.Generic;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The career economy through the game's own callers: bank loans from the one on one screen, the
/// betting fraternity's offers, sponsor contracts, rewarded videos, interstitials and the music.
/// </summary>
public class CareerEconomyTests : GameTest
{
	static T New<T> () where T : Component
	{
		return new GameObject (typeof(T).Name).AddComponent<T> ();
	}

	/// <summary>
	/// Gives every unset Text, GameObject and AudioSource inspector field its own object, as a scene
	/// would, before the component wakes.
	/// </summary>
	static T Wired<T> (bool enabled = true) where T : Component
	{
		var go = new GameObject (typeof(T).Name);
		go.SetActive (false);
		T c = go.AddComponent<T> ();
		foreach (FieldInfo f in typeof(T).GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField> () == null || f.GetValue (c) != null)
				continue;
			if (f.FieldType == typeof(Text))
				f.SetValue (c, new GameObject (f.Name).AddComponent<Text> ());
			else if (f.FieldType == typeof(GameObject))
				f.SetValue (c, new GameObject (f.Name));
			else if (f.FieldType == typeof(AudioSource))
				f.SetValue (c, new GameObject (f.Name).AddComponent<AudioSource> ());
		}
		((Behaviour)(object)c).enabled = enabled;
		go.SetActive (true);
		return c;
	}

	[Fact]
	public void LoanIsOwedWithInterestEmbargoedWhenLateAndClearedWhenPaid ()
	{
		var game = New<GameController> ();
		game.m_GameState = GameStates.GameState.Career;
		var loader = New<SceneLoader> ();
		loader.sceneNumbersList = new List<int> { 4 };
		UnityEngine.Object.DontDestroyOnLoad (game.gameObject);
		UnityEngine.Object.DontDestroyOnLoad (loader.gameObject);
		var player = New<PlayerData> ();
		var bank = New<Bank> ();
		New<DisciplinaryCommittee> ();
		var screen = Wired<OneOnOneScreen> ();

		// Nana Brago lends at most 1000.
		screen.AcceptChallenge ();
		screen.BorrowEntryMoney ();
		screen.ApplyBankNBS ();
		screen.Plus500 (); screen.Plus500 (); screen.Plus500 ();
		screen.SubmitLoanApplication ();
		Assert.False (bank.TakenBankLoan ());
		Assert.Equal (0, player.NetWorth ());

		// Ofei lends 1000 at 15% for 4 races.
		screen.GenPanClose ();
		screen.BorrowEntryMoney ();
		screen.ApplyBankOfei ();
		screen.Clear ();
		screen.Plus500 (); screen.Plus500 ();
		screen.SubmitLoanApplication ();
		Assert.True (screen.oooGenPanel.activeSelf);
		Assert.Equal (1000, player.NetWorth ());
		Assert.Equal (1150, bank.AmountTobePaid ());
		Assert.Equal (4, bank.TimeLimit ());

		// Only career races count, and the embargo comes with the race after the last one allowed.
		SceneManager.LoadScene ((int)SceneIndex.SOSScene);
		Assert.Equal (4, bank.TimeLimit ());
		for (int race = 0; race < 4; race++)
			SceneManager.LoadScene (4);
		Assert.Equal (0, bank.TimeLimit ());
		Assert.False (bank.BankEmbargoF ());
		SceneManager.LoadScene (4);
		Assert.True (bank.BankEmbargoF ());
		Assert.True (player.PlaceEmbargoF ());

		Wired<ButtonClickSounds> ();
		var bankUI = Wired<BankUI> ();
		bankUI.PayDebt ();
		Assert.True (bank.TakenBankLoan ());
		Assert.Equal (1000, player.NetWorth ());

		player.AddToNetWorth (500);
		bankUI.PayDebt ();
		Assert.Equal (350, player.NetWorth ());
		Assert.False (bank.TakenBankLoan ());
		Assert.False (bank.BankEmbargoF ());
		Assert.False (player.PlaceEmbargoF ());
		Assert.Equal ("Amount Owed : 0", bankUI.loanedAmountText.text);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void AcceptedAndKeptFraternityOfferPaysOnceAndRaisesThePenalty ()
	{
		var manager = New<CareerManager> ();
		manager.m_ChampRaceMoney1st = 175;
		var player = New<PlayerData> ();
		var frat = New<BettingFraternity> ();
		Wired<CareerControl> (false);
		var ui = Wired<BettingFratUI> ();
		// What ChampRaceResults records as the race's finish.
		FieldInfo racePos = typeof(CareerManager).GetField ("recentRacePos", BindingFlags.NonPublic | BindingFlags.Instance);

		frat.SetOfferTime ();
		Assert.InRange (frat.firstOfferTime, 1, 4);
		Assert.InRange (frat.secOfferTime, frat.firstOfferTime + 1, 5);

		frat.FraternityOffer ();
		Assert.True (ui.offerPanel.activeSelf);
		Assert.True (ui.multipleButtonsOne.activeSelf);
		Assert.Equal (175 * frat.mainObj, frat.m_Reward);

		// The declined first offer comes back higher, and is accepted.
		UnityEngine.Random.InitState (2);
		ui.FirstOfferDecline ();
		float reward = Mathf.Round (175 * frat.mainObj * 1.5f);
		Assert.Equal (reward, frat.m_Reward);
		Assert.True (ui.multipleButtonsTwo.activeSelf);
		Assert.Contains (reward.ToString (), ui.offerPanelMsgText.text);
		ui.Accept ();
		Assert.False (ui.offerPanel.activeSelf);

		racePos.SetValue (manager, frat.mainObj);
		frat.CheckOfferCompletion ();
		frat.CheckOfferCompletion ();
		float penalty = new[] { 0, 0, 2, 4, 7 } [frat.mainObj];
		Assert.Equal (reward, player.NetWorth ());
		Assert.Equal (reward, frat.totalAmountOfMoneyGiven);
		Assert.Equal (penalty, frat.OverallPenaltyF ());

		// The second offer is accepted but not kept: nothing more.
		frat.FraternityOffer ();
		Assert.True (ui.multipleButtonsTwo.activeSelf);
		ui.Accept ();
		racePos.SetValue (manager, 1);
		frat.CheckOfferCompletion ();
		Assert.Equal (reward, player.NetWorth ());
		Assert.Equal (penalty, frat.OverallPenaltyF ());
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void SignedSponsorSetsObjectivesPaysSponsorRacesAndIsRestoredByName ()
	{
		var game = New<GameController> ();
		var player = New<PlayerData> ();
		var manager = New<CareerManager> ();
		var sponsors = New<Sponsors> ();
		var victory = New<VictoryScreen> ();
		Host.Step (0.1f);
		Assert.False (sponsors.HasSponsor ());
		Assert.Same (sponsors.m_NoSponsor, sponsors.m_CurrentSponsor);

		victory.ApplyAdofo ();
		Assert.True (sponsors.HasSponsor ());
		Assert.Same (sponsors.m_Adofo, sponsors.m_CurrentSponsor);
		Assert.Equal ("Adofo Industries", game.SponsorNameF ());
		Assert.Contains (sponsors.obj1, new[] { 42, 40, 38 });
		Assert.Contains (sponsors.obj3, new[] { 2, 1 });
		Assert.Contains (sponsors.obj2Reward, new[] { 320f, 250f, 180f });
		// One contract a championship.
		victory.ApplyAdei ();
		Assert.Same (sponsors.m_Adofo, sponsors.m_CurrentSponsor);

		// Race 0 is a sponsor race, paid from Adofo's first-championship rows.
		manager.breakPoints = new[] { 0, 5, 8, 3, 6 };
		manager.m_C1.UpdateState ();
		Assert.True (manager.m_SR);
		Assert.Contains (manager.m_SR1Money, new[] { 196f, 210f, 224f });
		Assert.Equal (sponsors.sR3Money, manager.m_SR3Money);

		manager.overallChampScores [0] = sponsors.obj1;
		player.m_WinsPerChampionship = sponsors.obj2;
		player.m_ExtraWinsPerChampionship = sponsors.obj3 - 1;
		sponsors.CheckObj ();
		Assert.True (sponsors.obj1Completed);
		Assert.True (sponsors.obj2Completed);
		Assert.False (sponsors.obj3Completed);

		// After the championship another sponsor may be signed, and a new start restores it.
		sponsors.SetSponsor (false);
		sponsors.SetDealMade (false);
		victory.ApplyEnoAma ();
		Assert.Equal ("Eno Ama Network", game.SponsorNameF ());
		UnityEngine.Object.Destroy (sponsors.gameObject);
		Host.Step (0.1f);
		var restored = New<Sponsors> ();
		Host.Step (0.1f);
		Assert.Same (restored.m_EnoAma, restored.m_CurrentSponsor);
		Assert.True (restored.HasSponsor ());
		Assert.Contains (restored.obj1, new[] { 38, 36, 34 });
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void EachRewardedVideoGivesItsRewardOnlyWhenFinished ()
	{
		var game = New<GameController> ();
		var player = New<PlayerData> ();
		New<UnityAdsInitializer> ();
		New<Advertising> ();
		New<DisciplinaryCommittee> ();
		New<Bank> ();
		New<BettingFraternity> ();
		var vault = New<TheVault> ();
		var advantage = New<RaceAdvantage> ();
		var watch = New<RaceWatchAd> ();
		var cars = Wired<CarSelectionScreen> (false);
		cars.adImages = new[] { new GameObject ("1"), new GameObject ("2"), new GameObject ("3"), new GameObject ("4") };
		Host.Step (0.1f);

		Advertisement.StandInResult = ShowResult.Skipped;
		vault.TryOpenLockOne ();
		vault.TryOpenLockTwo ();
		watch.TryGiveAdvantage ();
		cars.WatchAd ();
		Assert.Equal (0, vault.ItemNumber ());
		Assert.False (advantage.HasAdvantage ());
		Assert.False (advantage.HasQuickRaceAdvantage ());
		Assert.False (game.watchedAd);

		// Both locks (issues 1 and 2) open the vault; with this seed it gives 500 coins.
		Advertisement.StandInResult = ShowResult.Finished;
		vault.TryOpenLockOne ();
		Assert.Equal (0, vault.ItemNumber ());
		UnityEngine.Random.InitState (1);
		vault.TryOpenLockTwo ();
		Assert.Equal (1, vault.ItemNumber ());
		Assert.Equal (500, player.NetWorth ());

		watch.TryGiveAdvantage ();
		Assert.True (advantage.HasAdvantage ());
		Assert.False (advantage.HasQuickRaceAdvantage ());
		cars.WatchAd ();
		Assert.True (advantage.HasQuickRaceAdvantage ());
		Assert.True (cars.raceAdInfoPanel.activeSelf);
		Assert.True (cars.adImages [advantage.AdvantageNumber () - 1].activeSelf);
		Assert.True (game.watchedAd);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void MenuMusicFadesInAndOutAndCareerInterstitialWaitsForEnoughRaces ()
	{
		var game = New<GameController> ();
		UnityEngine.Object.DontDestroyOnLoad (game.gameObject);
		game.noOfRacesWithoutAd = 2;
		New<UnityAdsInitializer> ();
		var music = Wired<MusicManager> ();
		var source = (AudioSource)typeof(MusicManager).GetField ("musicSource", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (music);
		var loader = New<SceneLoader> ();
		loader.m_DefAds = New<DefaultAds> ();
		var loading = Wired<LoadingScreen> ();
		loading.m_Slider = New<Slider> ();

		New<SetiingsEnable> ();
		Assert.True (source.isPlaying);
		Host.Run (1.5f);
		Assert.Equal (1f, source.volume);

		loader.StartCoroutine (loader.LoadSceneInBackGround ((int)SceneIndex.SOSScene, true));
		Assert.Empty (Advertisement.StandInShown);
		game.noOfRacesWithoutAd = 3;
		loader.StartCoroutine (loader.LoadSceneInBackGround ((int)SceneIndex.SOSScene, true));
		Assert.Single (Advertisement.StandInShown);
		Assert.Equal (0, game.noOfRacesWithoutAd);

		Host.Run (1.5f);
		Assert.False (source.isPlaying);
		Assert.Equal (0f, source.volume);
		Assert.Empty (Host.Errors);
	}
}
