/*
 * Opens a confirm panel for one upgrade showing its image, name, description and next-level cost,
 * and on confirm spends currency and raises the saved level by one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;


public class UpgradeButton : MonoBehaviour {

	public UpgradeBase upgrade;
	public ConfrimPanel confirmPanelRef;
	public Text titleRef;
	public upgradeLevels infoRef;
	public Text costText;
	public Text currencyText;
	public Text buttonName;
	


	// Use this for initialization
	void Start () {
		
		Initialize();
	}
	
	public void Initialize()
	{
	}

	
	public void OnClicked()
	{
		infoRef.FillLevels(GameSaveManager.Instance.GetUpgradeLevel(upgrade.upgradeName));
		
		int currentLevel = GameSaveManager.Instance.GetUpgradeLevel(upgrade.upgradeName);
		int maxLevel = upgrade.MaxLevel();

		print(upgrade.upgradeName);
		if (currentLevel == maxLevel) {
			buttonName.text = "MAXED";
		} else {
			// In this branch the level differs from the maximum, so this is true only below it;
			// for example, at level 2 of 5 it checks and shows the cost of level 3.
			bool canUpgrade = currentLevel <= maxLevel;
			bool hasEnoughMoney = canUpgrade ? upgrade.HasEnoughMoney(currentLevel + 1) : false;

			costText.text = upgrade.CurrentCost(currentLevel + 1).ToString();

			confirmPanelRef.OpenConfirmPanel(
				upgrade.upgradeImage,
				upgrade.upgradeName,
				upgrade.upgradeDescription,
				canUpgrade ? (hasEnoughMoney ? "Upgrade" : "Need More Currency") : null,
				"Cancel",
				() =>
			{
				// currentLevel and hasEnoughMoney were captured when the panel opened, so the
				// charge and the new level follow that earlier reading.
				if (hasEnoughMoney)
				{
					//analytics
					string eventName = "UpgradePurchased";
					Analytics.CustomEvent(eventName, new Dictionary<string, object>()
						{
							{"Upgrade", upgrade.upgradeName}
						});
					
					GameSaveManager.Instance.Currency -= upgrade.updatedCosts[currentLevel + 1];


					GameSaveManager.Instance.SetUpgradeLevel(upgrade.upgradeName, currentLevel + 1);




					infoRef.FillLevels(GameSaveManager.Instance.GetUpgradeLevel(upgrade.upgradeName));

					currencyText.text = GameSaveManager.Instance.Currency.ToString();
				
					// Relabels the button at once when this purchase reaches the maximum, matching
					// what the next click would show.
					if (currentLevel + 1 == maxLevel)
					{
						buttonName.text = "MAXED";
					}	
				}
			},
				null);

		}

	
		
	}
}
