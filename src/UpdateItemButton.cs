/*
 * Drives one item button in the update menu. Initialize links it to the menu, shows the name and
 * sets its look from the save data. When its id is the equipped one for its type, it is marked
 * Selected and registered with the menu. Clicks hand the button to the menu and show its unlock
 * cost.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class UpdateItemButton : MonoBehaviour
{
	[System.Serializable]
	public struct UpdateItemUIInfo
	{
		public string itemId;
		public string itemName;
		public string energyCost;
		public int unlockCost;
		public Sprite spriteIcon;
		public Sprite spriteDescription;
		[TextArea]
		public string descriptionText;
		public UpdateType type;
	}

	public enum UpdateType {PrimaryWeapon, SecondaryWeapon, Ability};
	
	public enum Status {Normal, Locked, Selected};
	
	public Sprite regularButton, Selected;
	
	public Image lockedIcon;
	public Text cost;
	public Image iconRef;
	public Text nameTextRef;
	public Text energyTextRef;
	
	protected Status currentIconStatus;
	public UpdateItemUIInfo info;
	protected UpdateMenuUI MenuUI;
	private Color myColor;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void Initialize(UpdateMenuUI menuUI)
	{
		MenuUI = menuUI;
		nameTextRef.text = info.itemName;
		GetComponent<Button>().onClick.AddListener(OnButtonClicked);
		
		
		Status itemStatus;
		if (GameSaveManager.Instance.IsUpdateUnlocked(info.itemId))
		{
			itemStatus = Status.Normal;
		}
		else
		{
			itemStatus = Status.Locked;
		}

		// Checked after the lock test so an equipped item shows as Selected whatever its lock
		// state, and only the branch matching info.type can apply.
		if (info.type == UpdateType.Ability && GameSaveManager.Instance.CurrentAbilityID == info.itemId)
		{
			itemStatus = Status.Selected;
			MenuUI.currentSelectedAbility = this;
		}
		else if (info.type == UpdateType.PrimaryWeapon && GameSaveManager.Instance.CurrentPrimaryWeaponID == info.itemId)
		{
			itemStatus = Status.Selected;
			MenuUI.currentSelectedPrimaryWeapon = this;
		}
		else if (info.type == UpdateType.SecondaryWeapon && GameSaveManager.Instance.CurrentSecondaryWeaponID == info.itemId)
		{
			itemStatus = Status.Selected;
			MenuUI.currentSelectedSecondaryWeapon = this;
		}
		
		SetUIStatus(itemStatus);
	}

	public void SetUIStatus(Status status)
	{
		currentIconStatus = status;
		// Locked only greys the icon and makes the name fully transparent; it keeps the current
		// sprite and does not re-enable lockedIcon.
		if (status == Status.Locked)
		{
			iconRef.color = Color.grey;
			nameTextRef.color = new Color32(0, 0, 0, 0);
		}
		else if (status == Status.Normal)
		{
			iconRef.sprite = regularButton;
			iconRef.color = Color.white;
			nameTextRef.color = new Color32(250, 226, 195, 255);
			if (lockedIcon != null)
			{
				lockedIcon.enabled = false;
			}
		}
		else if (status == Status.Selected)
		{
			iconRef.sprite = Selected;
			iconRef.color = Color.white;
			nameTextRef.color = new Color32(250, 226, 195, 255);
			if (lockedIcon != null)
			{
				lockedIcon.enabled = false;
			}
		}
	}

	/// <summary>
	/// The menu is told first, which opens the info panel, and then the cost label is set from
	/// unlockCost.
	/// </summary>
	public void OnButtonClicked()
	{
		MenuUI.OnItemClicked(this);
		cost.text = info.unlockCost.ToString();
	}
}
