using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Confirm dialog; each of its buttons closes it and calls its action when there is one.
/// </summary>
public class ConfrimPanel : MonoBehaviour {
	public Image imageRef;
	public Text titleRef;
	public Text descriptionRef;
	public Button confirmButton;
	public Text confirmLabelRef;
	public Button cancelButton;
	public Text cancelLabelRef;

	private System.Action onConfirm, onCancel;

	// Use this for initialization
	void Start () {
		confirmButton.onClick.AddListener(() => Close(onConfirm));
		cancelButton.onClick.AddListener(() => Close(onCancel));
	}

	/// <summary>
	/// Shows the panel; a null label hides its button.
	/// </summary>
	public void OpenConfirmPanel(Sprite image, string title, string description, string confirmLabel, string cancelLabel, System.Action confirmAction, System.Action cancelAction)
	{
		gameObject.SetActive(true);
		imageRef.sprite = image;
		titleRef.text = title;
		descriptionRef.text = description;
		confirmLabelRef.text = confirmLabel;
		cancelLabelRef.text = cancelLabel;
		confirmButton.gameObject.SetActive(confirmLabel != null);
		cancelButton.gameObject.SetActive(cancelLabel != null);
		onConfirm = confirmAction;
		onCancel = cancelAction;
	}

	private void Close(System.Action action)
	{
		gameObject.SetActive(false);
		if (action != null) {
			action();
		}
	}
}
