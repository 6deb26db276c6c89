/*
 * Builds and runs an album window for one exhibit. Showing it rebuilds a vertical list of animal
 * cells from the exhibit's collection configs, sorted by Order, reveals them one at a time and
 * selects a default or the first animal. Selecting an animal fills the name and description and
 * starts a coroutine that builds a horizontal list of slot cells. For unlocked animals it also
 * loads a preview prefab and animator controller asynchronously and instantiates them once both
 * arrive. A slot cell opens a detail panel, and while that panel is open `childWindowOpen` stops
 * OnClose from tearing down. Awake and Init must have run and `exhibitUid` must be set before
 * OnShow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MinoVo;
using UnityEngine;
using UnityEngine.UI;
using PBConfig;
using PBGame;
using TouchScript.Gestures;
using Random = UnityEngine.Random;

public class CollectionController : WindowController
{
	public const string ICON_FLUTE_STRING = "flute";
	public const string ICON_BALL_STRING = "ball";
	public const string ICON_ZOOM_STRING = "zoom";

	/// <summary>
	/// Slot State values read by OnBadgeSelect: UNSEEN marks a newly unlocked slot, and any State
	/// other than these three counts as new images.
	/// </summary>
	private const int SLOT_STATE_SEEN = 0;
	private const int SLOT_STATE_UNSEEN = 1;
	private const int SLOT_STATE_NO_IMAGE_SEEN = 6;

	public GameObject cellPrefab;
	public GameObject requirementCellPrefab;
	public GameObject scrollContent;
	public GameObject requirementsScrollContent;
	public HorizontalCullingCellList horizontalCellList;
	public GameObject animalAnimation;
	public GameObject animatedScreenFrame;
	public CollectionRequirementDetailController detailPanel;
	public CollectionPicturePeekController peekPanel;
	public LocalizedText requirementsText;
	public LocalizedText nameText;
	public LocalizedText descriptionText;
	public Image questionMark;
	/// <summary>
	/// Delays in seconds: the initial ones wait before a list is built, and the others separate the
	/// reveal of successive cells.
	/// </summary>
	public float initialAnimalCellDisplayDelay = 0.05f;
	public float animalCellDisplayDelay = 0.02f;
	public float initialSlotCellDisplayDelay = 0.1f;
	public float slotCellDisplayDelay = 0.05f;
	
	private ICollectionManager collectionManager;
	private RemoteAssetLoader ral;
	private IDictionary<string, CollectionConfig> collectionConfigs;
	private CollectionConfig collectionConfig;
	private string currentAnimalId;
	/// <summary>
	/// Exhibit whose album is shown; OnShow passes it to the collection manager, the objective
	/// tracking and the museum counter.
	/// </summary>
	public string exhibitUid;
	/// <summary>
	/// Last animation state index played for each animator controller key, so GetRandomAnimation
	/// does not repeat it back to back.
	/// </summary>
	private Dictionary<string, int> lastPlayedAnimation = new Dictionary<string, int> ();
	private AnimationPreviewLoader animationPreviewLoader;
	private ILockManager lockManager;
	private Collection collection;
	/// <summary>
	/// Running slot-population coroutine, kept so ClearDetail can stop it before another animal's
	/// slots are built.
	/// </summary>
	private IEnumerator populateSlots;
	private CollectionAnimalCellController selectedAnimalCellController;
	private IMuseum museum;
	
	/// <summary>
	/// Animal and 1-based slot number to jump to; PopulateSlots clears defaultAnimalUid once it has
	/// scrolled to that slot, and a slot number of 0 matches no slot index of 0 or more.
	/// </summary>
	private string defaultAnimalUid;
	private int defaultSlotIdx;	
	/// <summary>
	/// Animal configs keyed by uid, used here only to look up display names.
	/// </summary>
	private IDictionary animalsConfig;
	/// <summary>
	/// True while the requirement detail panel is open; OnClose skips its teardown then.
	/// </summary>
	private bool childWindowOpen;
	private PlayerObjectivesManager playerObjectivesManager;
	
	/// <summary>
	/// Pulls dependencies from the GeneralManager singleton, while museum and animalsConfig come
	/// from Init, which must also run before OnShow.
	/// </summary>
	private void Awake () {
		SetCollectionManager (Singleton<GeneralManager>.Instance.CollectionManager);
		SetRemoteAssetLoader (Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader> ());				
		lockManager = Singleton<GeneralManager>.Instance.LockManager;
		playerObjectivesManager = Singleton<GeneralManager>.Instance.PlayerObjectivesManager;
	}
	
	/// <summary>
	/// The detail panel gets the same dialog manager as this window.
	/// </summary>
	public override void SetDialogModalManager (IDialogModalManager dialogManager)
	{
		base.SetDialogModalManager (dialogManager);
		detailPanel.SetDialogModalManager (dialogManager);
	}
	
	public void SetCollectionManager (ICollectionManager collectionManager) {
		this.collectionManager = collectionManager;
	}

	public void SetRemoteAssetLoader (RemoteAssetLoader ral) {
		this.ral = ral;
	}

	public void Init (IMuseum museum, IConfig config) {
		this.museum = museum;
		this.animalsConfig = config.Get<AnimalConfig> ();
	}
	
	public void SetDefaultAnimalSlot (string animalUid, int slotIdx = 0)
	{
		defaultAnimalUid = animalUid;
		defaultSlotIdx = slotIdx;
	}

	/// <summary>
	/// Returning false keeps taps outside the window from closing it.
	/// </summary>
	protected override bool ShouldCloseWhenTouchingOutside () {
		return false;
	}

	/// <summary>
	/// Clears the preview and all cells before the animal list is rebuilt asynchronously, and
	/// blanks the texts while that coroutine is still in its initial delay. Each show counts as an
	/// album opening, both in general and for this exhibit.
	/// </summary>
	public override void OnShow () {
		childWindowOpen = false;

		dialogModalManager.HideHud ();
		ClearAnimationPreview ();
		// Passing null cancels any pending preview load so its callback cannot instantiate into
		// the cleared view.
		SetAnimationPreviewLoader (null);
		ClearAnimals ();
		ClearDetail ();
		
		StartCoroutine (PopulateAnimalCells ());
		
		nameText.text = string.Empty;
		descriptionText.text = string.Empty;

		playerObjectivesManager.TrackProgress(ObjectiveMessages.ALBUM_OPENED, 1, null);
		playerObjectivesManager.TrackProgress(ObjectiveMessages.OpenAlbum(exhibitUid), 1, null);
		museum.IncNumTimesAlbumIsOpen(exhibitUid);
	}

	/// <summary>
	/// Teardown is skipped while the detail panel is marked open, so the lists and the preview
	/// survive a close that happens then.
	/// </summary>
	public override void OnClose () {
		if (!childWindowOpen) {
			childWindowOpen = false;
			dialogModalManager.ShowHud ();
			ClearAnimationPreview ();
			ClearAnimals ();
			ClearDetail ();
			SetAnimationPreviewLoader (null);
		}
	}
	
	/// <summary>
	/// Creates one cell per animal in ascending Order, skipping animals whose visible slot count is
	/// negative, and gives locked animals a silhouette. The first cell built is the fallback
	/// selection, but a match for defaultAnimalUid overrides it and asks for a scroll to its cell.
	/// After layout the cells are hidden, then re-enabled one at a time, and then the chosen animal
	/// is selected.
	/// </summary>
	private IEnumerator PopulateAnimalCells () {
        yield return new WaitForSeconds(this.initialAnimalCellDisplayDelay);

        // Configs are cached in the field because UpdateDetail later looks animals up by uid
        // there.
        this.collectionConfigs = this.collectionManager.GetCollectionConfig(this.exhibitUid);
        IEnumerable<CollectionConfig> sortedConfigs = from cConfig in this.collectionConfigs.Values
                                                      orderby cConfig.Order
                                                      select cConfig;
        // This local collection goes to each cell; the field of the same name is set by
        // PopulateSlots.
        Collection collection = this.collectionManager.GetCollection(this.exhibitUid);

        bool first = true;
        bool shouldScroll = false;
        float yPosToScroll = 0;
        int indexToScroll = 0;
        int i = 0;
        string animalUidToSelect = null;
        CollectionAnimalCellController cellControllerToSelect = null;
        foreach (CollectionConfig collectionConfig in sortedConfigs)
        {
            int visibleSlots = this.collectionManager.GetTotalVisibleSlots(collectionConfig.ExhibitUid, collectionConfig.AnimalUid);
            // A negative count leaves the animal out of the album; zero still produces a cell.
            if (visibleSlots < 0)
            {
                continue;
            }

            bool showSilhouette = !this.IsAnimalUnlocked(collectionConfig.AnimalUid);

            GameObject cellInstance = Instantiate(this.cellPrefab);
            CollectionAnimalCellController cellController = cellInstance.GetComponent<CollectionAnimalCellController>();
            cellController.Init(this.scrollContent.transform, collectionConfig, collection, visibleSlots, showSilhouette);
            cellController.OnSelect += this.OnSelectAnimal;

            if (first)
            {
                first = false;
                animalUidToSelect = collectionConfig.AnimalUid;
                cellControllerToSelect = cellController;
            }

            // The default animal wins over the first one, and i counts only built cells because
            // skipped animals continue before ++i. For example, with built cells A, B, C and
            // default B, B is selected and indexToScroll is 1.
            if (!string.IsNullOrEmpty(this.defaultAnimalUid) && collectionConfig.AnimalUid.Equals(this.defaultAnimalUid))
            {
                first = false;
                animalUidToSelect = collectionConfig.AnimalUid;
                cellControllerToSelect = cellController;
                shouldScroll = true;
                indexToScroll = i;
            }
            ++i;
        }
        ContentSizeFitter fitter = this.scrollContent.GetComponent<ContentSizeFitter>();
        // Waiting one frame lets the ContentSizeFitter lay out the new cells. Disabling it
        // afterwards keeps the content size while the cells are hidden, and the positions read
        // below are already laid out.
        yield return new WaitForEndOfFrame();
        fitter.enabled = false;

        if (shouldScroll)
        {
            // Moving the content by the negated anchored y of the chosen cell brings that cell to
            // the top.
            yPosToScroll = ((RectTransform) this.scrollContent.transform.GetChild(indexToScroll)).anchoredPosition.y;
            SetScrollContentYPos(-yPosToScroll);
        }

        // Hiding every cell first and re-showing each after animalCellDisplayDelay gives a
        // staggered reveal.
        foreach (Transform cell in this.scrollContent.transform)
        {
            cell.gameObject.SetActive(false);
        }

        foreach (Transform cell in this.scrollContent.transform)
        {
            cell.gameObject.SetActive(true);
            yield return new WaitForSeconds(this.animalCellDisplayDelay);
        }

        this.OnSelectAnimal(animalUidToSelect, cellControllerToSelect);
        fitter.enabled = true;
    }

	private void SetScrollContentYPos(float y)
	{
	    Transform t = this.scrollContent.transform;
	    Vector3 pos = t.localPosition;
	    pos.y = y;
        t.localPosition = pos;
	}

    /// <summary>
    /// Reselecting the current cell does nothing. Otherwise the previous cell is deselected, the
    /// detail area is rebuilt for the new animal, and the new cell is marked selected.
    /// </summary>
    private void OnSelectAnimal(string animalUid, CollectionAnimalCellController controller) {
        if (this.selectedAnimalCellController == controller) {
            return;
        }

        Resources.UnloadUnusedAssets();

        if (this.selectedAnimalCellController != null) {
            this.selectedAnimalCellController.SetStatus(false);
        }
        this.selectedAnimalCellController = controller;
        this.currentAnimalId = animalUid;
        this.UpdateDetail(animalUid);
        controller.SetStatus(true);
    }

    /// <summary>
    /// Replaces the preview instance with a fresh one, which picks a new random animation state.
    /// This happens only when the animal is unlocked and both preview assets have finished loading.
    /// </summary>
    public void RefreshAnimation() {
        if (this.collectionConfig != null && this.collectionConfig.Preview != null) {
            var isLocked = !this.IsAnimalUnlocked(this.collectionConfig.AnimalUid);
            if (!isLocked && animationPreviewLoader != null && animationPreviewLoader.HasLoaded()) {
                this.ClearAnimationPreview();
                this.UpdateAnimationPreview(animationPreviewLoader, this.collectionConfig.Preview);
            }
        }
    }

	/// <summary>
	/// Stops slot population, clears the slots and the preview, and looks up the animal's config.
	/// Unlocked animals show their name, falling back to the uid as text id when AnimalConfig has
	/// no entry, and start a preview load. Locked animals show "?", a locked description and the
	/// question mark. Slots are built in both cases, with the unlock flag passed on.
	/// </summary>
	private void UpdateDetail (string animalUid)
	{
	    this.ClearDetail();
	    this.ClearAnimationPreview();

	    // The uid must be a key of collectionConfigs; otherwise the generic dictionary indexer
	    // throws.
	    this.collectionConfig = collectionConfigs[animalUid];

	    var isLocked = !this.IsAnimalUnlocked(animalUid);
	    if (!isLocked) {
	        var animalName = animalUid;
	        if (this.animalsConfig.Contains(animalUid)) {
	            animalName = ((AnimalConfig)this.animalsConfig[animalUid]).Name;
	        }
	        this.nameText.SetTextId(animalName);
	        this.descriptionText.SetTextId(collectionConfig.Description);
	        this.ShowQuestionMark(false);
	    } else {
	        this.nameText.text = "?";
	        this.descriptionText.SetTextId("ALBUM_ANIMAL_LOCKED_DESC");
	        this.ShowQuestionMark(true);
	    }

	    this.populateSlots = PopulateSlots(animalUid, !isLocked);
        StartCoroutine(this.populateSlots);        

	    if (!isLocked) {
	        LoadAnimationPreview(collectionConfig.Preview);
	    }
	}

	/// <summary>
	/// An animal counts as unlocked once the museum holds at least one picture of it.
	/// </summary>
	private bool IsAnimalUnlocked(string animalUid) {
	    return museum.NumberOfPicturesOfAnimal(animalUid) > 0;
	}

	private void ShowQuestionMark(bool show) {
	    this.questionMark.gameObject.SetActive(show);
	}

	/// <summary>
	/// After initialSlotCellDisplayDelay, resets the horizontal scroll and creates one inactive
	/// requirement cell per visible slot index. It then activates and refreshes the cells one per
	/// slotCellDisplayDelay. An exception while setting up one slot is logged, the rest of that
	/// slot's setup is skipped, and later slots still run.
	/// </summary>
	private IEnumerator PopulateSlots (string animalUid, bool animalUnlocked)
    {
        this.collection = this.collectionManager.GetCollection(this.collectionConfig.ExhibitUid);
        yield return new WaitForSeconds(this.initialSlotCellDisplayDelay);

        List<int> visibleSlots = this.collectionManager.GetVisibleSlots(this.collectionConfig.ExhibitUid, animalUid);
        SetScrollContentXPos(0);
        bool shouldScroll = false;
        float xPosToScroll = 0;
        foreach (int slotIdx in visibleSlots)
        {
            try
            {
                PBCollectionSlot collectionSlot = this.collection.GetSlot(animalUid, slotIdx);
                // A slot is shown locked only if the lock manager locks it and it is still empty.
                // The lock manager takes 1-based slot numbers, so slot index 0 is asked as slot 1.
                bool locked = this.lockManager.IsAlbumSlotLocked(this.collectionConfig.Uid, slotIdx + 1) &&  this.collection.IsSlotEmpty(animalUid, slotIdx);
                string lockReason = locked ? this.lockManager.AlbumSlotLockReasonText(this.collectionConfig.Uid, slotIdx + 1) : string.Empty;

                GameObject cellInstance = Instantiate(this.requirementCellPrefab);
                // Cells start inactive and are activated only by the staggered loop at the end.
                cellInstance.SetActive(false);
                CollectionRequirementCellController cellController = cellInstance.GetComponent<CollectionRequirementCellController>();

                cellController.Init(this.collectionManager, 
                    locked, 
                    slotIdx, 
                    collectionSlot, 
                    this.collectionConfig,
                    lockReason, 
                    animalUnlocked,
                    peekPanel);

                this.horizontalCellList.AddCell(cellInstance);
                cellController.OnSelect += this.OnSelectRequirement;
                cellController.OnBadgeSelect += this.OnBadgeSelect;

                // defaultSlotIdx is 1-based like the lock manager's numbers, so a value of 3
                // matches slotIdx 2, and that cell's anchored x is recorded for scrolling.
                if (!string.IsNullOrEmpty(this.defaultAnimalUid) && this.defaultAnimalUid.Equals(animalUid) && this.defaultSlotIdx == (slotIdx + 1))
                {
                    shouldScroll = true;
                    xPosToScroll = ((RectTransform) cellInstance.transform).anchoredPosition.x;
                }                
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        if (shouldScroll)
        {
            SetScrollContentXPos(-xPosToScroll);
            // Clearing the default after the jump stops later selections of the same animal from
            // jumping again.
            this.defaultAnimalUid = null;
        }

        // StopCoroutine in ClearDetail can interrupt this loop between cells.
        foreach (GameObject cell in this.horizontalCellList.GetCells())
        {
            cell.SetActive(true);
            CollectionRequirementCellController cellController = cell.GetComponent<CollectionRequirementCellController>();   
            cellController.UpdateView();         
            yield return new WaitForSeconds(this.slotCellDisplayDelay);
        }
    }

    private void SetScrollContentXPos(float x)
    {
        Transform t = this.requirementsScrollContent.transform;
        Vector3 pos = t.localPosition;
        pos.x = x;
        t.localPosition = pos;
    }

    /// <summary>
    /// Stopping the coroutine before clearing keeps it from activating or adding cells in the
    /// emptied list.
    /// </summary>
    private void ClearDetail () {
        if (this.populateSlots != null) {
            StopCoroutine(this.populateSlots);
        }
        this.horizontalCellList.ClearCells ();
	}

    /// <summary>
    /// Opens the detail panel for one slot, taking its title, description, icons, thumbnail and
    /// level uid from per-slot arrays in the config, all indexed by the same 0-based slotIdx. The
    /// handlers added here are removed again in OnCloseDetail.
    /// </summary>
    private void OnSelectRequirement(int slotIdx) {
        this.childWindowOpen = true;
        PBCollectionSlot slot = this.collection.GetSlot(this.currentAnimalId, slotIdx);
        List<string> icons = Util.GET<List<string>>(this.collectionConfig.SlotIcons[slotIdx].Icons);
        detailPanel.Init(this.collectionConfig.SlotTitles[slotIdx],
            this.collectionConfig.SlotDescriptions[slotIdx], slot, icons,
            this.collectionConfig.SlotThumbnails[slotIdx], this.collectionConfig.SlotLevelUids[slotIdx],
            this.currentAnimalId, slotIdx);
        detailPanel.OnCloseAll += this.OnCloseAll;
        detailPanel.OnCloseDetail += this.OnCloseDetail;
        detailPanel.Show();
    }

    /// <summary>
    /// Clearing the flag before Close lets OnClose do its full teardown.
    /// </summary>
    private void OnCloseAll() {
        this.childWindowOpen = false;
        Close();
    }

    /// <summary>
    /// Removing the handlers means the next OnSelectRequirement does not leave them subscribed
    /// twice.
    /// </summary>
    private void OnCloseDetail() {
        this.peekPanel.gameObject.SetActive(false);
        this.detailPanel.OnCloseAll -= this.OnCloseAll;
        this.detailPanel.OnCloseDetail -= this.OnCloseDetail;
        this.childWindowOpen = false;
    }

    /// <summary>
    /// Recomputes the selected animal's badge from all its slot states; slotIdx is not used. An
    /// UNSEEN slot gives the unlocked badge, which takes precedence. Otherwise any State other than
    /// SEEN or NO_IMAGE_SEEN gives the new-picture badge, and if neither is found there is no
    /// badge. For example, states {0, 6, 2} give NEW_IMAGES and {2, 1} give UNLOCKED. The result is
    /// stored in the collection as the animal's state.
    /// </summary>
    private void OnBadgeSelect(int slotIdx)
    {
        IList<IList<SlotConfig>> slotConfig = this.collectionManager.GetSlots(collectionConfig);
        bool unlocked = false;
        bool hasNewImages = false;
        // The loop runs over as many indices as the manager returns slot config groups, and null
        // slots are skipped.
        for (int i = 0; i < slotConfig.Count; ++i)
        {
            PBCollectionSlot collectionSlot = this.collection.GetSlot(this.currentAnimalId, i);
            if (collectionSlot != null)
            {
                if (collectionSlot.State == SLOT_STATE_UNSEEN)
                {
                    unlocked = true;
                }
                else if (collectionSlot.State != SLOT_STATE_SEEN && collectionSlot.State != SLOT_STATE_NO_IMAGE_SEEN)
                {
                    hasNewImages = true;
                }
            }
        }

        AnimalCollectionState animalState = AnimalCollectionState.NONE;
        if (unlocked)
        {
            animalState = AnimalCollectionState.UNLOCKED;
            this.selectedAnimalCellController.SetUnlockedBadge();
        }
        else if (hasNewImages)
        {
            animalState = AnimalCollectionState.NEW_IMAGES;
            this.selectedAnimalCellController.SetNewPicture();
        }
        else
        {
            this.selectedAnimalCellController.SetNoBadge();
        }

        this.collection.SetAnimalCollectionState(this.currentAnimalId, animalState);
    }

	/// <summary>
	/// Destroys every animal cell and resets the content's anchored y to 0.
	/// </summary>
	public void ClearAnimals() {
		foreach (Transform child in scrollContent.transform) {
			Destroy(child.gameObject);
		}
	    RectTransform rt = (RectTransform)scrollContent.transform;
	    rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, 0);
	}

	private void ClearAnimationPreview () {
		foreach (Transform child in animalAnimation.transform) {
			Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// Cancelling the previous loader clears its callback, so a load that finishes later does not
	/// instantiate a preview.
	/// </summary>
	private void SetAnimationPreviewLoader(AnimationPreviewLoader loader) {
		if (this.animationPreviewLoader != null) {
			this.animationPreviewLoader.Cancel();
		}
		this.animationPreviewLoader = loader;
	}

	/// <summary>
	/// With a null preview config the loader becomes null, which still cancels any earlier pending
	/// load.
	/// </summary>
	private void LoadAnimationPreview(AnimalPreviewConfig previewConfig) {
		AnimationPreviewLoader loader = null;
		if (previewConfig != null) {
			loader = new AnimationPreviewLoader(this.ral, previewConfig, (AnimationPreviewLoader instance) => {
				this.UpdateAnimationPreview(instance, previewConfig);
			});
		}
		this.SetAnimationPreviewLoader(loader);
	}

	/// <summary>
	/// Takes the first three values; a shorter list, such as [1, 2], yields Vector3.zero.
	/// </summary>
	private Vector3 ListToVector3(List<float> l) {
		if (l.Count() >= 3) {
			return new Vector3(l[0], l[1], l[2]);
		} else {
			return Vector3.zero;
		}
	}

	/// <summary>
	/// Picks a random state index, and if it equals the last one played for the same animator
	/// controller, steps to the next index, wrapping to 0. For example, with 3 states and last
	/// index 2, a roll of 2 becomes 0. With a single state the index stays 0, and the caller makes
	/// sure there is at least one state.
	/// </summary>
	private AnimalPreviewAnimationStateConfig GetRandomAnimation(AnimalPreviewConfig previewConfig) {
		var animController = previewConfig.AnimController;
		var i = Random.Range (0, previewConfig.AnimStates.Count ());

		if (this.lastPlayedAnimation.ContainsKey(animController) && this.lastPlayedAnimation[animController] == i) {
			i++;
			if (i >= previewConfig.AnimStates.Count ()) {
				i = 0;
			}
		}

		this.lastPlayedAnimation [animController] = i;
		return previewConfig.AnimStates [i];
	}

	/// <summary>
	/// Instantiates the loaded prefab under animalAnimation and assigns the loaded controller. It
	/// then applies the config's position, rotation as Euler angles, and uniform scale. A chosen
	/// animation state overrides each of these only when its list is non-null or its Scale is above
	/// 0.
	/// </summary>
	private void UpdateAnimationPreview(AnimationPreviewLoader animationLoader, AnimalPreviewConfig previewConfig)
	{
		GameObject instance = (GameObject) MonoBehaviour.Instantiate(animationLoader.prefab, Vector3.zero, Quaternion.identity);
    	Transform tr = instance.transform;
    	// With worldPositionStays false the instance keeps its local values, which are then reset
    	// explicitly.
    	tr.SetParent(this.animalAnimation.transform, false);
    	tr.localPosition = Vector3.zero;
		tr.localRotation = Quaternion.identity;
		tr.localScale = new Vector3(1, 1, 1);
		if (previewConfig != null) {
			Animator animator = instance.GetComponent<Animator>();
			animator.runtimeAnimatorController = animationLoader.animatorController;
			Vector3 position = this.ListToVector3(previewConfig.Position);
			Vector3 rotation = this.ListToVector3(previewConfig.Rotation);
			Vector3 scale = new Vector3(previewConfig.Scale, previewConfig.Scale, previewConfig.Scale);

			// Without animation states the animator is not told to play a state, and only the
			// config transform is applied.
			AnimalPreviewAnimationStateConfig animState = previewConfig.AnimStates.Count() > 0
				? GetRandomAnimation (previewConfig)
				: null;
			if (animState != null) {
				if (animState.Position != null) {
					position = this.ListToVector3(animState.Position);
				}
				if (animState.Rotation != null) {
					rotation = this.ListToVector3(animState.Rotation);
				}
				if (animState.Scale > 0) {
					scale = new Vector3(animState.Scale, animState.Scale, animState.Scale);
				}
				animator.Play(animState.Name);
			}
			instance.transform.localPosition = position;
			instance.transform.localEulerAngles = rotation;
			instance.transform.localScale = scale;
		}
	}

	/// <summary>
	/// Requests the prefab and the animator controller at the same time and invokes the callback
	/// once, when the second of the two arrives. Cancel clears the callback, so later arrivals only
	/// store their asset. If the config lacks either asset, nothing is requested and HasLoaded
	/// stays false.
	/// </summary>
	private class AnimationPreviewLoader {
		public RuntimeAnimatorController animatorController;
		public UnityEngine.Object prefab;
		private Action<AnimationPreviewLoader> loadCallback;

		public AnimationPreviewLoader(RemoteAssetLoader ral, AnimalPreviewConfig previewConfig, Action<AnimationPreviewLoader> loadCallback) {
			if (previewConfig.Prefab != null && previewConfig.AnimController != null) {
				this.loadCallback = loadCallback;

				ral.LoadAssetAsync (previewConfig.Prefab, this.SetPrefab, AssetDownloadManager.Priority.HIGHEST, null);				

				ral.LoadAssetAsync<RuntimeAnimatorController> (previewConfig.AnimController, this.SetAnimationController, AssetDownloadManager.Priority.HIGHEST, null);
			} 
		}

		public void Cancel() {
			this.loadCallback = null;
		}

		public bool HasLoaded() {
			return (this.prefab != null) && (this.animatorController != null);
		}
		
		private void CheckLoad () {
			if (this.HasLoaded() && this.loadCallback != null) {
				this.loadCallback.Invoke (this);
				this.loadCallback = null;
			}
		}

		private void SetPrefab (UnityEngine.Object asset) {
			this.prefab = asset;
			this.CheckLoad ();
		}

		private void SetAnimationController (UnityEngine.Object asset) {
			// An asset that is not a RuntimeAnimatorController becomes null through `as`, which
			// keeps HasLoaded false.
			this.animatorController = asset as RuntimeAnimatorController;
			this.CheckLoad ();
		}
	}
}
