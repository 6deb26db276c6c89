using UnityEngine;
using UnityEngine.UI;
using PBConfig;

/// <summary>
/// An animal's cell in the album list: a silhouette while the animal is locked, how many of its
/// visible slots hold a picture, the badge of its news, and a frame while it is selected. A tap
/// selects it.
/// </summary>
public class CollectionAnimalCellController : MonoBehaviour
{
	public delegate void AnimalSelected(string animalUid, CollectionAnimalCellController controller);
	public event AnimalSelected OnSelect;

	public GameObject silhouette;
	public GameObject selectedFrame;
	public GameObject unlockedBadge;
	public GameObject newPictureBadge;
	public Text slotsText;

	private string animalUid;

	public void Init(Transform parent, CollectionConfig collectionConfig, Collection collection, int visibleSlots, bool showSilhouette)
	{
		transform.SetParent(parent, false);
		animalUid = collectionConfig.AnimalUid;
		silhouette.SetActive(showSilhouette);
		slotsText.text = collection.NumberOfFilledSlots(animalUid) + "/" + visibleSlots;
		SetStatus(false);
		switch (collection.GetAnimalCollectionState(animalUid))
		{
			case AnimalCollectionState.UNLOCKED:
				SetUnlockedBadge();
				break;
			case AnimalCollectionState.NEW_IMAGES:
				SetNewPicture();
				break;
			default:
				SetNoBadge();
				break;
		}
	}

	public void Select()
	{
		if (OnSelect != null)
		{
			OnSelect(animalUid, this);
		}
	}

	public void SetStatus(bool selected)
	{
		selectedFrame.SetActive(selected);
	}

	public void SetUnlockedBadge()
	{
		unlockedBadge.SetActive(true);
		newPictureBadge.SetActive(false);
	}

	public void SetNewPicture()
	{
		unlockedBadge.SetActive(false);
		newPictureBadge.SetActive(true);
	}

	public void SetNoBadge()
	{
		unlockedBadge.SetActive(false);
		newPictureBadge.SetActive(false);
	}
}
