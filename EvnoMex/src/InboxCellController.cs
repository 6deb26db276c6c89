/*
 * Shows one inbox entry and turns its action button into an event for the owning list. RefreshCell
 * starts from the item's own title and message and overrides them for the friendship box types.
 * Those types read the friend's name from Data["to_name"], so they must carry that key.
 * OnActionButtonClicked acts only for two types. A received request raises OnAcceptFriendshipBox
 * and removes the cell, while an accepted box raises OnOpenFriendshipbox and keeps the cell.
 */
using UnityEngine;
using System;

using UnityEngine.UI;
using PBGame;
using static MinoVo.Social;


public class InboxCellController : MonoBehaviour {
	public delegate void AcceptFriendshipBox(InboxItem item);

	public RawImage thumbnailImage;
	public Text titleText;
	public Text descriptionText;
	public Text actionButtonText;
	public GameObject actionButton;
	private InboxItem inboxItem;
	private ISocialManager socialManager;
	public event AcceptFriendshipBox OnAcceptFriendshipBox;
	public delegate void OpenFriendshipbox(InboxItem item);
	public event OpenFriendshipbox OnOpenFriendshipbox;

	public void Init(ISocialManager socialManager, InboxItem item)
	{
		this.inboxItem = item;
		RefreshCell();
	}

	public void RefreshCell()
	{

		titleText.text = inboxItem.Title;
		descriptionText.text = inboxItem.Message;
		switch (inboxItem.Type) {
		case InboxType.FRIENDSHIP_BOX_REQUEST_SENT:
			titleText.text = "Help Requested";
			descriptionText.text = string.Format("You request {0}  to send you a friendship box", inboxItem.Data["to_name"]);
			actionButton.SetActive(false);
			break;
		case InboxType.FRIENDSHIP_BOX_REQUEST_RECEIVED:
			// A received request keeps the item's own title and message and only adds the Send
			// button.
			actionButton.SetActive (true);
			actionButtonText.text = "Send";
			break;
		case InboxType.FRIENDSHIP_BOX_ACCEPTED:
			titleText.text = "You got Help";
			descriptionText.text = string.Format("{0} send you a friendship box", inboxItem.Data["to_name"]);
			actionButton.SetActive(true);
			actionButtonText.text = "Claim";
			break;
		case InboxType.FRIENDSHIP_BOX_CLAIMED:
			titleText.text = "You got Help";
			descriptionText.text = string.Format("{0} send you a friendship box", inboxItem.Data["to_name"]);
			actionButton.SetActive(false);
			break;
		case InboxType.NOTIFICATION:

			break;
		}
	}

	public void OnActionButtonClicked()
	{
		switch (inboxItem.Type) {
		case InboxType.FRIENDSHIP_BOX_REQUEST_RECEIVED:
			if (OnAcceptFriendshipBox != null) {
				OnAcceptFriendshipBox(inboxItem);
			}
			Destroy (this.gameObject);
			break;
		case InboxType.FRIENDSHIP_BOX_ACCEPTED:
			if (OnOpenFriendshipbox != null) {
				OnOpenFriendshipbox(inboxItem);
			}
			break;
		case InboxType.NOTIFICATION:

			break;
		}
	}
		
}
