using UnityEngine;

/// <summary>
/// World-space tooltip over an exhibit whose album has news; a tap on it opens the album.
/// </summary>
public class GalleryNewsTooltip : MonoBehaviour
{
	private ExhibitState exhibitState;
	private IDialogModalManager dialogModalManager;

	public void SetExhibitState(ExhibitState exhibitState)
	{
		this.exhibitState = exhibitState;
	}

	public void SetDialogModalManager(IDialogModalManager dialogModalManager)
	{
		this.dialogModalManager = dialogModalManager;
	}

	public void OnTap()
	{
		exhibitState.ClearGalleryNewsTooltip();
		dialogModalManager.ShowAlbumCollection(exhibitState.BuildingConfig.Uid);
	}
}
