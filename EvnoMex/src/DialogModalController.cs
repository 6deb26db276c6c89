using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message from one of the game's characters (NPCs), with a title and one button; or a
/// building's dialog.
/// </summary>
public class DialogModalController : WindowController
{
	public Text titleText;
	public Text messageText;
	public Text buttonText;
	public Image npcImage;

	private Dialog dialog;
	private IBuildingState buildingState;

	public void Init(Dialog dialog, IBuildingState buildingState, string npcId)
	{
		this.dialog = dialog;
		this.buildingState = buildingState;
		SetNPC(npcId);
	}

	public void Init(string titleId, string messageId, string npcId, string buttonTextId)
	{
		ILocalizationManager localization = Singleton<GeneralManager>.Instance.LocalizationManager;
		dialog = null;
		buildingState = null;
		titleText.text = localization.getLocalizedText(titleId);
		messageText.text = localization.getLocalizedText(messageId);
		buttonText.text = localization.getLocalizedText(buttonTextId);
		SetNPC(npcId);
	}

	private void SetNPC(string npcId)
	{
		npcImage.sprite = Resources.Load<Sprite>("NPC/" + npcId);
	}
}
