using UnityEngine;

/// <summary>
/// The alert dialog (SubMenus/AlertDialog). The opener sets descriptionText and enableCloseButton
/// and adds its handlers to the two events before creating it; each button raises its event and
/// closes the dialog.
/// </summary>
public class AlertDialogManager : MonoBehaviour
{
	public delegate void OnClickEvent();

	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	public static event OnClickEvent AlertDialogCancelButtonClicked;

	public static string descriptionText;
	public static bool enableCloseButton;

	public UILabel descriptionLabel;
	public GameObject closeButton;

	void Start()
	{
		descriptionLabel.text = descriptionText;
		closeButton.SetActive(enableCloseButton);
	}

	public void ConfirmButtonClicked()
	{
		if (AlertDialogConfirmButtonClicked != null)
		{
			AlertDialogConfirmButtonClicked();
		}
		Destroy(transform.root.gameObject);
	}

	public void CancelButtonClicked()
	{
		if (AlertDialogCancelButtonClicked != null)
		{
			AlertDialogCancelButtonClicked();
		}
		Destroy(transform.root.gameObject);
	}
}
