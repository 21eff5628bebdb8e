/*
 * Maps the save data onto PlayerPrefs keys through one shared instance that keeps no state of its
 * own: currency, the equipped item ID for each slot, unlock flags under "Unlocked_" plus the item
 * ID, and upgrade levels under "UpgradeLevel_" plus the upgrade name. Every read goes straight to
 * PlayerPrefs, so values written there directly, as the tests do, show up here at once.
 */
using UnityEngine;

/// <summary>
/// The player's saved progress; every value lives in PlayerPrefs and Save writes them out.
/// </summary>
public class GameSaveManager {
	public static readonly GameSaveManager Instance = new GameSaveManager();

	public int Currency {
		get { return PlayerPrefs.GetInt("Currency"); }
		set { PlayerPrefs.SetInt("Currency", value); }
	}

	public string CurrentPrimaryWeaponID {
		get { return PlayerPrefs.GetString("CurrentPrimaryWeaponID"); }
		set { PlayerPrefs.SetString("CurrentPrimaryWeaponID", value); }
	}

	public string CurrentSecondaryWeaponID {
		get { return PlayerPrefs.GetString("CurrentSecondaryWeaponID"); }
		set { PlayerPrefs.SetString("CurrentSecondaryWeaponID", value); }
	}

	public string CurrentAbilityID {
		get { return PlayerPrefs.GetString("CurrentAbilityID"); }
		set { PlayerPrefs.SetString("CurrentAbilityID", value); }
	}

	/// <summary>
	/// The stats are the levels of the upgrades of the same names.
	/// </summary>
	public int CurrentTotalEnergy { get { return GetUpgradeLevel("TotalEnergy"); } }
	public int CurrentArmor { get { return GetUpgradeLevel("Armor"); } }
	public int CurrentDamage { get { return GetUpgradeLevel("Damage"); } }
	public int CurrentEnergyRegen { get { return GetUpgradeLevel("EnergyRegen"); } }
	public int CurrentMaxHealth { get { return GetUpgradeLevel("MaxHealth"); } }

	public bool IsUpdateUnlocked(string itemId)
	{
		// Only a stored 1 counts as unlocked; a missing key reads 0, so items start locked.
		return PlayerPrefs.GetInt("Unlocked_" + itemId) == 1;
	}

	public void SetUpdateUnlocked(string itemId, bool unlocked)
	{
		PlayerPrefs.SetInt("Unlocked_" + itemId, unlocked ? 1 : 0);
	}

	public int GetUpgradeLevel(string upgradeName)
	{
		// An upgrade that was never set reads as level 0.
		return PlayerPrefs.GetInt("UpgradeLevel_" + upgradeName);
	}

	public void SetUpgradeLevel(string upgradeName, int level)
	{
		PlayerPrefs.SetInt("UpgradeLevel_" + upgradeName, level);
	}

	public void Save()
	{
		PlayerPrefs.Save();
	}
}
