using UnityEngine;

/// <summary>
/// The info bubble about tickets; it keeps the dialog modal manager for its buttons.
/// </summary>
public class TicketsInfoBubbleController : MonoBehaviour
{
	private IDialogModalManager dialogModalManager;

	public void Init(IDialogModalManager dialogModalManager)
	{
		this.dialogModalManager = dialogModalManager;
	}
}
