using UnityEngine;

/// <summary>
/// One stat upgrade; the cost of level L is updatedCosts[L].
/// </summary>
public class UpgradeBase : MonoBehaviour {
	public string upgradeName;
	public Sprite upgradeImage;
	[TextArea]
	public string upgradeDescription;
	public int[] updatedCosts;

	public int MaxLevel()
	{
		return updatedCosts.Length - 1;
	}

	public int CurrentCost(int level)
	{
		return updatedCosts[level];
	}

	public bool HasEnoughMoney(int level)
	{
		return GameSaveManager.Instance.Currency >= CurrentCost(level);
	}
}
