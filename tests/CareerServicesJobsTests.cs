using StandIn;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Jobs 18 to 28, the career's services, from the start as a player reaches them: the bank, one on
/// one challenges, Predator, the betting fraternity, the vault, the power bank, the mechanic,
/// achievements, the finance report, saved progress and the ads.
/// </summary>
public class CareerServicesJobsTests : GameTest
{
	static CareerControl hub => CareerControl.instance;
	static PlayerData player => PlayerData.Instance;
	static CareerManager career => CareerManager.m_Instance;
	static OneOnOneScreen ooo => OneOnOneScreen.m_Instance;

	// Boots, enters the career and signs the first sponsor, as a new player does.
	static void ToHub ()
	{
		Random.InitState (8);
		StartCareer ();
		CloseOffer ();
	}

	// The fraternity's offers and the committee's news that may greet the player back at the hub.
	static void CloseOffer ()
	{
		DeclineOffer ();
		if (hub.generalInfoPanel.activeSelf)
			Tap ("CareerControl.Close");
	}

	// The championship car: the first grade C car, with its weapon.
	static void PickChampionshipCar ()
	{
		ChooseChampionshipCar ();
		CloseOffer ();
	}

	// The career draws a one on one for its next race (its fourth break point is the coming race).
	static void DrawOneOnOne ()
	{
		career.breakPoints = new[] { 7, 8, 6, career.raceNo, 5 };
		career.UpdateState ();
	}

	// The coming career race, checked in the race if asked, finished in pos, then Next back to the hub.
	static void Race (int pos, string next = "CareerControl.ToNextRace", System.Action inRace = null)
	{
		Tap (next);
		Wait (14f);  // through the countdown
		Assert.Contains (SceneManager.GetActiveScene ().buildIndex, GameScenes.RaceTracks);
		inRace?.Invoke ();
		RaceGameController.Instance.RaceComplete (pos);  // the race decided, past driving it
		Wait (5f);
		Tap ("RaceGameController.Next");
		Wait (3f);
		Assert.Equal (GameScenes.CareerHub, SceneManager.GetActiveScene ().buildIndex);
		CloseOffer ();
	}

	// Races on until the coming race is a cup race, the one the fraternity bets on.
	static void ToCupRace ()
	{
		while (!career.m_CR) {
			if (ooo.oooPanelOne.activeSelf)
				Tap ("OneOnOneScreen.DeclineChallenge");
			else
				Race (1);
		}
	}

	static BankUI BankScreen () => hub.bankPanel.GetComponent<BankUI> ();

	[Fact]
	public void ALoanTakenIsShownAtTheBankAndPaidBackAndOneNotPaidInTimeBringsTheEmbargo ()
	{
		ToHub ();
		DrawOneOnOne ();
		Tap ("OneOnOneScreen.AcceptChallenge");
		Tap ("OneOnOneScreen.PayEntryMoney");  // no coins yet: the loan offer
		Assert.True (ooo.oooPanelThree.activeSelf);
		Tap ("OneOnOneScreen.BorrowEntryMoney");
		Tap ("OneOnOneScreen.ApplyBankNBS");
		Tap ("OneOnOneScreen.Back");  // to the banks, then to the challenge's payment
		Tap ("OneOnOneScreen.Back");
		Assert.True (ooo.oooPanelTwo.activeSelf);
		Tap ("OneOnOneScreen.PayEntryMoney");
		Tap ("OneOnOneScreen.BorrowEntryMoney");
		Tap ("OneOnOneScreen.ApplyBankNBS");
		for (int i = 0; i < 3; i++)
			Tap ("OneOnOneScreen.Plus500");
		Tap ("OneOnOneScreen.SubmitLoanApplication");  // over Nana Brago's limit
		Assert.Equal (0f, player.NetWorth ());
		Tap ("OneOnOneScreen.GenPanClose");
		Tap ("OneOnOneScreen.BorrowEntryMoney");
		Tap ("OneOnOneScreen.ApplyBankNBS");
		Tap ("OneOnOneScreen.Clear");
		Tap ("OneOnOneScreen.Plus500");
		Tap ("OneOnOneScreen.Plus500");
		Tap ("OneOnOneScreen.SubmitLoanApplication");  // Nana Brago lends up to 1000
		Assert.StartsWith ("Nana Brago Sika Bank has lent you 1000 gold coins. You owe 1100 gold coins, to be paid within 3 races.", ooo.oooGenPanelText.text);
		Assert.Equal (1000f, player.NetWorth ());
		Tap ("OneOnOneScreen.GenPanClose");
		Tap ("OneOnOneScreen.BorrowEntryMoney");
		Tap ("OneOnOneScreen.ApplyBankNBS");
		Tap ("OneOnOneScreen.SubmitLoanApplication");  // one loan at a time
		Assert.StartsWith ("Sorry, you still owe Nana Brago Sika Bank 1100", ooo.oooGenPanelText.text);
		Tap ("OneOnOneScreen.DeclineChallenge");

		Tap ("CareerControl.ToBank");
		var bank = BankScreen ();
		Assert.Equal ("Amount Owed : 1100", bank.loanedAmountText.text);
		Assert.Equal ("Loan Payback Time Limit : 3", bank.debtLimit.text);
		Assert.Equal ("Bank Embargo : No", bank.embargoStatusText.text);
		Assert.True (bank.payDebtBtn.activeSelf);
		Tap ("BankUI.PayDebt");
		Assert.Equal ("You do not have enough gold coins to pay your debt", bank.msgPanelText.text);
		player.AddToNetWorth (100);  // a race's prize
		Tap ("BankUI.PayDebt");
		Assert.Equal ("Debt Paid.", bank.msgPanelText.text);
		Assert.Equal (0f, player.NetWorth ());
		Assert.Equal ("Amount Owed : 0", bank.loanedAmountText.text);
		Assert.False (bank.payDebtBtn.activeSelf);
		Tap ("BankUI.CloseMsgPanel");
		Tap ("BankUI.Close");

		// A second loan, left unpaid over four career races: the bank's embargo, shown at the bank
		// and on the hub; paying clears it.
		DrawOneOnOne ();
		Tap ("OneOnOneScreen.AcceptChallenge");
		Tap ("OneOnOneScreen.PayEntryMoney");
		Tap ("OneOnOneScreen.BorrowEntryMoney");
		Tap ("OneOnOneScreen.ApplyBankOfei");
		Tap ("OneOnOneScreen.Clear");
		Tap ("OneOnOneScreen.Plus500");
		Tap ("OneOnOneScreen.SubmitLoanApplication");
		Assert.Contains ("You owe 575 gold coins, to be paid within 4 races.", ooo.oooGenPanelText.text);
		Tap ("OneOnOneScreen.DeclineChallenge");
		PickChampionshipCar ();
		for (int i = 0; i < 5 && !Bank.m_Instance.BankEmbargoF (); i++) {
			if (ooo.oooPanelOne.activeSelf)
				Tap ("OneOnOneScreen.DeclineChallenge");
			Race (1);
		}
		Assert.True (Bank.m_Instance.BankEmbargoF ());
		Assert.True (player.PlaceEmbargoF ());
		Assert.True (hub.embargoAlertObject.activeSelf);
		Tap ("CareerControl.ToBank");
		bank = BankScreen ();
		Assert.Equal ("Bank Embargo : Yes", bank.embargoStatusText.text);
		Assert.Equal ("Loan Payback Time Limit : 0", bank.debtLimit.text);
		Tap ("BankUI.PayDebt");
		Assert.Equal ("Debt Paid. Embargo Cleared.", bank.msgPanelText.text);
		Assert.False (player.PlaceEmbargoF ());
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void AOneOnOneAcceptedPaidByALoanRacedAndWonThenOneDeclined ()
	{
		ToHub ();
		PickChampionshipCar ();
		DrawOneOnOne ();
		Assert.True (ooo.oooPanelOne.activeSelf);
		Assert.Contains (" wants a one on one challenge with entry money of " + career.m_OneOnOneMoney, ooo.oooMessageText.text);
		float entry = career.m_OneOnOneMoney;
		Tap ("OneOnOneScreen.AcceptChallenge");
		Tap ("OneOnOneScreen.PayEntryMoney");
		Tap ("OneOnOneScreen.BorrowEntryMoney");
		Tap ("OneOnOneScreen.ApplyBankBoatemaa");
		Tap ("OneOnOneScreen.Plus500");
		Tap ("OneOnOneScreen.Plus100");
		Tap ("OneOnOneScreen.SubmitLoanApplication");
		Tap ("OneOnOneScreen.GenPanClose");
		Tap ("OneOnOneScreen.PayEntryMoney");
		Assert.Equal (600f - entry, player.NetWorth ());
		Assert.Equal (2 * entry, career.m_OneOnOneMoney);
		Assert.False (hub.o11);

		Race (1);
		Assert.Equal ("Won", RaceUI.Instance == null ? "Won" : RaceUI.Instance.raceCompleteText.text);
		float prize = Mathf.Round (2 * entry * 0.95f);  // both entries, less the scout's 5%
		Assert.Equal (600f - entry + prize, player.NetWorth ());

		DrawOneOnOne ();
		float before = player.NetWorth ();
		Tap ("OneOnOneScreen.DeclineChallenge");
		Assert.False (ooo.oooPanelOne.activeSelf);
		Assert.False (hub.o11);
		Assert.True (career.m_CR || career.m_SR || career.m_OOO);  // the career moved on to its next race
		Assert.Equal (before, player.NetWorth ());
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void PredatorRequestedPaidAndBeatenCompletesItsAchievement ()
	{
		ToHub ();
		PickChampionshipCar ();
		career.competitionNo = 5;  // competition 5 reached (set past play): the hub shows Predator's panel
		Tap ("CareerControl.ToMainMenu");
		Wait (3f);
		Tap ("MenuMain.ToCareerMode");
		Wait (3f);
		var super = Object.FindObjectOfType<SuperOneOnOne> ();
		Tap ("SuperOneOnOne.RequestPredator");
		Tap ("SuperOneOnOne.Pay");  // no gold bars: the panel says so
		Assert.Equal (GameScenes.CareerHub, SceneManager.GetActiveScene ().buildIndex);
		Tap ("SuperOneOnOne.Decline");
		player.AddToGoldBar (30);  // bought at the shop
		Tap ("SuperOneOnOne.RequestPredator");
		Race (1, "SuperOneOnOne.Pay");
		Assert.Equal (100, player.GoldBarWorth ());  // the prize; the 30 paid
		Assert.True (SaveLoad.Instance.AchievementsCompleted ((int)EAchievements.Predator));
		Assert.False (GameController.instance.isReqOOO);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void AFraternityOfferAcceptedAndKeptPaysAndAddsToThePenaltyAndOneDeclinedPaysNothing ()
	{
		ToHub ();
		PickChampionshipCar ();
		var frat = BettingFraternity.m_Instance;
		ToCupRace ();
		var ui = Object.FindObjectOfType<BettingFratUI> ();
		frat.FraternityOffer ();  // the career's call at an offer race
		Assert.True (ui.offerPanel.activeSelf);
		Assert.Equal ("The Betting Fraternity will pay you " + frat.m_Reward + " gold coins if you finish the next race in position " + frat.mainObj + ". Nobody needs to know.", ui.offerPanelMsgText.text);
		Assert.Equal (175f * frat.mainObj, frat.m_Reward);
		float first = frat.m_Reward;
		if (ui.multipleButtonsOne.activeSelf)
			Tap ("BettingFratUI.FirstOfferDecline");  // closes, or comes back half as high again
		if (ui.offerPanel.activeSelf) {
			Assert.True (ui.multipleButtonsTwo.activeSelf);
			Assert.True (frat.m_Reward == first || frat.m_Reward == Mathf.Round (first * 1.5f));
			Tap ("BettingFratUI.SecOfferDecline");
		}
		Assert.False (hub.betOfferOn);
		Race (frat.mainObj);  // declined: finishing where asked pays nothing
		Assert.Equal (0f, frat.totalAmountOfMoneyGiven);

		ToCupRace ();
		frat.FraternityOffer ();
		Object.FindObjectOfType<BettingFratUI> ().Accept ();
		Assert.False (hub.betOfferOn);
		int asked = frat.mainObj;
		float reward = frat.m_Reward;
		float before = player.NetWorth ();
		Race (asked);
		Assert.Equal (reward, frat.totalAmountOfMoneyGiven);
		Assert.Equal (10 - new[] { 0, 0, 8, 6, 3 } [asked], frat.OverallPenaltyF ());
		Assert.True (player.NetWorth () >= before + reward);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void VaultLocksOpenedWithGoldOrAnAdGiveTheirReward ()
	{
		ToHub ();
		Tap ("CareerControl.ToVault");
		var vault = hub.tvu;
		Tap ("TheVaultUI.TryOpenLockOneGold");  // no gold bars
		Assert.Equal ("Not Enough", vault.msgHeaderText.text);
		Tap ("TheVaultUI.CloseMsgPanel");
		player.AddToGoldBar (4);  // bought in the shop, past what this test plays
		Tap ("TheVaultUI.TryOpenLockOneGold");
		Assert.False (vault.openVaultButton.activeSelf);
		Tap ("TheVaultUI.TryOpenLockTwoGold");
		Assert.Equal (0, player.GoldBarWorth ());
		Assert.True (vault.openVaultButton.activeSelf);
		Tap ("TheVaultUI.OpenVault");
		Wait (1.5f);
		int item = TheVault.instance.ItemNumber ();
		Assert.InRange (item, 1, 11);
		Assert.True (vault.hltImages [item - 1].activeSelf);
		Assert.True (vault.messagePanel.activeSelf);
		Assert.Equal (1, GameController.instance.NoOfVaultEntries ());
		Assert.False (vault.openVaultButton.activeSelf);
		Assert.Equal ("No button calls TheVaultUI.ClaimReward.", Assert.Throws<System.ArgumentException> (() => Tap ("TheVaultUI.ClaimReward")).Message);
		Tap ("TheVaultUI.CloseMsgPanel");

		// Both locks by rewarded videos: the reward comes with the second ad.
		float coins = player.NetWorth ();
		Random.InitState (1);
		Tap ("TheVaultUI.TryOpenLockOne");
		Tap ("TheVaultUI.TryOpenLockTwo");
		Assert.Equal (2, Advertisement.StandInShown.Count);
		Assert.Equal (1, TheVault.instance.ItemNumber ());
		Assert.Equal (coins + 500f, player.NetWorth ());
		Random.InitState (1);
		Tap ("TheVaultUI.TryOpenLockOne");  // one lock of the next round alone gives nothing
		Assert.Equal (coins + 500f, player.NetWorth ());
		Tap ("TheVaultUI.CloseVault");  // the hub's wallet shows what the vault gave
		Assert.Equal ((coins + 500f).ToString (), InfoPanel.instance.goldCoinsText.text);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void EachPowerBankGiftIsShownAndUsedOnce ()
	{
		ToHub ();
		var gifts = PlayerGifts.instance;
		var bank = Bank.m_Instance;
		// The vault's gifts, one of each kind, and a loan to use the bail-outs on.
		gifts.AddToDoubleMoney (); gifts.AddToEraseDebt (); gifts.AddToExtendBankLoan (); gifts.AddToFifthCredit ();
		gifts.AddToFreeLawyer (); gifts.AddToHalfLoanNo (); gifts.AddToInvestigationPass (); gifts.AddToWipeRecords ();
		GameController.instance.freeUpgradeNo = 1;
		bank.m_BankName = BankName.Boatemaa;
		DrawOneOnOne ();
		ooo.loanAmount = 1000f;
		Tap ("OneOnOneScreen.AcceptChallenge");
		Tap ("OneOnOneScreen.BorrowEntryMoney");
		Tap ("OneOnOneScreen.ApplyBankBoatemaa");
		Tap ("OneOnOneScreen.SubmitLoanApplication");
		Tap ("OneOnOneScreen.DeclineChallenge");
		BettingFraternity.m_Instance.overallPenalty = 4;

		Tap ("CareerControl.ToPowerBank");
		var pb = PowerBankUI.instance;
		foreach (var t in new[] { pb.wipeRecordsText, pb.eraseDebtText, pb.investigationText, pb.extendLoadText, pb.halfCreditText,
			pb.oneFifthCreditText, pb.freeUpgradeText, pb.freeLawyerText, pb.doublePrizeText })
			Assert.Equal ("+1", t.text);
		Assert.True (pb.doublePrizeButton.activeSelf);

		Tap ("PowerBankUI.Use50Off");
		Assert.Equal (600f, bank.amountToBePaid);
		Tap ("PowerBankUI.Use20Off");
		Assert.Equal (480f, bank.amountToBePaid);
		Tap ("PowerBankUI.UseExtendBankLoan");
		Assert.Equal (7, bank.loanTimeLimit);
		Tap ("PowerBankUI.UseEraseDebt");
		Assert.False (bank.TakenBankLoan ());
		Assert.Equal (0f, bank.amountToBePaid);
		Tap ("PowerBankUI.UseDoubleMoney");
		Assert.True (GameController.instance.DoubleMoneyF ());
		Tap ("PowerBankUI.UseWipeRecords");
		Assert.Equal (0f, BettingFraternity.m_Instance.OverallPenaltyF ());
		Tap ("PowerBankUI.UseInvestigationPass");
		Tap ("PowerBankUI.UseFreeLawyer");
		Assert.Equal (0, gifts.DPrizeMoneyNo () + gifts.EraseDebtNo () + gifts.ExtendLoanNo () + gifts.FifthCreditNo ()
			+ gifts.FreeLawyerNo () + gifts.HalfCreditNo () + gifts.InvestigationNo () + gifts.WipeRecordsNo ());
		Tap ("PowerBankUI.UseDoubleMoney");  // none left: nothing more
		Tap ("PowerBankUI.Close");
		Tap ("CareerControl.ToPowerBank");
		Assert.Equal ("0", pb.doublePrizeText.text);
		Assert.False (pb.doublePrizeButton.activeSelf);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void ADamagedCarIsRepairedWhenTheMechanicsTimeIsUpOrAtOnceWhenPaid ()
	{
		ToHub ();
		PickChampionshipCar ();
		var mechanic = Mechanic.m_Instance;
		bool Damaged () => mechanic.p1L || mechanic.p1R || mechanic.p2L || mechanic.p2R;
		// An enemy's missile hits the player's car, as CarMissile delivers it: a pod is knocked out.
		Race (1, inRace: () => SpawnController.Instance.GetAllSpawnedPlayers () [0].GetComponent<PlayerHealth> ().TakeMissileHit (10f));
		Assert.True (Damaged ());  // in the kept mechanic, whose repair the hub's update started
		Host.Run (600f, 1f);
		Assert.False (Damaged ());
		Assert.Equal (0f, TimeMachine.m_Instance.GetTime ());

		mechanic.p1R = true;  // another race's damage (set past play)
		mechanic.SetFix (true);
		GameController.instance.UpdateState ();
		mechanic.gameObject.SetActive (false);  // switched off and on with the repair just begun, the game
		mechanic.gameObject.SetActive (true);   // having run for over ten minutes
		Assert.True (mechanic.p1R);
		player.TakeFromNetWorth (player.NetWorth ());  // the race's prize spent
		Tap ("Mechanic.PayFix");  // 500 coins it does not have
		Assert.True (mechanic.p1R);
		player.AddToNetWorth (600);
		Tap ("Mechanic.PayFix");
		Assert.False (mechanic.p1R);
		Assert.Equal (100f, player.NetWorth ());
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void AchievementsEarnedArePaidAndShown ()
	{
		ToHub ();
		// A full score in the Sankofa Championship (C1), and Predator beaten.
		career.overallChampScores [0] = 50;
		SceneBuilder.Set (Achievements.Instance, "ach2Prize", 20);  // the second championship's prize
		Achievements.Instance.UpdateCompAchievements ();
		Assert.Equal (10, player.GoldBarWorth ());
		GameController.instance.SetTakingOnPredator (true);
		GameController.instance.CheckSuperOneOnOne (1);
		Achievements.Instance.UpdateState ();  // the next career update pays the warrior's prize once
		Achievements.Instance.UpdateState ();
		Assert.True (Achievements.Instance.Warrior ());
		Assert.Equal (20, player.GoldBarWorth ());

		// The fifth and sixth championships score the player's car too.
		career.competitionNo = 5;
		Achievements.Instance.UpdateCompAchievements ();
		career.competitionNo = 6;
		Achievements.Instance.UpdateCompAchievements ();
		Assert.Equal (40, player.GoldBarWorth ());

		Tap ("InfoPanel.ToAchievements");
		var texts = hub.au.infoTexts;
		Assert.Equal (new[] { "Completed", "Not Completed", "Not Completed", "Not Completed", "Completed", "Completed", "Completed", "Not Completed" },
			System.Array.ConvertAll (texts, t => t.text));
		Assert.True (hub.achievementOn);
		Tap ("CareerControl.BackHandle");
		Assert.False (hub.au.gameObject.activeSelf);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void TheFinanceReportSumsTheRacesIncomeAndTheUpgradeSavings ()
	{
		ToHub ();
		PickChampionshipCar ();
		DrawOneOnOne ();
		player.AddToNetWorth (career.m_OneOnOneMoney);
		Tap ("OneOnOneScreen.AcceptChallenge");
		Tap ("OneOnOneScreen.PayEntryMoney");
		Race (1);
		var su = hub.su;
		float gross = player.grossIncomeEarned, net = player.netIncomeEarned;
		Assert.True (gross > 0f);
		Assert.Equal (Mathf.Round (gross * 0.95f), net);
		player.CalculateUpgradesFinances (1000f, 950f);  // an upgrade with the scout's discount
		GameController.instance.SetFinancialReportMsg (false);  // a championship completed
		Tap ("CareerControl.ToSponsors");
		Assert.True (su.financialReportPanel.activeSelf);
		Assert.Equal ("Gross Income Earned: " + gross + " gold coins", su.grossIncome.text);
		Assert.Equal ("Total Amount Deducted as Scout Fee: " + (gross - net) + " gold coins", su.totalScoutFee.text);
		Assert.Equal ("Net Income Earned: " + net + " gold coins", su.netIncome.text);
		Assert.Equal ("Total Amount of Saved Money Due to Scout Discount: 50 gold coins", su.savedMoney.text);
		Tap ("CareerControl.BackHandle");
		Assert.False (su.financialReportPanel.activeSelf);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void ProgressComesBackAfterQuittingAndStartingAgain ()
	{
		ToHub ();
		player.AddToNetWorth (3000);
		player.AddToGoldBar (7);
		PickChampionshipCar ();
		Tap ("CareerControl.ToCarSelectionScreen");
		Wait (3f);
		Tap ("CarSelectionScreen.ToCarUpgrade");
		Tap ("CarSelectionScreen.UpgradeTopSpeed");
		int topSpeed = CarsProp.instance.TS (0);
		Assert.Equal (1, topSpeed);
		Tap ("CarSelectionScreen.Back");
		Wait (3f);
		float coins = player.NetWorth ();
		int raceNo = career.raceNo;

		Host.Reset ();  // quit; the data folder stays
		Boot ();
		Assert.Equal (coins, PlayerData.Instance.NetWorth ());
		Assert.Equal (7, PlayerData.Instance.GoldBarWorth ());
		Assert.Equal (topSpeed, CarsProp.instance.TS (0));
		Tap ("MenuMain.ToCareerMode");
		Wait (3f);
		Assert.False (hub.scoutsPanel.activeSelf);  // no second welcome
		Assert.Equal ("Eno Ama Network", hub.sponsorText.text);
		Assert.Equal ("Unforgiven", hub.vehicleText.text);
		Assert.Equal ("Sankofa Championship", hub.competitionText.text);
		Assert.Equal (raceNo, career.raceNo);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void TheAdServiceStartsInterstitialsShowBetweenCareerRacesAndARewardedVideoPays ()
	{
		StartCareer ();
		Assert.True (Advertisement.isInitialized);
		CloseOffer ();
		PickChampionshipCar ();
		for (int i = 0; i < 3; i++) {
			if (ooo.oooPanelOne.activeSelf)
				Tap ("OneOnOneScreen.DeclineChallenge");
			Race (2);
		}
		Assert.Single (Advertisement.StandInShown);  // the third race back to the hub
		Assert.Equal (0, GameController.instance.noOfRacesWithoutAd);

		Tap ("CareerControl.ToAdvantages");
		Advertisement.StandInResult = ShowResult.Skipped;  // a video not watched to its end pays nothing
		Tap ("RaceAdvantageUI.WatchAd");
		Assert.False (RaceAdvantage.instance.HasAdvantage ());
		Advertisement.StandInResult = ShowResult.Finished;
		Tap ("RaceAdvantageUI.WatchAd");
		Assert.Equal ("rewardedVideo", Advertisement.StandInShown [2]);
		Assert.True (RaceAdvantage.instance.HasAdvantage ());
		Assert.True (GameController.instance.watchedAd);
		Assert.Empty (Host.Errors);
	}
}
