/*
 * Inbox window that clears its scroll content on every show. It collects friendship boxes accepted
 * from its cells in itemsToAccept, a list that OnShow replaces each time.
 */
using UnityEngine;
using System.Collections.Generic;
using PBGame;
using static MinoVo.Social;

public class InboxController : WindowController {
	public GameObject cellPrefab;
	public GameObject scrollContent;
	private List<InboxItem> itemsToAccept;
	private IMuseum museum;

	private void Awake()
	{
		museum = GeneralManager.Instance.Player.Museum;
	}

	public override void OnShow() {
		itemsToAccept = new List<InboxItem> ();
		RefreshScreen ();
	}

	public override void OnClose ()
	{
		base.OnClose ();
		SendInboxAccepted();
	}

	private void RefreshScreen()
	{
		ClearCells ();
	}

	private void OnAcceptFriendshipBox(InboxItem item)
	{
		itemsToAccept.Add (item);
	}

	private void OnOpenFriendshipbox(InboxItem item) {
		PBGift gift = museum.GetGiftById(item.Id);
		if (gift != null)
		{
			Close();
			dialogModalManager.ShowSocialGiftsModal(gift);	
		}
	}

	private void SendInboxAccepted()
	{
	}
	private void ClearCells () {
		foreach (Transform child in scrollContent.transform) {
			GameObject.Destroy (child.gameObject);
		}	
	}
}
