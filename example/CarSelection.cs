using UnityEngine;

/// <summary>
/// Scene 2, car selection: the sixteen cars shown one at a time (CarSelect's children, each with its
/// weapon display), the car prefabs behind them (CarsContainer), the info and wallet panels, the shop
/// and the screen itself.
/// </summary>
public static partial class GameScenes
{
	static void CarSelectionScene (SceneBuilder b)
	{
		SetCarLists (b.One<CarsContainer> ());
		var select = b.Obj ("CarSelect");
		b.Add<CarSelect> (select);
		foreach (string name in CarNames)
			b.Add<DPWeaponDisplay> (b.Obj (name, select));
		var canvas = b.Obj ("CarSelection");
		var shopPanel = b.Obj ("Shop", canvas);
		b.Add<ShopController> (shopPanel).myPanel = shopPanel;
		shopPanel.SetActive (false);
		b.Add<QuickRaceInfo> (canvas).shopPanel = shopPanel;
		var wallet = b.Add<QRInfo> (b.Obj ("Wallet", canvas));
		var screen = b.Add<CarSelectionScreen> (canvas);
		screen.financeInfo = wallet;
		// The car's buttons stand together, hidden while an upgrade screen is up; the weapon
		// choice's buttons stand on its panel.
		var buttons = screen.allButtonObjects = b.Obj ("Buttons", canvas);
		screen.selectCarButton = b.Obj ("Select", buttons);
		screen.buyCarButton = b.Obj ("Buy", buttons);
		screen.carUpgradeButton = b.Obj ("CarUpgrade", buttons);
		screen.weaponUpgradeButton = b.Obj ("WeaponUpgrade", buttons);
		var weapons = screen.weaponSelectPanel = b.Obj ("WeaponSelect", canvas);
		weapons.SetActive (false);
		screen.chooseWepButton = b.Obj ("Choose", weapons);
		screen.buyWepButton = b.Obj ("BuyWeapon", weapons);
		screen.secWepPanel = b.Obj ("SecondaryWeapon", weapons);
		screen.adImages = new GameObject[4];
		for (int i = 0; i < screen.adImages.Length; i++) {
			screen.adImages [i] = b.Obj ("AdImage" + (i + 1), canvas);
			screen.adImages [i].SetActive (false);
		}
	}
}
