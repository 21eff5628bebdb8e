/*
 * Drives a shop menu that has four item buttons parented under it. Each test seeds saved state by
 * writing a prefs file before the scene's first frame. It then clicks items and calls the menu's
 * purchase, equip and cancel handlers. Lock and selection state is read only from each item's
 * icon, through Status. Results are checked both in the UI texts and in GameSaveManager.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Type = UpdateItemButton.UpdateType;

public class ShopTests {
	UpdateMenuUI menu;
	UpdateItemButton laser, rocket, mine, shield;

	/// <summary>
	/// The menu with an item button of each type under it, started by a frame.
	/// </summary>
	void Shop(string prefs)
	{
		World.New();
		// World.New has just deleted this file, so after the reload the given key=value lines are
		// the only saved state the components see on their first frame.
		File.WriteAllText("PlayerPrefs.txt", prefs);
		PlayerPrefs.Reload();
		menu = World.Add<UpdateMenuUI>("Menu");
		menu.infoPanel = new GameObject("Info");
		menu.nameTextRef = World.Add<Text>();
		menu.updateImageRef = World.Add<Image>();
		menu.descriptionTextRef = World.Add<Text>();
		menu.equipButtonRef = new GameObject("Equip");
		menu.purchaseButtonRef = new GameObject("Purchase");
		menu.energyCost = World.Add<Text>();
		menu.currencyTextRef = World.Add<Text>();
		// With 120 currency, rocket (100) is affordable and mine (500) is not. Laser and rocket
		// share a type, so selecting one should deselect the other.
		laser = Item("laser", Type.PrimaryWeapon, 10);
		rocket = Item("rocket", Type.PrimaryWeapon, 100);
		mine = Item("mine", Type.SecondaryWeapon, 500);
		shield = Item("shield", Type.Ability, 20);
		// Later assertions rely on this frame having started the menu and items.
		World.Run(0.02f);
	}

	UpdateItemButton Item(string id, Type type, int cost)
	{
		// Passing the menu makes the item's object a child of the menu's transform.
		UpdateItemButton item = World.Add<UpdateItemButton>(id, menu);
		item.gameObject.AddComponent<Button>();
		item.cost = World.Add<Text>();
		item.iconRef = World.Add<Image>();
		item.nameTextRef = World.Add<Text>();
		item.regularButton = new Sprite();
		item.Selected = new Sprite();
		// Upper-casing the name lets the test tell the shown item name ("ROCKET") apart from the
		// id.
		item.info = new UpdateItemButton.UpdateItemUIInfo { itemId = id, itemName = id.ToUpper(), energyCost = "3", unlockCost = cost, type = type };
		return item;
	}

	/// <summary>
	/// The grey colour is checked first, so a locked item is reported as Locked whatever its
	/// sprite.
	/// </summary>
	static string Status(UpdateItemButton item) => item.iconRef.color == Color.grey ? "Locked" : item.iconRef.sprite == item.Selected ? "Selected" : "Normal";

	static void Click(UpdateItemButton item) => item.GetComponent<Button>().onClick.Invoke();

	[Fact]
	public void BuyingALockedItemPaysSavesAndEquipsIt()
	{
		Shop("Currency=120\nUnlocked_laser=1\nCurrentPrimaryWeaponID=laser");
		Assert.Equal("Selected", Status(laser));
		Assert.Equal("Locked", Status(rocket));
		Assert.Equal("120", menu.currencyTextRef.text);

		Click(rocket);
		Assert.True(menu.infoPanel.activeSelf);
		Assert.Equal(("ROCKET", "3", "100"), (menu.nameTextRef.text, menu.energyCost.text, rocket.cost.text));
		Assert.True(menu.purchaseButtonRef.activeSelf);
		Assert.False(menu.equipButtonRef.activeSelf);

		menu.OnPurchaseClicked();
		// Buying the rocket costs 100 of the 120, leaving 20.
		Assert.Equal("20", menu.currencyTextRef.text);
		Assert.Equal("Selected", Status(rocket));
		Assert.Equal("Normal", Status(laser));
		Assert.False(menu.infoPanel.activeSelf);

		// Reloading from the file shows that the purchase was written out and not only held in
		// memory.
		PlayerPrefs.Reload();
		Assert.Equal(20, GameSaveManager.Instance.Currency);
		Assert.True(GameSaveManager.Instance.IsUpdateUnlocked("rocket"));
		Assert.Equal("rocket", GameSaveManager.Instance.CurrentPrimaryWeaponID);
	}

	[Fact]
	public void TooLittleCurrencyBuysNothingAndEachTypeKeepsItsOwnSelection()
	{
		Shop("Currency=120\nUnlocked_laser=1\nUnlocked_shield=1\nCurrentPrimaryWeaponID=laser");
		Click(mine);
		menu.OnPurchaseClicked();
		// Mine costs 500, more than the 120 held, so currency stays unchanged and the info panel
		// stays open.
		Assert.Equal(120, GameSaveManager.Instance.Currency);
		Assert.False(GameSaveManager.Instance.IsUpdateUnlocked("mine"));
		Assert.Equal("Locked", Status(mine));
		Assert.True(menu.infoPanel.activeSelf);
		menu.OnCancelInfoClicked();
		Assert.False(menu.infoPanel.activeSelf);

		Click(shield);
		Assert.True(menu.equipButtonRef.activeSelf);
		menu.OnEquipClicked();
		Assert.Equal("Selected", Status(shield));
		// Shield is an Ability and laser a PrimaryWeapon, so equipping one leaves the other's
		// selection in place.
		Assert.Equal("Selected", Status(laser));
		Assert.Equal("shield", GameSaveManager.Instance.CurrentAbilityID);
	}
}
