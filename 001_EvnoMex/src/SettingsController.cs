using UnityEngine;

/// <summary>
/// The settings window; its recover panel is the account recovery, shown on top of it.
/// </summary>
public class SettingsController : WindowController
{
	public GameObject recoverPanel;

	public void ShowRecoverModal()
	{
		recoverPanel.SetActive(true);
	}

	public override void OnClose()
	{
		recoverPanel.SetActive(false);
	}
}
