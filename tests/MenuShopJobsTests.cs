using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Jobs 1 to 5: the main menu, graphics quality and music, the shop and wallet, the in-app packs and the
/// quick race's car selection, played from the start as the example does.
/// </summary>
public class MenuShopJobsTests : GameTest
{
	static T Find<T> () where T : Object
	{
		return Object.FindObjectOfType<T> ();
	}

	// Beginner from the main menu, on to car selection.
	static CarSelectionScreen ToCarSelection ()
	{
		Boot ();
		Tap ("MenuMain.ToQuickRaceMode");
		Tap ("MenuMain.Beginner");
		Wait (3f);
		Assert.Equal (GameScenes.CarSelection, SceneManager.GetActiveScene ().buildIndex);
		return CarSelectionScreen.m_Instance;
	}

	// Job 1
	[Fact]
	public void MainMenuPanelsBackAndQuit ()
	{
		Boot ();
		var menu = Find<MenuMain> ();
		Assert.True (menu.UIElements.activeSelf);
		Assert.True (File.Exists (Path.Combine (dataDir, "SL.dat")));  // saved as the menu came up

		Tap ("MenuMain.ToShop");
		Assert.True (menu.shop.activeSelf);
		Tap ("MenuMain.BackHandle");  // the back key closes the shop over the menu
		Assert.False (menu.shop.activeSelf);
		Assert.True (menu.UIElements.activeSelf);

		Tap ("MenuMain.ToSettings");
		Assert.True (menu.settings.activeSelf);
		Tap ("MenuMain.Back");
		Assert.False (menu.settings.activeSelf);
		Assert.True (menu.UIElements.activeSelf);

		Tap ("MenuMain.ToShop");
		Assert.True (menu.shop.activeSelf);
		Tap ("ShopController.Close");
		Assert.False (menu.shop.activeSelf);
		Tap ("MenuMain.ToUIElements");

		Tap ("MenuMain.ToQuickRaceMode");
		Assert.True (menu.quickRace.activeSelf);
		Assert.False (menu.UIElements.activeSelf);
		Tap ("MenuMain.BackHandle");  // the back key steps back from an open window
		Assert.False (menu.quickRace.activeSelf);
		Assert.True (menu.UIElements.activeSelf);
		Assert.False (Host.QuitRequested);
		Tap ("MenuMain.BackHandle");  // nothing open: back quits
		Assert.True (Host.QuitRequested);
		Assert.Empty (Host.Errors);
	}

	// Job 2
	[Fact]
	public void QualityKeptAcrossRunsAndTheMenuMusicPlays ()
	{
		Boot ();
		Wait (0.5f);
		Assert.Equal (1, QualitySettings.GetQualityLevel ());  // Better until the player picks
		var music = MusicManager.Instance.GetComponentInChildren<AudioSource> ();
		Assert.True (music.isPlaying);
		Assert.Equal (1f, music.volume, 3);  // faded in

		Tap ("MenuMain.ToSettings");
		Tap ("SetiingsEnable.SetQualityGood");
		Assert.Equal (0, QualitySettings.GetQualityLevel ());
		Tap ("SetiingsEnable.SetQualityBest");
		Assert.Equal (2, QualitySettings.GetQualityLevel ());
		Tap ("MenuMain.Back");
		Tap ("MenuMain.ToQuickRaceMode");
		Tap ("MenuMain.Beginner");
		Wait (3f);
		Assert.False (music.isPlaying);  // the menu music stops as the menu is left
		Assert.Empty (Host.Errors);

		Host.Reset ();  // a second run on the same data folder
		Boot ();
		Assert.Equal (2, QualitySettings.GetQualityLevel ());
		Assert.True (MusicManager.Instance.GetComponentInChildren<AudioSource> ().isPlaying);
		Assert.Empty (Host.Errors);
	}

	// Job 3
	[Fact]
	public void ShopTabsAndTheWalletShown ()
	{
		Boot ();
		PlayerData.Instance.m_NetWorth = 12500f;
		PlayerData.Instance.m_GoldBarsWorth = 40;
		PlayerData.Instance.m_Experience = 300;

		Tap ("MenuMain.ToShop");
		var shop = Find<ShopController> ();
		Assert.True (shop.coinShop.activeSelf);  // the shop opens on the coin tab
		Tap ("ShopController.ToGoldShop");
		Assert.True (shop.goldShop.activeSelf);
		Assert.False (shop.coinShop.activeSelf);
		Tap ("ShopController.ToFreeShop");
		Assert.True (shop.freeShop.activeSelf);
		Assert.False (shop.goldShop.activeSelf);
		Tap ("ShopController.Close");

		Tap ("MenuMain.ToCareerMode");
		Wait (3f);
		var info = Find<InfoPanel> ();
		Assert.Equal ("12500", info.goldCoinsText.text);
		Assert.Equal ("40", info.goldBarsText.text);
		Assert.Equal ("300", info.experienceText.text);

		var hubShop = info.shopControl;
		Tap ("InfoPanel.ToGoldShop");
		Assert.True (hubShop.myPanel.activeSelf);
		Assert.True (hubShop.goldShop.activeSelf);
		Assert.False (hubShop.coinShop.activeSelf);
		Tap ("InfoPanel.ToFreeShop");
		Assert.True (hubShop.freeShop.activeSelf);
		Tap ("ShopController.Close");
		Assert.False (hubShop.myPanel.activeSelf);
		Tap ("InfoPanel.ToCoinShop");
		Assert.True (hubShop.coinShop.activeSelf);
		Assert.False (hubShop.freeShop.activeSelf);
		Assert.Empty (Host.Errors);
	}

	// Job 4
	[Fact]
	public void APackIsCreditedOnlyWhenTheStorePays ()
	{
		Boot ();
		var info = Find<InfoPanel> ();
		Tap ("MenuMain.ToShop");
		Tap ("Purchaser.BuyStarterCoinPack");
		Tap ("Purchaser.BuyKiloGold");
		Assert.Equal (0f, PlayerData.Instance.NetWorth ());  // unpaid: nothing credited
		Assert.Equal (0, PlayerData.Instance.GoldBarWorth ());
		Assert.Equal ("0", info.goldCoinsText.text);
		// No button credits money past the store.
		Assert.Throws<System.ArgumentException> (() => Tap ("PlayerData.AddToNetWorth 20000"));
		Assert.Equal (0f, PlayerData.Instance.NetWorth ());

		UnityPurchasing.StandInPays = true;  // this test's own paid answer
		Tap ("Purchaser.BuyStarterCoinPack");
		Assert.Equal (20000f, PlayerData.Instance.NetWorth ());
		Assert.Equal ("20000", info.goldCoinsText.text);
		Tap ("Purchaser.BuyKiloGold");
		Assert.Equal (300, PlayerData.Instance.GoldBarWorth ());
		Assert.Equal ("300", info.goldBarsText.text);

		Tap ("Purchaser.RestorePurchases");  // nothing to restore off Apple's stores
		Assert.Equal (20000f, PlayerData.Instance.NetWorth ());

		// Nor does a tap reach a button the screen hides: Select on a car not bought, Predator before
		// competition 5.
		Tap ("MenuMain.ToQuickRaceMode");
		Tap ("MenuMain.Beginner");
		Wait (3f);
		var hidden = Assert.Throws<System.InvalidOperationException> (() => Tap ("CarSelectionScreen.SelectVehicle"));
		Assert.Equal ("The button calling CarSelectionScreen.SelectVehicle is not shown.", hidden.Message);
		Tap ("CarSelectionScreen.Back");
		Wait (3f);
		Tap ("MenuMain.ToCareerMode");
		Wait (3f);
		hidden = Assert.Throws<System.InvalidOperationException> (() => Tap ("SuperOneOnOne.RequestPredator"));
		Assert.Equal ("The button calling SuperOneOnOne.RequestPredator is not shown.", hidden.Message);
		Assert.Empty (Host.Errors);
	}

	// Job 5
	[Fact]
	public void CarSelectionSelectBuyWithCoinsOrGoldRefusedWithoutMoney ()
	{
		var screen = ToCarSelection ();
		var qr = QuickRaceInfo.instance;
		Assert.Equal ("Unforgiven", screen.carNameText.text);
		Assert.Equal ("0", screen.carPriceText.text);  // a new player's first car
		Tap ("CarSelectionScreen.BuyCar");
		Assert.True (SaveLoad.Instance.HasPurchasedCar (0));
		Tap ("CarSelect.NextCar");
		Assert.Equal ("6000", screen.carPriceText.text);
		Assert.True (screen.buyCarButton.activeSelf);

		Tap ("CarSelectionScreen.BuyCar");  // no coins yet
		Assert.StartsWith ("Sorry, you do not have enough money", qr.infoText.text);
		Assert.True (qr.infoPanel.activeSelf);
		Tap ("QuickRaceInfo.ToShop");  // the warning leads to the shop
		Assert.True (qr.shopPanel.activeSelf);
		UnityPurchasing.StandInPays = true;
		Tap ("Purchaser.BuyStarterCoinPack");
		Tap ("ShopController.Close");
		Tap ("CarSelectionScreen.BuyCar");
		Assert.Equal (14000f, PlayerData.Instance.NetWorth ());
		Assert.Equal ("14000", screen.financeInfo.coinText.text);
		Assert.True (screen.selectCarButton.activeSelf);
		Assert.False (screen.buyCarButton.activeSelf);
		Assert.True (SaveLoad.Instance.HasPurchasedCar (1));

		for (int i = 0; i < 4; i++)
			Tap ("CarSelect.NextCar");
		Assert.Equal ("Fury", screen.carNameText.text);
		Assert.Equal ("50", screen.carPriceText.text);  // a gold bar car
		Assert.True (screen.goldBarImage.activeSelf);
		Tap ("CarSelectionScreen.BuyCar");
		Assert.StartsWith ("Sorry, you do not have enough gold bars", qr.infoText.text);
		Assert.False (SaveLoad.Instance.HasPurchasedCar (5));
		Tap ("QuickRaceInfo.Close");
		Tap ("Purchaser.BuyStarterGold");
		Tap ("CarSelectionScreen.BuyCar");
		Assert.Equal (50, PlayerData.Instance.GoldBarWorth ());
		Assert.Equal ("50", screen.financeInfo.goldText.text);
		Assert.True (SaveLoad.Instance.HasPurchasedCar (5));

		Tap ("CarSelectionScreen.SelectVehicle");
		Assert.True (screen.weaponSelectPanel.activeSelf);
		Assert.Equal ("Primary Weapon One", screen.weaponTypeText.text);
		Tap ("CarSelectionScreen.BackHandle");  // back closes the weapon choice
		Tap ("CarSelectionScreen.DeselectVehicle");
		Assert.False (screen.weaponSelectPanel.activeSelf);
		Assert.Null (CarsContainer.m_Instance.player);
		Assert.Equal (GameScenes.CarSelection, SceneManager.GetActiveScene ().buildIndex);
		Assert.Empty (Host.Errors);
	}

	// The rules these jobs rest on.

	[Fact]
	public void PredatorAndChaosStayLockedUntilBeatenWhateverTheGold ()
	{
		var screen = ToCarSelection ();
		PlayerData.Instance.m_GoldBarsWorth = 1000;
		Tap ("CarSelect.PreviousCar");  // from the first car round to the last
		Assert.Equal ("Chaos", screen.carNameText.text);
		Tap ("CarSelectionScreen.BuyCar");
		Assert.StartsWith ("You need to defeat Chaos", QuickRaceInfo.instance.infoText.text);
		Tap ("QuickRaceInfo.Close");
		Tap ("CarSelect.PreviousCar");
		Assert.Equal ("Predator", screen.carNameText.text);
		Tap ("CarSelectionScreen.BuyCar");
		Assert.StartsWith ("You need to defeat Predator", QuickRaceInfo.instance.infoText.text);
		Tap ("QuickRaceInfo.Close");
		Assert.Equal (1000, PlayerData.Instance.GoldBarWorth ());
		Assert.False (SaveLoad.Instance.HasPurchasedCar (14));

		SaveLoad.Instance.SetAchievements (6);  // Predator beaten in the career
		Tap ("CarSelectionScreen.BuyCar");
		Assert.Equal (1000 - 140, PlayerData.Instance.GoldBarWorth ());
		Assert.True (SaveLoad.Instance.HasPurchasedCar (14));
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void BackKeyWaitsForTheWarningThenTheMenuSavesTheBoughtCarForTheNextRun ()
	{
		var screen = ToCarSelection ();
		PlayerData.Instance.m_NetWorth = 7000f;
		Tap ("CarSelect.NextCar");  // Rage, 6000 coins
		Tap ("CarSelectionScreen.BuyCar");
		Tap ("CarSelect.NextCar");  // Razor, 7000 coins: not enough left
		Tap ("CarSelectionScreen.BuyCar");
		Assert.True (QuickRaceInfo.instance.infoPanel.activeSelf);
		Tap ("CarSelectionScreen.BackHandle");  // ignored while the warning is up
		Wait (3f);
		Assert.Equal (GameScenes.CarSelection, SceneManager.GetActiveScene ().buildIndex);
		Tap ("QuickRaceInfo.Close");
		Tap ("CarSelectionScreen.BackHandle");
		Wait (3f);
		Assert.Equal (GameScenes.MainMenu, SceneManager.GetActiveScene ().buildIndex);  // whereFrom 1
		Assert.Empty (Host.Errors);

		Host.Reset ();  // the menu's save is all the next run has
		screen = ToCarSelection ();
		Assert.Equal (1000f, PlayerData.Instance.NetWorth ());
		Assert.True (SaveLoad.Instance.HasPurchasedCar (1));
		Tap ("CarSelect.NextCar");
		Assert.Equal ("Rage", screen.carNameText.text);
		Assert.True (screen.selectCarButton.activeSelf);
		Assert.False (screen.buyCarButton.activeSelf);
		Assert.Empty (Host.Errors);
	}
}
