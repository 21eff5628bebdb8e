/*
 * Tests an upgrade button for "Armor" that opens a hidden confirm panel and shows the level in
 * five slot images. Upgrades seeds currency and level in GameSaveManager, builds the objects and
 * runs one frame. Answer clicks the button, lets a frame pass and presses confirm or cancel. Slots
 * renders the slots as 'x' for filled and '.' otherwise. Each test checks the saved level, the
 * currency and the labels.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UpgradeTests {
	UpgradeButton button;
	ConfrimPanel panel;

	/// <summary>
	/// An upgrade button with its level slots and a hidden confirm panel, started by a frame.
	/// </summary>
	void Upgrades(int currency, int level)
	{
		World.New();
		// These are set after World.New clears saved state and before the first frame, so the
		// button sees them when it starts.
		GameSaveManager.Instance.Currency = currency;
		GameSaveManager.Instance.SetUpgradeLevel("Armor", level);
		panel = World.Add<ConfrimPanel>("Panel");
		panel.imageRef = World.Add<Image>();
		panel.titleRef = World.Add<Text>();
		panel.descriptionRef = World.Add<Text>();
		panel.confirmButton = World.Add<Button>();
		panel.confirmLabelRef = World.Add<Text>();
		panel.cancelButton = World.Add<Button>();
		panel.cancelLabelRef = World.Add<Text>();
		// The panel starts hidden, so the tests can tell when a click shows it.
		panel.gameObject.SetActive(false);
		upgradeLevels levels = World.Add<upgradeLevels>();
		levels.slot1 = World.Add<Image>();
		levels.slot2 = World.Add<Image>();
		levels.slot3 = World.Add<Image>();
		levels.slot4 = World.Add<Image>();
		levels.slot5 = World.Add<Image>();
		levels.empty = new Sprite();
		levels.fill = new Sprite();
		button = World.Add<UpgradeButton>();
		button.upgrade = World.Add<UpgradeBase>();
		button.upgrade.upgradeName = "Armor";
		// Traced in the tests: at level 0 the shown cost is "10" and at level 1 it is 20. At level
		// 2 the button reads "MAXED", so from 30 currency the two buys leave 20, then 0.
		button.upgrade.updatedCosts = new[] { 0, 10, 20 };
		button.confirmPanelRef = panel;
		button.infoRef = levels;
		button.titleRef = World.Add<Text>();
		button.costText = World.Add<Text>();
		button.currencyText = World.Add<Text>();
		button.buttonName = World.Add<Text>();
		World.Run(0.02f);
	}

	/// <summary>
	/// Clicks the upgrade, lets a frame pass and answers the panel.
	/// </summary>
	void Answer(bool confirm)
	{
		button.OnClicked();
		// A frame passes between the click and the answer, as in the first test.
		World.Run(0.02f);
		(confirm ? panel.confirmButton : panel.cancelButton).onClick.Invoke();
	}

	/// <summary>
	/// For example, at level 1 only slot1 holds the fill sprite, giving "x....".
	/// </summary>
	string Slots() => string.Concat(new[] { button.infoRef.slot1, button.infoRef.slot2, button.infoRef.slot3, button.infoRef.slot4, button.infoRef.slot5 }.Select(s => s.sprite == button.infoRef.fill ? 'x' : '.'));

	[Fact]
	public void ConfirmingPaysTheNextLevelUntilMaxed()
	{
		Upgrades(30, 0);
		button.OnClicked();
		Assert.True(panel.gameObject.activeSelf);
		Assert.Equal(("10", "Upgrade", "Armor"), (button.costText.text, panel.confirmLabelRef.text, panel.titleRef.text));
		World.Run(0.02f);
		panel.confirmButton.onClick.Invoke();
		Assert.False(panel.gameObject.activeSelf);
		Assert.Equal((1, 20, "20", "x...."), (GameSaveManager.Instance.GetUpgradeLevel("Armor"), GameSaveManager.Instance.Currency, button.currencyText.text, Slots()));

		Answer(true);
		Assert.Equal((2, 0, "xx...", "MAXED"), (GameSaveManager.Instance.GetUpgradeLevel("Armor"), GameSaveManager.Instance.Currency, Slots(), button.buttonName.text));
	}

	[Fact]
	public void WithoutTheCostOrAtTheMaxOrOnCancelNothingIsBought()
	{
		Upgrades(15, 1);
		Answer(false);
		Assert.False(panel.gameObject.activeSelf);
		// At level 1 the next level costs 20, more than the 15 held, so the label changes and the
		// level, currency and slots stay as they were.
		Answer(true);
		Assert.Equal("Need More Currency", panel.confirmLabelRef.text);
		Assert.Equal((1, 15, "x...."), (GameSaveManager.Instance.GetUpgradeLevel("Armor"), GameSaveManager.Instance.Currency, Slots()));

		// Calling Upgrades again starts a fresh scene, here already at the top level.
		Upgrades(100, 2);
		button.OnClicked();
		Assert.False(panel.gameObject.activeSelf);
		Assert.Equal("MAXED", button.buttonName.text);

		// FillLevels is called directly: 3 fills the first three slots.
		button.infoRef.FillLevels(3);
		Assert.Equal("xxx..", Slots());
	}
}
