// Plays Unity's part: builds the menu and the level as their scenes would, with the game's scripts
// and the stand-in's types, presses the keys and buttons, runs the frames and prints what a player
// would see. Sprites and clips are blank named placeholders for the missing art.
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using EZCameraShake;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Each run starts from the save in example/PlayerPrefs.txt, copied beside the program.
Directory.SetCurrentDirectory(AppContext.BaseDirectory);

// Creates a named object under parent's transform (top level when parent is null) and adds T;
// AddComponent calls Awake at once, before the caller sets any field, while Start waits for a
// Time.Frame.
T Add<T>(string name, Component parent = null) where T : Component, new()
{
	GameObject obj = new GameObject(name);
	obj.transform.SetParent(parent?.transform);
	return obj.AddComponent<T>();
}
// Button's Awake adds an Image when the object has none, so button.image is ready for ShowBoard to
// read.
Button Clickable(string name, Action onClick)
{
	Button button = Add<Button>(name);
	button.onClick.AddListener(onClick);
	return button;
}
void Run(float seconds)
{
	// Frames are 0.02 s each and the count is rounded: Run(0.5f) is 25 frames and Run(0.02f) one,
	// which is enough for new behaviours to get their Start.
	for (int i = 0; i < Math.Round(seconds / Time.step); i++) Time.Frame();
}
void Say(string line) => Console.WriteLine(line);

SceneManager.LoadScene("Menu");
Say("== Menu: difficulty board");
Difficulty difficulty = Add<Difficulty>("Difficulty");
difficulty.DifficultyBoard = new GameObject("DifficultyBoard");
// Difficulty decides in Start whether to show the board; the menu tests expect it to be shown on
// first launch.
difficulty.DifficultyBoard.SetActive(false);
difficulty.buttonFilled = new Sprite { name = "filled" };
difficulty.buttonEmpty = new Sprite { name = "empty" };
difficulty.easybutton = Clickable("Easy", difficulty.Easy);
difficulty.mediumbutton = Clickable("Medium", difficulty.Medium);
difficulty.hardbutton = Clickable("Hard", difficulty.Hard);
difficulty.impossiblebutton = Clickable("Impossible", difficulty.Impossible);
Button[] levels = { difficulty.easybutton, difficulty.mediumbutton, difficulty.hardbutton, difficulty.impossiblebutton };
void ShowBoard() => Say("Board shown: " + difficulty.DifficultyBoard.activeSelf + "; " + string.Join(", ", levels.Select(b => b.gameObject.name + " " + b.image.sprite.name)));
Run(0.02f);
ShowBoard();
Say("> click Hard");
difficulty.hardbutton.onClick.Invoke();
ShowBoard();

Say("== Menu: shop");
UpdateMenuUI shop = Add<UpdateMenuUI>("Shop");
shop.infoPanel = new GameObject("InfoPanel");
shop.infoPanel.SetActive(false);
shop.nameTextRef = Add<Text>("Name");
shop.updateImageRef = Add<Image>("Image");
shop.descriptionTextRef = Add<Text>("Description");
shop.energyCost = Add<Text>("Energy");
shop.currencyTextRef = Add<Text>("Currency");
shop.purchaseButtonRef = Clickable("Purchase", shop.OnPurchaseClicked).gameObject;
shop.equipButtonRef = Clickable("Equip", shop.OnEquipClicked).gameObject;
UpdateItemButton Item(string id, UpdateItemButton.UpdateType type, int cost)
{
	// Each item is the shop's child and gets a Button for the loop below to click; that Button's
	// Awake also gives the item's object an Image.
	UpdateItemButton item = Add<UpdateItemButton>(id, shop);
	item.gameObject.AddComponent<Button>();
	item.cost = Add<Text>("Cost");
	item.iconRef = Add<Image>("Icon");
	item.nameTextRef = Add<Text>("Name");
	item.regularButton = new Sprite { name = "regular" };
	item.Selected = new Sprite { name = "selected" };
	item.info = new UpdateItemButton.UpdateItemUIInfo { itemId = id, itemName = id.ToUpper(), energyCost = "2", unlockCost = cost, type = type, descriptionText = "A " + type, spriteDescription = new Sprite { name = id } };
	return item;
}
UpdateItemButton[] items = { Item("laser", UpdateItemButton.UpdateType.PrimaryWeapon, 150), Item("missiles", UpdateItemButton.UpdateType.SecondaryWeapon, 400), Item("shield", UpdateItemButton.UpdateType.Ability, 100) };
void ShowShop(UpdateItemButton clicked)
{
	// Color is a record struct, so == compares channels: an icon tinted exactly grey prints as
	// greyed.
	Say("Currency: " + shop.currencyTextRef.text + "; " + string.Join(", ", items.Select(i => i.info.itemName + " " + (i.iconRef.color == Color.grey ? "greyed" : i.iconRef.sprite.name))));
	// clicked is read only while the info panel is active, so the first call can pass null.
	if (shop.infoPanel.activeSelf) Say("Info panel: " + shop.nameTextRef.text + ", " + shop.descriptionTextRef.text + ", energy " + shop.energyCost.text + ", cost " + clicked.cost.text + (shop.purchaseButtonRef.activeSelf ? ", [Purchase]" : ", [Equip]"));
}
Run(0.02f);
ShowShop(null);
foreach (UpdateItemButton item in items.Take(2))
{
	Say("> click " + item.info.itemName + ", then Purchase");
	// The click runs whatever listener the item's scripts registered on its Button.
	item.GetComponent<Button>().onClick.Invoke();
	ShowShop(item);
	shop.purchaseButtonRef.GetComponent<Button>().onClick.Invoke();
	ShowShop(item);
}
shop.OnCancelInfoClicked();

Say("== Menu: upgrades");
ConfrimPanel panel = Add<ConfrimPanel>("ConfirmPanel");
panel.imageRef = Add<Image>("Image");
panel.titleRef = Add<Text>("Title");
panel.descriptionRef = Add<Text>("Description");
panel.confirmButton = Add<Button>("Confirm");
panel.confirmLabelRef = Add<Text>("ConfirmLabel");
panel.cancelButton = Add<Button>("Cancel");
panel.cancelLabelRef = Add<Text>("CancelLabel");
// While inactive, the panel is skipped by Time.Frame, so its Start, which wires its buttons, has
// not run yet.
panel.gameObject.SetActive(false);
UpgradeButton armor = Add<UpgradeButton>("ArmorButton");
armor.upgrade = Add<UpgradeBase>("Armor");
armor.upgrade.upgradeName = "Armor";
armor.upgrade.upgradeDescription = "Takes less damage";
armor.upgrade.updatedCosts = new[] { 0, 50, 100, 200 };
armor.confirmPanelRef = panel;
armor.infoRef = Add<upgradeLevels>("Levels");
Image[] slots = Enumerable.Range(1, 5).Select(i => Add<Image>("Slot" + i)).ToArray();
(armor.infoRef.slot1, armor.infoRef.slot2, armor.infoRef.slot3, armor.infoRef.slot4, armor.infoRef.slot5) = (slots[0], slots[1], slots[2], slots[3], slots[4]);
armor.infoRef.empty = new Sprite { name = "o" };
armor.infoRef.fill = new Sprite { name = "x" };
(armor.titleRef, armor.costText, armor.currencyText, armor.buttonName) = (Add<Text>("Title"), Add<Text>("Cost"), Add<Text>("Currency"), Add<Text>("ButtonName"));
Run(0.02f);
Say("> click Armor");
armor.OnClicked();
// If the click opened the panel, this frame runs its Start; without it, Confirm would reach no
// listener.
Run(0.02f);
Say("Levels " + string.Concat(slots.Select(s => s.sprite.name)) + "; cost " + armor.costText.text + "; panel: " + panel.titleRef.text + " [" + panel.confirmLabelRef.text + "] [" + panel.cancelLabelRef.text + "]");
Say("> click " + panel.confirmLabelRef.text);
panel.confirmButton.onClick.Invoke();
Say("Levels " + string.Concat(slots.Select(s => s.sprite.name)) + "; currency " + armor.currencyText.text + "; panel shown: " + panel.gameObject.activeSelf);

// Menu objects get OnDestroy and are dropped; statics such as Difficulty.spawnInterval keep the
// values the menu left.
SceneManager.LoadScene("Level1");
Say("== Level1");
AudioSource music = Add<AudioSource>("Music");
music.clip = new AudioClip { name = "theme" };
music.gameObject.AddComponent<BGMusicLoop>();
// CameraShaker's Start takes the position set next as its rest point, and the printed offset is
// measured from there.
Transform camera = Add<CameraShaker>("Main Camera").transform;
camera.position = new Vector3(0, 0, -10);
ShipMovement ship = Add<ShipMovement>("Ship");
ship.gameObject.tag = "Player";
// The collider sent to the trigger zone sits on this object, the one tagged Player.
Collider shipCollider = ship.gameObject.AddComponent<Collider>();
Add<ShakeOnKeyPress>("KeyShake").FadeOutTime = 1;
ShakeByDistance rumble = Add<ShakeByDistance>("Rumble");
rumble.Player = ship.gameObject;
rumble.transform.position = new Vector3(0, 15, 0);
// SendMessage calls the trigger methods by name on each component here, skipping any component
// without them.
GameObject zone = Add<ShakeOnTrigger>("TriggerZone").gameObject;
SpawnMethod spawner = Add<SpawnMethod>("Spawner");
spawner.enemy = new GameObject("Drone");
spawner.transform.position = new Vector3(0, 8, 0);
WaveManager waves = Add<WaveManager>("WaveManager");
waves.WonButton = new GameObject("WonButton");
waves.WonButton.SetActive(false);
waves.totalLevelTime = 6;
// A spawn loop steps by Difficulty.spawnInterval while below waveLength: at 1 s, the 2 s wave
// spawns at 0 and 1 s into it, and the 1 s wave spawns once.
waves.waves = new List<WaveManager.Wave> { new WaveManager.Wave(waves) { spawnMethods = new List<SpawnMethod> { spawner }, waveStartTime = 0.5f, waveLength = 2 }, new WaveManager.Wave(waves) { spawnMethods = new List<SpawnMethod> { spawner }, waveStartTime = 3, waveLength = 1 } };
for (int step = 1; !waves.WonButton.activeSelf; step++)
{
	// A press is held for one frame only: Time.Frame clears it after the first frame of the next
	// Run.
	if (step == 2) { Say("> press left shift"); Input.Press(KeyCode.LeftShift); }
	if (step == 5) { Say("> ship enters the trigger zone"); zone.SendMessage("OnTriggerEnter", shipCollider); }
	if (step == 8) { Say("> ship leaves the trigger zone"); zone.SendMessage("OnTriggerExit", shipCollider); }
	Run(0.5f);
	// MaxEnemies is keyed by the enemy's name, Drone, not by the copy's name.
	Say($"t={Time.time:0.0}s camera offset {camera.position - new Vector3(0, 0, -10)}, ship at {ship.transform.position}, enemies: {string.Join(", ", waves.MaxEnemies.Select(e => e.Key + " x" + e.Value.Count))}");
}
Say("Time scale " + Time.timeScale + "; win button shown");
