/*
 * Wraps a Building game object, made by the subclass in CreateBuilding, in a scene component that
 * loads its model, sizes its touch collider, keeps a tooltip above it and runs its construction,
 * upgrade and fast-finish flows through the dialog manager. The manager setters must run before
 * SetBuildingDO, because that method builds the building from them and registers it with the
 * building manager. Init then asks the building to update its model, subscribes to unlock events
 * and picks a tooltip. Tooltips change in two steps: UpdateTargetTooltip only records
 * targetTooltipType, and Update rebuilds the shown tooltip whenever that differs from
 * currentTooltipType. OnDestroy removes Init's subscriptions and cancels any model request still
 * pending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PBConfig;
using PBGame;
using FyberPlugin;
using TouchScript.Gestures;

/// <summary>
/// Building states are the Museum MonoBehaviour counterparts of the Building game data objects.
/// They provide random access to specific behaviours depending on the building type.
/// </summary>
public abstract class BuildingState : MonoBehaviour, IBuildingManagerRequired,
    IBuildingState, IConfigRequired, IDialogRequired, ILockManagerRequired, IMuseumRequired, IPlayerManagerRequired,
    IPlayerRequired, ITimeManagerRequired, IContextMenuManagerRequired, IDialogModalManagerRequired
{
    /// <summary>
    /// Resources paths that DisplayTooltipType loads to build the Construction, Complete and
    /// Collect tooltips.
    /// </summary>
    private const string CONSTRUCTION_TOOLTIP_PREFAB = "ConstructionTooltip_P";
    private const string COMPLETE_TOOLTIP_PREFAB = "CompleteTooltip_P";
    private const string COLLECT_PREFAB = "CollectTooltip_P";

    /// <summary>
    /// SetBuildingDO overwrites this from the data object, but only after CreateBuilding has run,
    /// so the new building receives whatever value the field held before.
    /// </summary>
    [UniqueIdentifier]
    public string uniqueId;

    /// <summary>
    /// Created in SetBuildingDO; most queries and properties below read through to it, so they fail
    /// with a null reference if called before SetBuildingDO.
    /// </summary>
    protected Building building;
    /// <summary>
    /// The instantiated model, parented to this object; null until SetPrefab succeeds, and Touch
    /// ignores input while it is null.
    /// </summary>
    private GameObject current;

    protected IPlayer player;

    protected IMuseum museum;
    protected IPlayerManager playerManager;
    protected IConfig config;
    protected ITimeManager timeManager;
    protected IContextMenuManager contextManager;
    protected IDialogModalManager dialogModalManager;
    protected IBuildingManager buildingManager;
    protected ILockManager lockManager;
    protected ILocalizationManager localizationManager;
    /// <summary>
    /// Cached in Awake; the tooltip, menu, hand and effect positions are all taken from its world
    /// bounds.
    /// </summary>
    private Collider buildingCollider;
    /// <summary>
    /// Lowest-priority input to UpdateTargetTooltip: it only yields a Collect tooltip when nothing
    /// is under construction or waiting as completed.
    /// </summary>
    private bool showCollectTooltip;
    /// <summary>
    /// The tooltip object now on screen, or null; the Type field beside it records which kind it
    /// is, and targetTooltipType records which kind Update should show.
    /// </summary>
    protected GameObject currentTooltip;
    protected TooltipType currentTooltipType;
    protected TooltipType targetTooltipType;
    /// <summary>
    /// Floor for the tooltip's height above the collider centre, so tooltips on flat buildings are
    /// not placed inside them.
    /// </summary>
    static float MinTooltipHeight = 5;

    /// <summary>
    /// Added to the model's box collider size, e.g. a 4 x 2 x 4 collider becomes 7 x 3 x 7, giving
    /// a wider touch area on X and Z.
    /// </summary>
    static Vector3 footprintcolliderGrow = new Vector3(3, 1, 3);

    /// <summary>
    /// The base DisplayTooltipType builds only Collect, Complete and Construction, and ExhibitState
    /// adds GalleryNew; any other value, None included, leaves no tooltip after the old one is
    /// removed.
    /// </summary>
    public enum TooltipType
    {
        None,
        Collect,
        Complete,
        Construction,
        GalleryNew,
        LabWorking,
        LabFinishedWorking
    }

    public event ConstructionFinished OnConstructionFinished;
    public event ConstructionStarted OnConstructionStarted;
    public event TouchDelegate OnTouch;
    /// <summary>
    /// Only recomputes the target tooltip when the flag actually changes; Update applies the new
    /// target on a later frame.
    /// </summary>
    public void SetShowCollectTooltip(bool value)
    {
        if (showCollectTooltip != value)
        {
            showCollectTooltip = value;
            UpdateTargetTooltip();
        }
    }

    private BuildingConstructionEffect constructionEffect;

    private Dialog dialog;

    /// <summary>
    /// The model load in flight; cancelled when a new UpdatePrefab starts or the object is
    /// destroyed, so an older request cannot deliver a model late.
    /// </summary>
    private RemoteAssetLoader.IRequest<UnityEngine.Object> prefabRequest;
    /// <summary>
    /// Set false when a load starts and true only at the end of a successful SetPrefab;
    /// ExhibitState's timeout reads it to decide whether to retry.
    /// </summary>
    protected bool prefabDownloaded = false;

    public BuildingType BuildingType
    {
        get
        {
            return building.BuildingType;
        }
    }
    
    public void SetLockManager(ILockManager manager)
    {
        lockManager = manager;
    }                             

    public void SetPlayer(IPlayer player)
    {
        this.player = player;
    }

    public void SetMuseum(IMuseum museum)
    {
        this.museum = museum;
    }

    public void SetConfig(IConfig config)
    {
        this.config = config;
    }

    public void SetPlayerManager(IPlayerManager playerManager)
    {
        this.playerManager = playerManager;
    }

    public void SetTimeManager(ITimeManager timeManager)
    {
        this.timeManager = timeManager;
    }

    public void SetContextMenuManager(IContextMenuManager contextManager)
    {
        this.contextManager = contextManager;
    }

    public void SetDialogModalManager(IDialogModalManager manager)
    {
        dialogModalManager = manager;
    }
    
    public void SetBuildingManager(IBuildingManager buildingManager)
    {
        this.buildingManager = buildingManager;
    }

    public void SetLocalizationManager(ILocalizationManager manager)
    {
        this.localizationManager = manager;
    }

    protected abstract Building CreateBuilding();

    protected abstract string GetContextMenuPrefab();

    protected abstract void ShowContextMenu();

    /// <summary>
    /// Takes the collider before any model arrives, and removes every direct child named "Dummy" so
    /// only the model attached later by SetPrefab remains.
    /// </summary>
    protected virtual void Awake()
    {
        buildingCollider = gameObject.GetComponent<Collider>();

        foreach (Transform child in transform)
        {
            if (child.name == "Dummy")
            {
                Destroy(child.gameObject);
            }
        }
    }

    /// <summary>
    /// A missing configuration is only logged: Init and registration still run, under the data
    /// object's Uid.
    /// </summary>
    public virtual void SetBuildingDO(PBBuilding buildingDO)
    {
        building = CreateBuilding();
        building.SetBuildingDO(buildingDO);

        if (!building.LoadBuildingConfig())
        {
            Debug.LogError("Missing configuration for: " + buildingDO.Uid);
        }
        building.Init();
        buildingManager.AddBuildingState(this, buildingDO.Uid);
        uniqueId = buildingDO.UniqueId;
    }

    /// <summary>
    /// The lock and island subscriptions made here are removed in OnDestroy, which assumes
    /// lockManager is still set at that point.
    /// </summary>
    public virtual void Init()
    {
        building.UpdatePrefab();
        RegisterOnTakeMeThere();
        NotificationCenter.TriggerOnBuildingAdded(this, gameObject);

        lockManager.OnBuildingUnlocked += OnBuildingUnlocked;
        IslandManager.OnIslandUnlocked += OnIslandUnlocked;

        UpdateTargetTooltip();
    }

    /// <summary>
    /// Runs every frame: the building is advanced with museum time, the construction effect is
    /// toggled, and a pending tooltip change is applied.
    /// </summary>
    public virtual void Update()
    {
        building.Update(timeManager.GetMuseumTime());
        UpdateConstructionEffect();

        if (currentTooltipType != targetTooltipType)
        {
            DisplayTooltipType(targetTooltipType);
        }
    }

    /// <summary>
    /// Keeps the effect visible both while work runs and after it finishes but before it is
    /// completed, and hidden otherwise; does nothing when the model has no effect.
    /// </summary>
    private void UpdateConstructionEffect()
    {
        if (constructionEffect != null)
        {
            if (IsUnderConstructionOrUpgrading() || HasCompletedConstructionOrUpgrading())
            {
                constructionEffect.Show();
            }
            else
            {
                constructionEffect.Hide();
            }
        }
    }

    /// <summary>
    /// Top centre of the collider: the bounds centre raised by the half-height.
    /// </summary>
    private Vector3 GetConstructionEffectPosition()
    {
        return buildingCollider.bounds.center + new Vector3(0, buildingCollider.bounds.extents.y, 0);
    }

    /// <summary>
    /// Construction starts on the building before listeners hear of it, so handlers of
    /// OnConstructionStarted already see the new state.
    /// </summary>
    public virtual void StartConstruction()
    {
        building.StartConstruction();
        if (OnConstructionStarted != null)
        {
            OnConstructionStarted(this);
        }
        UpdateTargetTooltip();
    }

    public bool IsEmpty()
    {
        return building.IsEmpty();
    }

    public bool IsFinished()
    {
        return building.IsFinished();
    }

    public bool IsUpgrading()
    {
        return building.IsUpgrading();
    }

    public bool IsUnderConstructionOrUpgrading()
    {
        return building.IsUnderConstructionOrUpgrading();
    }

    public bool HasCompletedConstructionOrUpgrading()
    {
        return building.HasCompletedConstructionOrUpgrading();
    }

    public bool HasCompletedConstruction()
    {
        return building.HasCompletedConstruction();
    }

    public bool HasCompletedUpgrading()
    {
        return building.HasCompletedUpgrading();
    }
    /// <summary>
    /// A positive price asks for premium confirmation first, with the confirmation handler as
    /// callback; a price of zero or less skips the dialog.
    /// </summary>
    public void DirectFastFinish()
    {
        if (DirectFastFinishPrice > 0)
        {
            dialogModalManager.ShowPremiumConfirmation(DirectFastFinishPrice, OnDirectInstantFinishConfirmation);
        } 
        else
        {
            OnDirectInstantFinishConfirmation();
        }
    }

    /// <summary>
    /// Ends in the same building.FastFinish as the regular path; only the price source and the
    /// CanDirectFastFinish check differ. When that check fails, the premium purchase modal opens
    /// instead.
    /// </summary>
    public void OnDirectInstantFinishConfirmation()
    {
        if (!building.CanDirectFastFinish())
        {
            dialogModalManager.ShowPremiumIAPModal("DirectInstantFinish");
        }
        else
        {
            building.FastFinish();
        }
    }
    /// <summary>
    /// Same two-step flow as DirectFastFinish, using the regular instant-finish price and
    /// OnInstantFinishConfirmation.
    /// </summary>
    public void FastFinish()
    {
        if (FastFinishPrice > 0)
        {
            dialogModalManager.ShowPremiumConfirmation(FastFinishPrice, OnInstantFinishConfirmation);
        } 
        else
        {
            OnInstantFinishConfirmation();
        }
    }

    public void OnInstantFinishConfirmation()
    {
        if (!building.CanFastFinish())
        {
            dialogModalManager.ShowPremiumIAPModal("InstantFinish");
        }
        else
        {
            building.FastFinish();
        }
    }

    /// <summary>
    /// Choice order: any OnTouch subscriber replaces the default handling entirely; otherwise an
    /// empty or unfinished plot opens the upgrade modal once the camera reaches it; any other state
    /// opens the context menu.
    /// </summary>
    public void Touch()
    {
        // never go into the while the prefab is not attached
        if (current == null)
        {
            return;
        }
        if (OnTouch != null)
        {
            OnTouch();
        }
        else if (building.IsEmpty() || building.IsUnderConstruction())
        {
            NotificationCenter.TriggerOnCameraFocus(
                GetContextMenuPosition(),
                delegate {
                    this.dialogModalManager.ShowUpgradeModal(this);
                }
            );
        }
        else
        {
            ShowContextMenu();
        }
    }

    /// <summary>
    /// Skips Touch's model check and OnTouch override, opening the menu whenever the subclass
    /// implements one.
    /// </summary>
    public void ForceShowContextMenu()
    {
        ShowContextMenu();
    }

    public virtual Vector3 GetContextMenuPosition()
    {
        return this.buildingCollider.bounds.center;
    }

    /// <summary>
    /// Maps the start result to feedback: no workers shows a notice, lack of money shows a currency
    /// modal that retries this same method, and success raises OnConstructionStarted and recomputes
    /// the tooltip. Any other result does nothing here.
    /// </summary>
    public void StartFixingRuins()
    {
        StartUpgradeResult result = building.StartFixingRuins();

        if (result == StartUpgradeResult.NO_WORKERS_AVAILABLE)
        {
            dialogModalManager.ShowNoMoreWorkers(BuildingConfig.Name);
        }
        else if (result == StartUpgradeResult.NOT_ENOUGH_MONEY)
        {
            dialogModalManager.ShowNoMoreCurrencyModal(UpgradePrice, StartFixingRuins, GetUid());
        }
        else if (result == StartUpgradeResult.SUCCESS)
        {
            if (OnConstructionStarted != null)
            {
                OnConstructionStarted(this);
            }
            UpdateTargetTooltip();
        }
    }
    
    /// <summary>
    /// Same result handling as StartFixingRuins, but starts an upgrade and passes Upgrade as the
    /// retry callback.
    /// </summary>
    public void Upgrade()
    {
        StartUpgradeResult result = building.StartUpgrade();
        
        if (result == StartUpgradeResult.NO_WORKERS_AVAILABLE)
        {
            dialogModalManager.ShowNoMoreWorkers(BuildingConfig.Name);
        }
        else if (result == StartUpgradeResult.NOT_ENOUGH_MONEY)
        {
            dialogModalManager.ShowNoMoreCurrencyModal(UpgradePrice, Upgrade, GetUid());
        }
        else if (result == StartUpgradeResult.SUCCESS)
        {
            if (OnConstructionStarted != null)
            {
                OnConstructionStarted(this);
            }
            UpdateTargetTooltip();
        }
    }

    public virtual Vector3 GetTutorialHandPosition()
    {
        return buildingCollider.bounds.center;
    }

    /// <summary>
    /// The height is the collider's half-height or 5, whichever is larger: with centre y 3,
    /// half-height 2 gives y 8, and half-height 7 gives y 10.
    /// </summary>
    public virtual Vector3 GetTooltipPosition()
    {
        float height = Mathf.Max(buildingCollider.bounds.extents.y, MinTooltipHeight);
        return buildingCollider.bounds.center + new Vector3(.0f, height, .0f);
    }

    public Vector3 GetUpgradeEffectPosition()
    {
        return buildingCollider.bounds.center + new Vector3(0, buildingCollider.bounds.extents.y, 0);
    }

    public bool HasTooltip()
    {
        return currentTooltip != null;
    }

    /// <summary>
    /// The old tooltip is removed and the type reset first, so if no new tooltip is built the state
    /// reads None. New tooltips are not parented and are placed once, so they do not follow the
    /// building if it later moves.
    /// </summary>
    protected virtual void DisplayTooltipType(TooltipType tooltipType)
    {
        if (currentTooltip != null)
        {
            Destroy(currentTooltip);
            currentTooltip = null;
            currentTooltipType = TooltipType.None;
        }

        if (tooltipType == TooltipType.Construction)
        {
            GameObject prefab = Resources.Load<GameObject>(CONSTRUCTION_TOOLTIP_PREFAB);
            GameObject go = Instantiate(prefab);
            ConstructionTooltip tooltipController = go.GetComponent<ConstructionTooltip>();
            tooltipController.SetBuildingState(this);
            tooltipController.transform.position = GetTooltipPosition();
            currentTooltip = go;
            currentTooltipType = tooltipType;
        }
        else if (tooltipType == TooltipType.Complete)
        {
            GameObject prefab = Resources.Load<GameObject>(COMPLETE_TOOLTIP_PREFAB);
            GameObject go = Instantiate(prefab);
            CompleteTooltip tooltipController = go.GetComponent<CompleteTooltip>();
            tooltipController.SetBuildingState(this);
            tooltipController.transform.position = GetTooltipPosition();
            currentTooltip = go;
            currentTooltipType = tooltipType;
        }
        else if (tooltipType == TooltipType.Collect)
        {
            GameObject prefab = Resources.Load<GameObject>(COLLECT_PREFAB);
            GameObject go = Instantiate(prefab);
            CollectTooltip tooltipController = go.GetComponent<CollectTooltip>();
            tooltipController.SetBuildingState(this);
            tooltipController.transform.position = GetTooltipPosition();
            currentTooltip = go;
            currentTooltipType = tooltipType;
        }
    }

    /// <summary>
    /// Virtual so subclasses can replace the upgrade flow; ExhibitState expands the exhibit
    /// instead.
    /// </summary>
    public virtual void OnUpgradeClicked()
    {
        Upgrade();
    }

    public void OnFastFinishClicked()
    {
        FastFinish();
    }
    
    /// <summary>
    /// Gets the assets bundle, instantiates the prefab and attachs it to itself
    /// </summary>
    public virtual void UpdatePrefab(string prefabName)
    {
        // Cancelling the previous request keeps a slow earlier load from replacing the model asked
        // for now.
        if (prefabRequest != null) 
        {
            prefabRequest.Cancel();
            prefabRequest = null;
        }
        prefabDownloaded = false;
        RemoteAssetLoader ral = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
        // SetPrefab is the completion callback and may run in this call or later, once the asset
        // is available.
        prefabRequest = ral.LoadAssetOrAsyncDownload<UnityEngine.Object>(prefabName, SetPrefab, AssetDownloadManager.Priority.HIGHEST);
    }

    /// <summary>
    /// Instantiate the given prefab
    /// </summary>
    protected virtual void SetPrefab(UnityEngine.Object prefab)
    {
        // Reassigns the Object parameter, so any asset that is not a GameObject ends up in the
        // null branch and is only logged.
        prefab = prefab as GameObject;
        if (prefab != null)
        {
            // Spawned at the origin and then parented with worldPositionStays false, so the model
            // keeps its prefab's local pose relative to this building.
            GameObject instance = (GameObject)Instantiate(prefab, Vector3.zero, Quaternion.identity);

            // The old model is destroyed only after the new one exists, so a building never waits
            // with no model between the two.
            if (current != null)
            {
                Destroy(current);
                current = null;
            }
            current = instance;
            if (current != null && transform != null)
            {
                current.transform.SetParent(transform, false);

                // resize the buildnings Collider
                // a) get the prefabs collider
                BoxCollider prefabCollider = current.GetComponent<BoxCollider>();

                if (prefabCollider != null)
                {
                    // b) get the buildings collider
                    BoxCollider buildingBoxCollider = this.gameObject.GetComponent<BoxCollider>();

                    if (buildingBoxCollider != null)
                    {
                        // c) set the LordaLios collider, to the prefabs one but add some spice in order to ease the touch()
                        buildingBoxCollider.center = prefabCollider.center;
                        buildingBoxCollider.size = prefabCollider.size + footprintcolliderGrow;
                    }
                }

                BuildingEntranceInfo entranceInfo = current.GetComponent<BuildingEntranceInfo>();
                if (entranceInfo != null)
                {
                    BuildingAI buildingAI = this.gameObject.GetComponent<BuildingAI>();
                    if (buildingAI != null)
                    {
                        // Hands the model's entrance positions to the AI component on this object,
                        // if both are present.
                        buildingAI.entranceSpot = entranceInfo.EntrancePositions;
                    }
                }

                // The old effect is hidden before the reference moves to the new model's effect,
                // which may be null.
                if (constructionEffect != null)
                {
                    constructionEffect.Hide();
                }

                constructionEffect = current.GetComponent<BuildingConstructionEffect>();

                // Only an empty plot shows a footprint, so only then is its locked look matched to
                // the next level's lock.
                if (IsEmpty())
                {
                    FootprintEffect footprintEffect = current.GetComponentInChildren<FootprintEffect>();
                    if (footprintEffect != null)
                    {
                        footprintEffect.SetLocked(this.IsNextLevelLocked());
                    }
                }

                UpdateTargetTooltip();

                // Set last, so the timeout in ExhibitState counts a load as finished only once the
                // model is fully attached.
                prefabDownloaded = true;
            }
			else
			{
				Debug.LogError(string.Format("Transform is null: {0} {1}",(current != null), (transform != null)));
			}
        }
        else
        {
            Debug.LogError(string.Format("Prefab is null for {0} {1}", BuildingDO.Uid, BuildingDO.UpgradeLevel));
        }
    }

    /// <summary>
    /// These properties have no state of their own; each read asks the building again.
    /// </summary>
    public IBuildingConfig BuildingConfig
    {
        get
        {
            return building.BuildingConfig;
        }
    }

    public int UpgradeLevel
    {
        get
        {
            return building.UpgradeLevel;
        }
    }

    public int State
    {
        get
        {
            return building.State;
        }
    }

    public PBBuilding BuildingDO
    {
        get
        {
            return building.BuildingDO;
        }
        set
        {
            // Replaces the data object held by the building; nothing here re-reads state or
            // refreshes the model afterwards.
            building.BuildingDO = value;
        }
    }

    public virtual void ShowUpgradeEffect() 
    {
        BuildingUpgradedEffectController.Spawn(
            false,
            GetUpgradeEffectPosition()
        );
    }

    /// <summary>
    /// Order: the effect spawns, then this building's OnConstructionFinished listeners run, then
    /// the global notification is sent.
    /// </summary>
    public void TriggerOnConstructionFinished()
    {
        ShowUpgradeEffect();
        if (OnConstructionFinished != null)
        {
            OnConstructionFinished(this);
        }
        NotificationCenter.TriggerOnConstructionFinished(this);
    }

    public long MuseumValue
    {
        get
        {
            return building.MuseumValue;
        }
    }

    public bool UpgradeAvailable
    {
        get
        {
            return building.UpgradeAvailable;
        }
    }
    public ITimeManager GetTimeManager()
    {
        return timeManager;
    }

    public float ConstructionRemainingTime()
    {
        return building.ConstructionRemainingTime;
    }

    public void SetConstructionRemainingTime(float value)
    {
        building.ConstructionRemainingTime = value;
    }

    public float ConstructionPercentage()
    {
        return building.ConstructionPercentage;
    }

    public Price UpgradePrice
    {
        get
        {
            return building.UpgradePrice;
        }
    }

    public ulong UpgradeTime
    {
        get
        {
            return building.UpgradeTime;
        }
    }

    /// <summary>
    /// Computed by the building on each read, so DirectFastFinish and FastFinish each compute it
    /// twice.
    /// </summary>
    public long FastFinishPrice
    {
        get
        {
            return building.GetInstantFinishPrice();
        }
    }

    public long DirectFastFinishPrice
    {
        get
        {
            return building.GetDirectInstantFinishPrice();
        }
    }

    /// <summary>
    /// Called from Init; OnDestroy deregisters the same handler.
    /// </summary>
    public void RegisterOnTakeMeThere()
    {
        Singleton<GeneralManager>.Instance.TakeMeThere.RegisterListener(TakeMeThere.TargetType.Building, OnTakeMeThere);
    }

    /// <summary>
    /// Returns true once this building has matched the request and acted on it, and false when the
    /// building id or a named level does not match.
    /// </summary>
    public virtual bool OnTakeMeThere(IDictionary<string, object> targetParams)
    {
        if (BuildingConfig.Uid.Equals(targetParams[TakeMeThere.BUILDING_ID_KEY]))
        {
            // The level comes from the building manager by config Uid rather than from this
            // instance's own level.
            int upgradeLevel = buildingManager.GetBuildingLevel(BuildingConfig.Uid);

            // A request that names a level is only for the building at that level.
            if (targetParams.ContainsKey(TakeMeThere.LEVEL_KEY) && upgradeLevel != System.Convert.ToInt32(targetParams[TakeMeThere.LEVEL_KEY]))
            {
                // if we specified a level but it doesn't match then return
                return false;
            }

            // A missing action is treated the same as any action other than focus.
            string targetAction = null;
            if (targetParams.ContainsKey(TakeMeThere.ACTION_KEY))
            {
                targetAction = (string)targetParams[TakeMeThere.ACTION_KEY];
            }

            // A focus action only moves the camera; every other action also opens the upgrade
            // modal after the camera arrives.
            if (targetAction != null && TakeMeThere.FOCUS_ACTION.Equals(targetAction))
            {
                NotificationCenter.TriggerOnCameraFocus(this.GetContextMenuPosition(), null);
            }
            else
            {
                NotificationCenter.TriggerOnCameraFocus(this.GetContextMenuPosition(),
                    delegate
                    {
                        // need to wait until next frame in case the camera is zooming in
                        StartCoroutine(ShowUpgradeModalOnNextFrame());
                    }
                );
            }

            return true;
        }
        return false;
    }

    /// <summary>
    /// Waits until the end of the frame, then checks again, so no upgrade modal opens for a
    /// building whose finished work is waiting to be completed.
    /// </summary>
    IEnumerator ShowUpgradeModalOnNextFrame()
    {
        yield return new WaitForEndOfFrame();
        if (!HasCompletedConstructionOrUpgrading())
        {
            dialogModalManager.ShowUpgradeModal(this);
        }
    }

    protected virtual void OnDestroy()
    {
        // Deregisters only while the GeneralManager singleton is still alive and still has a
        // TakeMeThere.
        if (Singleton<GeneralManager>.IsAlive() && Singleton<GeneralManager>.Instance.TakeMeThere != null)
        {
            Singleton<GeneralManager>.Instance.TakeMeThere.DeregisterListener(TakeMeThere.TargetType.Building, OnTakeMeThere);
        }

        lockManager.OnBuildingUnlocked -= OnBuildingUnlocked;
        IslandManager.OnIslandUnlocked -= OnIslandUnlocked;

        // Drops all OnConstructionFinished subscribers; OnConstructionStarted and OnTouch keep
        // theirs.
        OnConstructionFinished = null;

        // Cancelled so the loader does not call SetPrefab on a destroyed component.
        if (prefabRequest != null)
        {
            prefabRequest.Cancel();
            prefabRequest = null;
		}
    }

    public virtual int GetPlayerXP()
    {
        return 0;
    }

    /// <summary>
    /// True when the building's island is still locked or its next level is, whichever holds first.
    /// </summary>
    public bool UpgradeIsLocked
    {
        get
        {
            return !museum.IsIslandUnlocked(building.GetIslandUid()) || building.IsNextLevelLocked();
        }
    }

    public virtual void CompleteConstruction()
    {
        building.CompleteConstruction();
        UpdateTargetTooltip();
    }

    public virtual void CompleteUpgrade()
    {
        building.CompleteUpgrade();
        UpdateTargetTooltip();
    }

    /// <summary>
    /// Only recomputes the target tooltip; Update shows the result.
    /// </summary>
    public virtual void UpdateCompleted()
    {
        UpdateTargetTooltip();
    }

    public virtual string GetRegionImage()
    {
        // For an island uid "Isle1" this gives "SubmenuTitle_Isle1_P".
        return "SubmenuTitle_" + building.GetIslandUid() + "_P";
    }

    public bool IsNextLevelLocked()
    {
        return building.IsNextLevelLocked();
    }

    public LockItemConfig NextLevelLockReason()
    {
        return building.NextLevelLockReason();
    }

    /// <summary>
    /// Priority: work in progress shows Construction, then finished but not yet completed work
    /// shows Complete, then the collect flag shows Collect, else None.
    /// </summary>
    protected virtual void UpdateTargetTooltip()
    {
        targetTooltipType = TooltipType.None;
        if (building.IsUnderConstructionOrUpgrading())
        {
            targetTooltipType = TooltipType.Construction;
        }
        else if (building.HasCompletedConstructionOrUpgrading())
        {
            targetTooltipType = TooltipType.Complete;
        }
        else if (showCollectTooltip)
        {
            targetTooltipType = TooltipType.Collect;
        }
    }

    /// <summary>
    /// Only toggles the tooltip that exists now; one created later by DisplayTooltipType is not
    /// affected by an earlier DisableTooltips.
    /// </summary>
    public void EnableTooltips()
    {
        if (currentTooltip != null)
        {
            currentTooltip.SetActive(true);
        }
    }

    public void DisableTooltips()
    {
        if (currentTooltip != null)
        {
            currentTooltip.SetActive(false);
        }
    }

    public void SetDialog(Dialog dialog)
    {
        this.dialog = dialog;
    }

    public Dialog GetDialog()
    {
        return dialog;
    }

    public virtual string GetNPCId()
    {
        return string.Empty;
    }

    public string GetUid()
    {
        return BuildingConfig.Uid;
    }

    public string GetBuildingType()
    {
        return BuildingType.ToString();
    }

    /// <summary>
    /// Reacts only to this building's uid; the unlocked level is ignored.
    /// </summary>
    private void OnBuildingUnlocked(string uid, int level)
    {
        if (uid.Equals(GetUid()))
        {
            UpdateFootprint();
        }
    }

    /// <summary>
    /// Every island unlock refreshes the footprint, whichever island it was.
    /// </summary>
    private void OnIslandUnlocked(IslandConfig islandConfig)
    {
        UpdateFootprint();
    }

    private void UpdateFootprint()
    {
        // Only acts while the plot is EMPTY. If a model is loaded it refreshes the lock; otherwise it
        // loads the prefab when the footprint should be displayed.
        if (building.State == Building.EMPTY)
        {
            if (current != null)
            {
                FootprintEffect footprintEffect = current.GetComponentInChildren<FootprintEffect>();
                if (footprintEffect != null)
                {
                    footprintEffect.SetLocked(this.IsNextLevelLocked());
                }
            }
            else if (building.ShouldDisplayFootprint())
            {
                // No model is loaded yet, so the building is asked to update its model; once one
                // attaches while the plot is empty, SetPrefab sets the footprint's lock.
                building.UpdatePrefab();
            }
        }
    }

    /// <summary>
    /// This is to be used for buildings that might appear in free spots of the grid.
    /// As this is a free spot there is no building there but the footprint might be displayed in some conditions.
    /// </summary>
    public virtual void ShowFootprint()
    {
    }
}
