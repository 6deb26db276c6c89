/*
 * Building state for exhibits. It links to the collection manager, which adds a GalleryNew tooltip
 * that takes priority over Collect when the exhibit is idle. It also handles tour and collection
 * requests before the base TakeMeThere handling, computes a star rating from picture scores, and
 * retries a model load that has not finished within ten seconds. Upgrades go to the exhibit
 * manager instead of the base flow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PBConfig;
using PBGame;

public class ExhibitState : BuildingState {

    private const string CONTEXT_MENU_PREFAB = "Exhibit_Context_P";

	/// <summary>
	/// Taken from the same GameObject in Init; OnUpgradeClicked needs it.
	/// </summary>
	private ExhibitManager exhibitManager;
	private CollectionManager collectionManager;
	private string prefabName;
	/// <summary>
	/// Timer started by the latest UpdatePrefab; replacing it stops the earlier one.
	/// </summary>
	private Coroutine prefabTimeout;
	
	public override void Init()
	{
		// Both managers are set before base.Init because base.Init ends by calling the overridden
		// UpdateTargetTooltip, which queries the collection manager; before this point those
		// queries return false.
		exhibitManager = GetComponent<ExhibitManager>();
		collectionManager = Singleton<GeneralManager>.Instance.CollectionManager;
		collectionManager.AnimalStateCleared += OnAnimalStateCleared;
		base.Init();
	}

	protected override void OnDestroy()
	{
		// Guarded because OnDestroy can run on an object whose Init never ran.
		if (collectionManager != null)
		{
			collectionManager.AnimalStateCleared -= OnAnimalStateCleared;
		}
		base.OnDestroy();
	}

	protected override Building CreateBuilding()
	{
		return new Exhibit(config, museum, player, this.gameObject.name, this.uniqueId, this, playerManager, 
		                               Singleton<GeneralManager>.Instance.LockManager, buildingManager, 
		                               Singleton<GeneralManager>.Instance.LocalNotificationManager, localizationManager,
                                       global::BuildingType.EXHIBIT);
	}

    protected override string GetContextMenuPrefab()
    {
        return CONTEXT_MENU_PREFAB;
    }

    protected override void ShowContextMenu()
    {
		contextManager.Show(GetContextMenuPrefab(), GetContextMenuPosition(), this);
    }

	public override void OnUpgradeClicked()
    {
		// Replaces the base upgrade flow completely; the build and currency checks in Upgrade are
		// not used here.
		exhibitManager.Expand();
    }

	/// <summary>
	/// Same as the base effect but with the flag set to true.
	/// </summary>
	public override void ShowUpgradeEffect()
	{
		BuildingUpgradedEffectController.Spawn(
			true,
			GetUpgradeEffectPosition()
		);
	}

	/// <summary>
	/// Averages the pictures' AverageScore and scales by 10: scores 3 and 4 give 3.5, so 35. An
	/// exhibit with no pictures rates 0. The cast fails for a config that is not an ExhibitConfig.
	/// </summary>
	public int GetStarRating()
	{
		ExhibitConfig exhibitConfig = (ExhibitConfig)this.BuildingConfig;
        // Fetched again here, so the rating works even before Init has run.
        collectionManager = Singleton<GeneralManager>.Instance.CollectionManager;
        Collection collection = collectionManager.GetCollection(exhibitConfig.Uid);
		List<PBPicture> pictures = collection.GetAllPictures();
        float totalScore = 0;
        int count = 0;
        foreach (PBPicture pictureDO in pictures)
        {
            totalScore += pictureDO.AverageScore;
            ++count;
        }
        if (count > 0)
        {
            return System.Convert.ToInt32( (totalScore / count) * 10.0f);
        }
        return 0;
	}
	
	public override bool OnTakeMeThere(IDictionary<string, object> targetParams) {
		// Only requests for this building that carry an action are handled here; everything else
		// goes to the base handler.
		if( BuildingConfig.Uid.Equals( targetParams[TakeMeThere.BUILDING_ID_KEY] ) &&
			targetParams.ContainsKey(TakeMeThere.ACTION_KEY))
		{
			string action = (string)targetParams[TakeMeThere.ACTION_KEY];
			// An exact tour action opens level selection with no level chosen.
			if( TakeMeThere.TOUR_ACTION.Equals( action ) )
			{
				NotificationCenter.TriggerOnCameraFocus(
					this.transform.position, 
					null
				);
                dialogModalManager.ShowLevelSelectionModal(BuildingConfig.Uid, string.Empty);
				return true;
			}
            else if (action != null && action.StartsWith(TakeMeThere.TOUR_ACTION) && action.Length > TakeMeThere.TOUR_ACTION.Length + 1)
            {
                // The level is whatever follows the separator.
                string level = action.Substring(TakeMeThere.TOUR_ACTION.Length + 1);
                if (level.Length > 0)
                {
                    NotificationCenter.TriggerOnCameraFocus(
                        this.transform.position,
                        null
                    );
                    dialogModalManager.ShowLevelSelectionModal(BuildingConfig.Uid, level);
                    return true;
                }
            }
            // Also reached when a tour-prefixed action is too short to carry a level.
            if (action != null && action.StartsWith(TakeMeThere.COLLECTION_ACTION))
            {
                char[] breakChar = new char[] { '_' };
                // Parts are split on '_': with three or more parts, part 1 is the species and part
                // 2 the level, so parts prefix, "s1", "3" give species "s1" and level 3. With
                // fewer parts the album opens with a null species and level 0; a non-numeric level
                // makes int.Parse throw.
                string[] parameters = action.Split(breakChar);
                
				string specieId = null;
                int level = 0;
                if (parameters.Length > 2)
                {
                    specieId = parameters[1];
                    level = int.Parse(parameters[2]);
                }
                
				dialogModalManager.ShowAlbumCollection(BuildingConfig.Uid, specieId, level);
                return true;
            }
        }
		// The base handler adds level matching and the focus-only action.
		return base.OnTakeMeThere(targetParams);
	}

	public override string GetNPCId()
	{
		return NPCManager.CAPTAIN_ID;
	}

    /// <summary>
    /// Returns false before Init, when no collection manager is linked yet.
    /// </summary>
    public bool HasUnlockedNewSlots()
    {
        if (collectionManager == null)
        {
            return false;
        }
        ExhibitConfig exhibitConfig = (ExhibitConfig)this.BuildingConfig;

        return collectionManager.HasUnlockedNewSlots(exhibitConfig.Uid);
    }

    public bool HasFillNewPictures()
    {
        if (collectionManager == null)
        {
            return false;
        }
        ExhibitConfig exhibitConfig = (ExhibitConfig)this.BuildingConfig;

        return collectionManager.HasFillNewPictures(exhibitConfig.Uid);
    }

    protected override void UpdateTargetTooltip()
    {
        bool unlockedNewSlots = HasUnlockedNewSlots();
        bool fillNewPictures = HasFillNewPictures();
        bool constructing = IsUnderConstructionOrUpgrading() || HasCompletedConstructionOrUpgrading();
        // Gallery news shows only on a built, idle exhibit and never while the tutorial runs;
        // otherwise the base priority applies.
        if (!IsEmpty() && !constructing && (unlockedNewSlots || fillNewPictures) && !Tutorial.IsRunning())
        {
            targetTooltipType = TooltipType.GalleryNew;
        }
        else
        {
            base.UpdateTargetTooltip();
        }
    }

    protected override void DisplayTooltipType(TooltipType tooltipType)
    {
        // The base call has already removed the old tooltip and reset the type, so only GalleryNew
        // needs building here.
        base.DisplayTooltipType(tooltipType);
        if (tooltipType == TooltipType.GalleryNew)
        {
            GameObject prefab = Resources.Load("GalleryNewsTooltip_P")as GameObject;
            GameObject go = Instantiate(prefab) as GameObject;
            GalleryNewsTooltip tooltipController = go.GetComponent<GalleryNewsTooltip>();
            tooltipController.SetExhibitState(this);
            tooltipController.SetDialogModalManager(dialogModalManager);
            tooltipController.transform.position = GetTooltipPosition();
            currentTooltip = go;
            currentTooltipType = tooltipType;
        }
    }

    public void ClearGalleryNewsTooltip()
    {
        // Calls the base version directly to skip the gallery check; the next call to the override
        // can bring GalleryNew back while the collection manager still reports news.
        base.UpdateTargetTooltip();
    }

    /// <summary>
    /// The arguments are ignored; any cleared animal state causes the tooltip to be recomputed.
    /// </summary>
    public void OnAnimalStateCleared(Collection collection, string animalUid)
    {
        UpdateTargetTooltip();
    }

    public override void UpdatePrefab(string prefabName)
    {
        // Kept so the timeout can request the same model again.
        this.prefabName = prefabName;
        base.UpdatePrefab(prefabName);
        // Each call starts its own timeout and stops the earlier one.
        if (prefabTimeout != null)
            StopCoroutine(prefabTimeout);
        prefabTimeout = StartCoroutine(TimeoutPrefabRequest());
    }

    protected override void SetPrefab(UnityEngine.Object prefab)
    {
        base.SetPrefab(prefab);
    }

    IEnumerator TimeoutPrefabRequest()
    {
        // it may be a failed download attempt
        yield return new WaitForSeconds(10);
        // Runs once ten seconds after the latest UpdatePrefab; if no model is attached by then,
        // the download is cancelled and requested again.
        if (!prefabDownloaded)
        {
            Debug.LogError("TimeoutPrefabRequest " + prefabName);
            RemoteAssetLoader remoteAssetLoader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
            remoteAssetLoader.CancelFileDownload(prefabName);
            // Calls the base method so the retry starts no new timeout: each UpdatePrefab call
            // gets at most one retry.
            base.UpdatePrefab(prefabName);
        }
    }
}
