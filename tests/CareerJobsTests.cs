using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The career from the main menu as the example's player reaches it: the start and first sponsor,
/// competitions, championship races to the victory screen, sponsors, scouts, lawyers and the
/// disciplinary committee.
/// </summary>
public class CareerJobsTests : GameTest
{
	static CareerControl Hub => CareerControl.instance;
	static CareerManager Career => CareerManager.m_Instance;
	static VictoryScreen Victory => VictoryScreen.m_Instance;
	static PlayerData Player => PlayerData.Instance;
	static DisciplinaryCommittee DC => DisciplinaryCommittee.m_Instance;

	// What each sponsor race paid, with the sponsor's first prize it was paid from.
	readonly List<(string paid, float sr1)> sponsorRaces = new List<(string, float)> ();

	/// <summary>
	/// Past the weapons' countdown, the racers due ahead of the player, then the player, are moved
	/// through their own paths' waypoints lap after lap: the race's own code counts laps and places.
	/// </summary>
	static void FinishRace (int place)
	{
		Host.Run (13.5f, 0.1f);
		var racers = SpawnController.Instance.GetAllSpawnedPlayers ();
		foreach (int r in Enumerable.Range (1, place - 1).Append (0)) {
			var path = racers [r].GetComponent<BaseAIController> ().myWayControl;
			for (int lap = 0; lap < GameController.instance.totalLaps; lap++)
				for (int w = 0; w < path.GetTotal (); w++) {
					racers [r].position = path.GetWaypoint (w).position;
					Host.Step (0.05f);
				}
		}
	}

	/// <summary>
	/// The hub's next race (one-on-ones declined, fraternity offers turned down), checked in the race
	/// if asked, finished in that place, its results (and a cup race's standings), then Next back to
	/// the hub.
	/// </summary>
	void RaceFromHub (int place, System.Action inRace = null)
	{
		while (Career.m_OOO && !Victory.victoryPanel.activeSelf)
			Tap ("OneOnOneScreen.DeclineChallenge");
		if (Victory.victoryPanel.activeSelf || DCUI.m_Instance.m_ChargedPanel.activeSelf)
			return;
		DeclineOffer ();
		bool cup = Career.m_CR;
		Tap ("CareerControl.ToNextRace");
		Wait (3f);
		Assert.Contains (SceneManager.GetActiveScene ().buildIndex, GameScenes.RaceTracks);
		inRace?.Invoke ();
		FinishRace (place);
		Wait (2.5f);
		if (cup) {
			Tap ("CareerManager.MainStandingsF");
			Wait (1.5f);
		} else if (Career.m_SR)
			sponsorRaces.Add ((RaceUI.Instance.qRPanelText.text, Career.m_SR1Money));
		Tap ("RaceGameController.Next");
		Wait (3f);
	}

	/// <summary>Every race of the championship in that place, up to the victory screen.</summary>
	void PlayChampionship (int place)
	{
		for (int race = 0; race < 12 && !Victory.victoryPanel.activeSelf; race++)
			RaceFromHub (place);
		Assert.True (Victory.victoryPanel.activeSelf);
	}

	[Fact]
	public void CareerStartSignsTheFirstSponsorAndTheChampionshipCarReachesTheHub ()
	{
		StartCareer ();
		Assert.False (Hub.firstSponsorPanel.activeSelf);
		Assert.True (Sponsors.m_Instance.HasSponsor ());
		Assert.Contains (Sponsors.m_Instance.obj1, new[] { 34, 36, 38 });  // Eno Ama's points objective
		Assert.Equal ("Sankofa Championship", Hub.competitionText.text);
		Assert.Equal ("Not yet selected", Hub.vehicleText.text);

		ChooseChampionshipCar ();

		Assert.Equal (GameScenes.CareerHub, SceneManager.GetActiveScene ().buildIndex);
		Assert.True (GameController.instance.hasChampionshipPlayer);
		Assert.Equal (4, GameController.instance.savedChampCars.Length);
		Assert.Equal ("Unforgiven", Hub.vehicleText.text);
		Assert.Equal ("Eno Ama Network", Hub.sponsorText.text);
		Assert.Equal ("Yaa Siriboe", Hub.scoutsText.text);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void CompetitionOneIsChosenAndRestartsWhileTwoIsRefusedUntilOneIsWonAndThreeTakesAGradeBCar ()
	{
		StartCareer ();
		Tap ("CareerControl.ToCompetitions");
		Tap ("CometitionsUI.C2");
		Assert.StartsWith ("You need to qualify", Hub.cu.messageText.text);
		Assert.True (Hub.cu.cannotProceedButton.activeSelf);
		Tap ("CometitionsUI.CloseMsgPanel");

		Tap ("CometitionsUI.C1");
		Assert.True (Hub.cu.canProceedButtons.activeSelf);
		Tap ("CometitionsUI.yesButton");
		// The championship starts again: a sponsor to sign, then a car to choose.
		Assert.False (Hub.competitionsPanel.activeSelf);
		Assert.True (Hub.sponsorsPanel.activeSelf);
		Assert.False (Sponsors.m_Instance.HasSponsor ());
		Tap ("VictoryScreen.ApplyAdofo");
		Tap ("SponsorsUI.Close");
		Tap ("CareerControl.ToNextRace");
		Assert.Equal ("You need to select a car for this championship from the car selection screen.", Hub.generalInfoText.text);
		Tap ("CareerControl.Close");

		ChooseChampionshipCar ();
		Assert.Equal (1, Career.raceNo);  // the hub's update drew the first race
		RaceFromHub (1);
		Assert.Equal ("Adofo Industries", Hub.sponsorText.text);

		// With C1 won (set past play), C2 is entered and won; straight from its victory screen C3 asks
		// for a grade B car: the grade C car is refused, a grade B one taken.
		Career.SetCompC1 (true);
		Tap ("CareerControl.ToCompetitions");
		Tap ("CometitionsUI.C2");
		Tap ("CometitionsUI.yesButton");
		Tap ("VictoryScreen.ApplyAdofo");
		Tap ("SponsorsUI.Close");
		ChooseChampionshipCar ();
		PlayChampionship (1);
		Assert.True (Career.CompletedC2);
		Tap ("VictoryScreen.EnableSponsorRPanel");
		Tap ("VictoryScreen.ResignContract");
		Tap ("CareerControl.ToCarSelectionScreen");
		Wait (3f);
		Tap ("CarSelectionScreen.SelectVehicle");
		Assert.StartsWith ("The car you are selecting is lower than the car grade required", QuickRaceInfo.instance.infoText.text);
		Assert.False (CarSelectionScreen.m_Instance.weaponSelectPanel.activeSelf);
		Tap ("QuickRaceInfo.Close");
		for (int i = 0; i < 5; i++)
			Tap ("CarSelect.NextCar");
		Player.AddToGoldBar (50);  // the sixth car's price (set past play)
		Tap ("CarSelectionScreen.BuyCar");
		Tap ("CarSelectionScreen.SelectVehicle");
		Assert.True (CarSelectionScreen.m_Instance.weaponSelectPanel.activeSelf);

		// A restart from the save made after the victory comes back to C3.
		Host.Reset ();
		Boot ();
		Tap ("MenuMain.ToCareerMode");
		Wait (3f);
		Assert.Equal (Career.m_C3, Career.m_CurrentChampionship);
		Assert.Equal (3, Career.competitionNo);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void AChampionshipRunsThroughItsRacesToTheVictoryScreenAndIsRepeated ()
	{
		StartCareer ();
		ChooseChampionshipCar ();
		while (!Career.m_CR)
			RaceFromHub (2);
		// A cup race in 2nd: 8 points, the prize less the scout's 5%, then the standings, where the
		// player ties with the winner's 10 and takes the lower row.
		Career.overallChampScores [0] = 2;  // a point table carried over (set past play)
		float before = Player.NetWorth ();
		Tap ("CareerControl.ToNextRace");
		Wait (3f);
		FinishRace (2);
		Assert.Equal ("Finished 2nd", RaceUI.Instance.raceCompleteText.text);
		Wait (2.5f);
		Assert.Equal ("Race", RaceUI.Instance.headerText.text);
		Assert.Equal ("Unforgiven", RaceUI.Instance.pos2Name.text);
		Assert.Equal ("8", RaceUI.Instance.pos2points.text);
		Assert.Equal ("131", RaceUI.Instance.raceBonusText.text);  // 138 less 5%
		Assert.Equal (before + 131, Player.NetWorth ());
		Tap ("CareerManager.MainStandingsF");
		Wait (1.5f);
		Assert.Equal ("Standings", RaceUI.Instance.headerText.text);
		Assert.Equal ("Unforgiven", RaceUI.Instance.pos2Name.text);
		Assert.Equal (new[] { "10", "10" }, new[] { RaceUI.Instance.pos1points.text, RaceUI.Instance.pos2points.text });
		Tap ("RaceGameController.Next");
		Wait (3f);

		// Second overall: the championship is to be repeated.
		PlayChampionship (2);
		Assert.Equal ("2", Victory.posText.text);
		Assert.Equal ("550", Victory.rewardCoinText.text);
		Assert.Equal ("Status: Repeat", Victory.statusText.text);
		Assert.Equal (0, Player.ExperienceF ());
		Assert.False (Career.CompletedC1);
		Tap ("VictoryScreen.EnableSponsorRPanel");
		Tap ("VictoryScreen.ResignContract");
		Assert.Equal ("Not yet selected", Hub.vehicleText.text);

		// The repeat: a new car, its first race, and this time the win.
		ChooseChampionshipCar ();
		Assert.Equal (Career.m_C1, Career.m_CurrentChampionship);
		Assert.Equal (1, Career.raceNo);
		float goldBefore = Player.GoldBarWorth ();
		PlayChampionship (1);
		Assert.Equal ("Congratulations!!! Winner of Sankofa Championship", Victory.headerText.text);
		Assert.Equal ("700", Victory.rewardCoinText.text);
		Assert.Equal ("2", Victory.rewardGoldText.text);
		Assert.Equal ("Status: Advance", Victory.statusText.text);
		Assert.Equal (goldBefore + 2 + 10, Player.GoldBarWorth ());  // and 10 for the perfect 50 points
		Assert.Equal (1, Player.ExperienceF ());
		Assert.True (Career.CompletedC1);
		Assert.Equal (Career.m_C2, Career.m_CurrentChampionship);

		// Resigning leaves the back key working again.
		Tap ("VictoryScreen.EnableSponsorRPanel");
		Tap ("VictoryScreen.ResignContract");
		Tap ("CareerControl.BackHandle");
		Wait (3f);
		Assert.Equal (GameScenes.MainMenu, SceneManager.GetActiveScene ().buildIndex);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void ASponsorPaysItsRacesAndTheObjectivesMetAndANewSponsorIsSigned ()
	{
		StartCareer ();
		ChooseChampionshipCar ();
		PlayChampionship (1);

		// Eno Ama's sponsor races in the first championship, less the scout's 5%.
		Assert.Equal (3, sponsorRaces.Count);
		Assert.All (sponsorRaces, r => {
			Assert.Contains (r.sr1, new[] { 182f, 196f, 210f });
			Assert.Equal (Mathf.Round (r.sr1 * 0.95f).ToString (), r.paid);
		});
		// Five cup wins and three sponsor race wins meet all three objectives, each paid.
		var sponsors = Sponsors.m_Instance;
		float before = Player.NetWorth ();
		Tap ("VictoryScreen.EnableSponsorRPanel");
		Assert.Equal ("Eno Ama Network", Victory.sponsorHeaderText.text);
		Assert.Equal (new[] { "Success", "Success", "Success" }, new[] { Victory.obj1Status.text, Victory.obj2Status.text, Victory.obj3Status.text });
		Assert.Equal (sponsors.obj1Reward.ToString (), Victory.obj1Text.text);
		Assert.Equal (before + sponsors.obj1Reward + sponsors.obj2Reward + sponsors.obj3Reward, Player.NetWorth ());

		// To the sponsors: not left without one; Adei signed for the next championship.
		Tap ("VictoryScreen.ToSponsor");
		Assert.True (Hub.sponsorsPanel.activeSelf);
		Assert.True (Hub.su.infoPanel.activeSelf);  // the sponsors' info, this once
		Tap ("SponsorsUI.CloseInfoPanel");
		Tap ("SponsorsUI.Close");
		Assert.True (Hub.sponsorsPanel.activeSelf);
		Assert.True (Hub.su.infoPanel.activeSelf);
		Tap ("SponsorsUI.CloseInfoPanel");
		Tap ("VictoryScreen.ApplyAdei");
		Tap ("SponsorsUI.Close");
		Assert.False (Hub.sponsorsPanel.activeSelf);
		Assert.Equal (sponsors.m_Adei, sponsors.m_CurrentSponsor);
		Assert.Contains (sponsors.obj1, new[] { 42, 44, 46 });
		Tap ("VictoryScreen.ApplyEnoAma");  // one contract a championship
		Assert.Equal ("K-Adei Group OF Companies", GameController.instance.SponsorNameF ());
		Tap ("CareerControl.ToSponsors");
		Assert.False (Hub.su.infoPanel.activeSelf);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void AScoutIsRefusedBelowItsExperienceAndOnceHiredTakesItsCutAndGivesItsDiscount ()
	{
		StartCareer ();
		Tap ("CareerControl.ToScouts");
		Tap ("Scouts.HireSampana");
		Assert.Equal ("You do not have the experience level required to hire Sampana. You need a level 2 experience and above to higher Sampana", Hub.generalInfoText.text);
		Assert.Equal (5, GameController.instance.CurrentScoutF ());
		Tap ("CareerControl.Close");

		Player.AddToExperience (2);  // two championships won: Sampana's level
		Tap ("CareerControl.ToScouts");
		Tap ("Scouts.HireSampana");
		Assert.Equal ("Sampana", Hub.scoutsText.text);
		Tap ("CareerControl.Close");

		Tap ("CareerControl.ToCarSelectionScreen");
		Wait (3f);
		Tap ("CarSelectionScreen.ToCarUpgrade");
		Assert.Equal ("10% Discount", CarSelectionScreen.m_Instance.carUpDiscountText.text);
		Tap ("CarSelectionScreen.BackFromCarUpgrade");
		Tap ("CarSelectionScreen.BuyCar");
		Tap ("CarSelectionScreen.SelectVehicle");
		Tap ("CarSelectionScreen.ChooseWeaponAndMoveOn");
		Wait (3f);
		RaceFromHub (1);
		Assert.True (Player.grossIncomeEarned > 0);
		Assert.Equal (Mathf.Round (Player.grossIncomeEarned * 0.9f), Player.netIncomeEarned);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void ALawyerIsHiredWithCoinsAndWithGoldAndRefusedWhenShort ()
	{
		StartCareer ();
		Tap ("CareerControl.ToLawyers");
		Tap ("Lawyers.HireBerko");
		Assert.StartsWith ("You do not have enough gold bars to hire Berko", Hub.generalInfoText.text);
		Assert.False (GameController.instance.HasLawyerF ());
		Tap ("CareerControl.Close");

		Player.AddToNetWorth (35000);
		Player.AddToGoldBar (20);
		Tap ("Lawyers.HireAgoroMoney");
		Assert.Equal ("Lawyers", Hub.generalInfoHeaderText.text);
		Assert.Equal ("You just hired the services of Lawyer Agoro to represent you in your pending case with the Disciplinary Committee", Hub.generalInfoText.text);
		Assert.Equal (5, Lawyers.m_Instance.CurrentLawyer ());
		Assert.Equal (0, Player.NetWorth ());
		Tap ("CareerControl.Close");
		Tap ("Lawyers.HireBerko");
		Assert.Equal (1, Lawyers.m_Instance.CurrentLawyer ());
		Assert.True (Lawyers.m_Instance.HasLawyer ());
		Assert.Equal (0, Player.GoldBarWorth ());
		Assert.Empty (Host.Errors);
	}

	/// <summary>
	/// A career whose dealings with the betting fraternity left that penalty and that money given,
	/// raced until the committee has charged the player, then one race more to the sentence.
	/// </summary>
	void RaceToTheSentence (int seed, float penalty, bool freeLawyer = false)
	{
		Random.InitState (seed);
		StartCareer ();
		ChooseChampionshipCar ();
		if (freeLawyer)
			PlayerGifts.instance.AddToFreeLawyer ();  // as the vault gives it
		BettingFraternity.m_Instance.SetOverallPenalty (penalty);
		BettingFraternity.m_Instance.totalAmountOfMoneyGiven = 1000;
		for (int race = 0; race < 8 && !DC.InvestigationsStartedF (); race++)
			RaceFromHub (1);
		Assert.Equal ("Scout: DC Investigations", Hub.generalInfoHeaderText.text);
		Tap ("CareerControl.Close");
		for (int race = 0; race < 8 && !DCUI.m_Instance.m_ChargedPanel.activeSelf; race++)
			RaceFromHub (1);
		Assert.True (DC.BeenCharged ());
		Assert.StartsWith ("Upon Investigations", DCUI.m_Instance.m_ChargedPanelText.text);
	}

	[Fact]
	public void AnInvestigationLeadsToAChargeAndAFineThatIsPaid ()
	{
		RaceToTheSentence (2, 45);
		Assert.True (DCUI.m_Instance.multipleBtnsOne.activeSelf);  // no free lawyer held
		Tap ("DCUI.Close");
		Career.breakPoints [3] = Career.raceNo;  // a one-on-one drawn after the charged race (set past play)
		RaceFromHub (1);
		Tap ("OneOnOneScreen.DeclineChallenge");
		Assert.Equal ("Punishment: 4 races without weapons and a -50% starting health or a fine of 1500 gold coins", DCUI.m_Instance.m_InfoPanelText.text);
		Assert.True (DC.BeenFined ());
		Assert.True (DC.ResourcesSanctioned ());
		Tap ("DCUI.Close");
		// The sanctioned car starts its race with half of its grade's 175 health.
		RaceFromHub (1, () => Assert.Equal (87.5f, SpawnController.Instance.GetAllSpawnedPlayers () [0].GetComponent<PlayerHealth> ().currentHealth));

		Tap ("CareerControl.ToBank");
		Player.TakeFromNetWorth (Player.NetWorth ());
		Tap ("BankUI.PayDCFine");
		Assert.Equal ("You do not have enough gold coins to pay fine", BankUI.instance.msgPanelText.text);
		Player.AddToNetWorth (1600);
		Tap ("BankUI.PayDCFine");
		Assert.Equal ("Fine Paid. Punishment completed.", BankUI.instance.msgPanelText.text);
		Assert.Equal (100, Player.NetWorth ());
		Assert.Equal ("Disciplinary Committee Fine : 0", BankUI.instance.dcFineText.text);
		Assert.False (DC.BeenFined ());
		Assert.False (DC.ResourcesSanctioned ());
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void APenaltyInTheSeventhBandGetsTheSeventhSentence ()
	{
		RaceToTheSentence (2, 65);
		Tap ("DCUI.Close");
		RaceFromHub (1);
		Assert.StartsWith ("Punishment: 6 races without weapons, -60% starting health", DCUI.m_Instance.m_InfoPanelText.text);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void AHeavyChargeWithFreeLegalHelpStillEmbargoesThePlayerAndRestartsTheCompetition ()
	{
		// With this draw the verdict falls on a declined one-on-one, which moves the committee on as
		// a race does.
		RaceToTheSentence (1, 95, true);
		Assert.True (DCUI.m_Instance.multipleButtonsTwo.activeSelf);
		Tap ("DCUI.UseFreeLegal");
		Assert.Equal (4, Lawyers.m_Instance.CurrentLawyer ());
		Tap ("DCUI.Close");
		RaceFromHub (1);
		Assert.EndsWith ("New Punishment : 3 race(s) without weapons, -45% starting health and pay a fine of 1500 gold coins  .Restarting of competition required.", DCUI.m_Instance.m_InfoPanelText.text);
		Assert.True (Player.PlaceEmbargoF ());
		Tap ("DCUI.Close");

		Tap ("CareerControl.ToLawyers");
		Tap ("Lawyers.HireBerko");
		Assert.Equal ("You have an embargo placed on you. Hence you cannot hire a lawyer.", Hub.generalInfoText.text);
		Tap ("CareerControl.Close");
		Tap ("CareerControl.ToNextRace");  // the competition starts again
		Assert.True (Hub.sponsorsPanel.activeSelf);
		Assert.False (GameController.instance.hasChampionshipPlayer);
		Assert.Empty (Host.Errors);
	}
}
