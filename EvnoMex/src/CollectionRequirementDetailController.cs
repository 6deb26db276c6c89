using System.Collections.Generic;
using UnityEngine;
using PBGame;

/// <summary>
/// The detail of an album slot over the album: its title, description, thumbnail and hint icons.
/// Back returns to the album; close all leaves the album too.
/// </summary>
public class CollectionRequirementDetailController : WindowController
{
	public delegate void DetailClosed();
	public event DetailClosed OnCloseAll;
	public event DetailClosed OnCloseDetail;

	public LocalizedText titleText;
	public LocalizedText descriptionText;
	public AsyncImage thumbnail;
	public GameObject fluteIcon;
	public GameObject ballIcon;
	public GameObject zoomIcon;

	public void Init(string title, string description, PBCollectionSlot slot, List<string> icons, string thumbnailName,
		string levelUid, string animalUid, int slotIdx)
	{
		titleText.SetTextId(title);
		descriptionText.SetTextId(description);
		thumbnail.Load(thumbnailName);
		fluteIcon.SetActive(icons.Contains(CollectionController.ICON_FLUTE_STRING));
		ballIcon.SetActive(icons.Contains(CollectionController.ICON_BALL_STRING));
		zoomIcon.SetActive(icons.Contains(CollectionController.ICON_ZOOM_STRING));
	}

	public void OnBackButton()
	{
		Close();
		if (OnCloseDetail != null)
		{
			OnCloseDetail();
		}
	}

	public void OnCloseAllButton()
	{
		Close();
		if (OnCloseAll != null)
		{
			OnCloseAll();
		}
	}
}
