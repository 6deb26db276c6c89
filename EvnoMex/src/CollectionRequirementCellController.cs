using UnityEngine;
using UnityEngine.UI;
using PBConfig;
using PBGame;

/// <summary>
/// A photo slot of the album: locked with the lock's reason, or its title and the picture taken for
/// it (the title is "?" while the animal is locked). Its badge shows a newly unlocked slot or a new
/// picture until tapped. A tap on an open slot selects it; holding its picture peeks at it.
/// </summary>
public class CollectionRequirementCellController : MonoBehaviour
{
	private const int SLOT_STATE_SEEN = 0;
	private const int SLOT_STATE_NO_IMAGE_SEEN = 6;

	public delegate void SlotSelected(int slotIdx);
	public event SlotSelected OnSelect;
	public event SlotSelected OnBadgeSelect;

	public GameObject lockedView;
	public Text lockReasonText;
	public LocalizedText titleText;
	public AsyncRawImage picture;
	public GameObject badge;

	private ICollectionManager collectionManager;
	private bool locked;
	private int slotIdx;
	private PBCollectionSlot collectionSlot;
	private CollectionConfig collectionConfig;
	private string lockReason;
	private bool animalUnlocked;
	private CollectionPicturePeekController peekPanel;

	public void Init(ICollectionManager collectionManager, bool locked, int slotIdx, PBCollectionSlot collectionSlot,
		CollectionConfig collectionConfig, string lockReason, bool animalUnlocked, CollectionPicturePeekController peekPanel)
	{
		this.collectionManager = collectionManager;
		this.locked = locked;
		this.slotIdx = slotIdx;
		this.collectionSlot = collectionSlot;
		this.collectionConfig = collectionConfig;
		this.lockReason = lockReason;
		this.animalUnlocked = animalUnlocked;
		this.peekPanel = peekPanel;
	}

	public void UpdateView()
	{
		lockedView.SetActive(locked);
		lockReasonText.text = lockReason;
		if (animalUnlocked)
		{
			titleText.SetTextId(collectionConfig.SlotTitles[slotIdx]);
		}
		else
		{
			titleText.text = "?";
		}
		bool hasPicture = collectionSlot != null && collectionSlot.Picture != null;
		picture.gameObject.SetActive(hasPicture);
		if (hasPicture)
		{
			picture.Load(collectionSlot.Picture.Filename);
		}
		badge.SetActive(!locked && collectionSlot != null && collectionSlot.State != SLOT_STATE_SEEN && collectionSlot.State != SLOT_STATE_NO_IMAGE_SEEN);
	}

	public void Select()
	{
		if (!locked && OnSelect != null)
		{
			OnSelect(slotIdx);
		}
	}

	/// <summary>
	/// The slot's news count as seen; then the slot is selected.
	/// </summary>
	public void SelectBadge()
	{
		collectionManager.SetSlotSeen(collectionConfig, collectionSlot);
		badge.SetActive(false);
		if (OnBadgeSelect != null)
		{
			OnBadgeSelect(slotIdx);
		}
		Select();
	}

	public void PeekPicture()
	{
		if (picture.gameObject.activeSelf)
		{
			peekPanel.ShowPicture(picture.GetComponent<RawImage>().texture, picture.transform);
		}
	}

	public void EndPeek()
	{
		peekPanel.Hide();
	}
}
