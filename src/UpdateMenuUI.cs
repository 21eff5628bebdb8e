/*
 * Runs the item menu: at Start it shows the currency and initializes every child UpdateItemButton,
 * which report back the equipped item for each type. Clicking an item stores it as the shown item
 * and fills the info panel. Purchase and equip then act on that stored item, update the save data
 * and save it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class UpdateMenuUI : MonoBehaviour
{
	public GameObject infoPanel;
	public Text nameTextRef;
	public Image updateImageRef;
	public Text descriptionTextRef;
	public GameObject equipButtonRef;
	public GameObject purchaseButtonRef;
	public Text energyCost;
	public Text currencyTextRef;

	/// <summary>
	/// One slot per UpdateType, set by the buttons during Initialize and replaced in
	/// OnEquipClicked.
	/// </summary>
	[HideInInspector]
	public UpdateItemButton currentSelectedPrimaryWeapon,currentSelectedSecondaryWeapon,currentSelectedAbility;
	protected UpdateItemButton currentShowInfoItemButton;

	// Use this for initialization
	void Start ()
	{
		IntializeMenu();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	protected void IntializeMenu()
	{
		UpdateCurrency();
		UpdateItemButton[] itemButtons = GetComponentsInChildren<UpdateItemButton>();
		foreach(UpdateItemButton button in itemButtons)
		{
			button.Initialize(this);
		}
	}
	
	public void OnItemClicked(UpdateItemButton button)
	{
		currentShowInfoItemButton = button;
		ShowInfo(button.info);
	}

	public void ShowInfo(UpdateItemButton.UpdateItemUIInfo info)
	{
		infoPanel.SetActive(true);
		nameTextRef.text = info.itemName;
		updateImageRef.sprite = info.spriteDescription;
		descriptionTextRef.text = info.descriptionText;
		energyCost.text=info.energyCost;
		// Exactly one of the equip and purchase buttons is shown, chosen by whether the item is
		// already unlocked.
		bool unlocked = GameSaveManager.Instance.IsUpdateUnlocked(info.itemId);
		equipButtonRef.SetActive(unlocked);
		purchaseButtonRef.SetActive(!unlocked);
	}

	/// <summary>
	/// When currency covers unlockCost, for example 120 against a cost of 100, the item is unlocked
	/// and 100 is deducted, leaving 20. The save is then written and the item is equipped at once.
	/// With too little currency nothing changes and the panel stays open.
	/// </summary>
	public void OnPurchaseClicked()
	{
		if (GameSaveManager.Instance.Currency >= currentShowInfoItemButton.info.unlockCost)
		{
			//Analytics
			string eventName = "WeaponPurchased";
			Analytics.CustomEvent(eventName, new Dictionary<string, object>()
				{
					{"Weapon", currentShowInfoItemButton.info.itemId}
				});
			
			GameSaveManager.Instance.SetUpdateUnlocked(currentShowInfoItemButton.info.itemId,true);
			GameSaveManager.Instance.Currency -= currentShowInfoItemButton.info.unlockCost;
			GameSaveManager.Instance.Save();
			UpdateCurrency();
			OnEquipClicked();
		}
		else
		{
			
		}
	}

	/// <summary>
	/// Relies on currentShowInfoItemButton set by an earlier item click; it is cleared at the end,
	/// so each equip needs a new click.
	/// </summary>
	public void OnEquipClicked()
	{
		infoPanel.SetActive(false);

		if (currentShowInfoItemButton.info.type == UpdateItemButton.UpdateType.Ability)
		{
			if (currentSelectedAbility != null)
			{
				currentSelectedAbility.SetUIStatus(UpdateItemButton.Status.Normal);
			}

			currentSelectedAbility = currentShowInfoItemButton;
			GameSaveManager.Instance.CurrentAbilityID = currentShowInfoItemButton.info.itemId;
		}
		else if (currentShowInfoItemButton.info.type == UpdateItemButton.UpdateType.PrimaryWeapon)
		{
			if (currentSelectedPrimaryWeapon != null)
			{
				currentSelectedPrimaryWeapon.SetUIStatus(UpdateItemButton.Status.Normal);
			}

			currentSelectedPrimaryWeapon = currentShowInfoItemButton;
			GameSaveManager.Instance.CurrentPrimaryWeaponID = currentShowInfoItemButton.info.itemId;
		}
		else if (currentShowInfoItemButton.info.type == UpdateItemButton.UpdateType.SecondaryWeapon)
		{
			if (currentSelectedSecondaryWeapon != null)
			{
				currentSelectedSecondaryWeapon.SetUIStatus(UpdateItemButton.Status.Normal);
			}

			currentSelectedSecondaryWeapon = currentShowInfoItemButton;
			GameSaveManager.Instance.CurrentSecondaryWeaponID = currentShowInfoItemButton.info.itemId;
		}

		// Runs after the old slot holder is set to Normal, so re-equipping the item that already
		// holds the slot still leaves it Selected.
		currentShowInfoItemButton.SetUIStatus(UpdateItemButton.Status.Selected);
		currentShowInfoItemButton = null;

		GameSaveManager.Instance.Save();
	}

	public void OnCancelInfoClicked()
	{
		infoPanel.SetActive(false);
	}

	public void UpdateCurrency()
	{
		currencyTextRef.text = GameSaveManager.Instance.Currency.ToString();
	}
}
