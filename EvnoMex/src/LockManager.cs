/*
 * Keeps the unlock state of game content: Init groups lock configs by target key,
 * EvaluateBuildingLocks checks each lock's condition against the player, museum, collections,
 * buildings or Lua, and the outcome is cached in unlockStatus. Queries such as IsLocked only read
 * that cache, so a target stays locked until an evaluation pass (EvaluateAllLocks, its coroutine,
 * a player level-up or UnlockEverything) marks every lock on its key as met. When a lock is first
 * found met, events fire or the museum and collection manager are told. LockedReason follows
 * chains of building locks to the deepest blocking condition, and GetReason turns a lock into
 * localized text. The collaborators arrive through setters after construction, and Init must run
 * before any query or evaluation.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PBConfig;

/// <summary>
/// Interface for managing data for locked content
/// </summary>
public interface ILockManager 
{	
	//Sent when a building is unlocked
	event BuildingUnlocked OnBuildingUnlocked;
	//event called when an item is unlocked
	event LevelItemUnlocked OnLevelItemUnlocked;

	/// <summary>
	/// Raised with the Target of a lock whose target type is Island, on the evaluation that first
	/// finds it met.
	/// </summary>
	event IslandUnlockedHandler OnIslandUnlocked;

	/// <summary>
	/// Raised with the parsed Level of a lock whose target type is AssetsDownload, when that lock
	/// is first found met.
	/// </summary>
	event AssetsDownloadUnlocked OnAssetsDownloadUnlocked;
	
	/// <summary>
	/// Determines whether this mini level is locked.
	/// </summary>
	/// <returns><c>true</c> if this instance is mini level locked the specified levelUid; otherwise, <c>false</c>.</returns>
	/// <param name="levelUid">Config Uid of the level</param>
	bool IsMiniLevelLocked(string levelUid);
	
	/// <summary>
	/// In LockManager this gives the text of the mini level's own first unmet lock, without
	/// following building chains.
	/// </summary>
	string MiniLevelLockedReasonText(string levelUid);
	
	/// <summary>
	/// Determines whether this level item is locked.
	/// </summary>
	/// <returns><c>true</c> if this instance is level item locked the specified itemUid; otherwise, <c>false</c>.</returns>
	/// <param name="itemUid">Config Uid of the item</param>
	bool IsLevelItemLocked(string itemUid);
	
	/// <summary>
	/// Determines whether this Album slot is locked.
	/// </summary>
	/// <returns><c>true</c> if this instance is album slot locked the specified collectionUid slot; otherwise, <c>false</c>.</returns>
	/// <param name="collectionUid">Config Uid of the collection</param>
	/// <param name="slot">Number of slot</param>
	bool IsAlbumSlotLocked(string collectionUid, int slot);
	
	/// <summary>
	/// The slot number is used as the lock Level, and the text comes from the slot's own first
	/// unmet lock only.
	/// </summary>
	string AlbumSlotLockReasonText(string collectionUid, int slot);
	
	/// <summary>
	/// Determines whether building is locked the specified Id Level.
	/// </summary>
	/// <returns><c>true</c> if this instance is locked the specified Id Level; otherwise, <c>false</c>.</returns>
	/// <param name="Id">Identifier</param>
	/// <param name="Level">Level</param>
	bool IsLocked(string Id, int Level = 0);
	
		
	/// <summary>
	/// The target type selects the key prefix, so the same Id can carry separate locks per type.
	/// Only the target's own locks are checked, not the locks of the buildings they depend on.
	/// </summary>
	bool IsLocked(string Id, LockTargetType targetType, int Level = 0);
	
	/// <summary>
	/// Gets the locked reason.
	/// </summary>
	/// <returns>The locked reason.</returns>
	/// <param name="Uid">Uid.</param>
	/// <param name="Level">Level.</param>
	LockItemConfig LockedReason(string Uid, LockTargetType targetType = LockTargetType.Building, int Level = 0);
	
	/// <summary>
	/// maxDepth bounds how many building locks are followed. resultDepth receives the step at which
	/// the returned lock was found, or -1 when the target is not locked.
	/// </summary>
	LockItemConfig LockedReason(int maxDepth, out int resultDepth, string Uid, LockTargetType targetType = LockTargetType.Building, int Level = 0);
	
	
	/// <summary>
	/// Gets the locked reason text.
	/// </summary>
	/// <returns>The locked reason text.</returns>
	/// <param name="Uid">Uid.</param>
	/// <param name="Level">Level.</param>
	string LockedReasonText(string Uid, LockTargetType targetType = LockTargetType.Building, int Level = 0, bool deepSearch = true);
	
	/// <summary>
	/// Formats the text of a given lock config without looking up whether it is still unmet.
	/// </summary>
	string LockedReasonText(LockItemConfig lItem);
	
	/// <summary>
	/// Evaluates every key synchronously in a single call.
	/// </summary>
	void EvaluateAllLocks();
	/// <summary>
	/// Spreads the same evaluation over frames and signals NotificationCenter once every key has
	/// been evaluated.
	/// </summary>
	System.Collections.IEnumerator EvaluateAllLocksRoutine();

	/// <summary>
	/// Unlocks everything.
	/// </summary>
	void UnlockEverything();
}


/// <summary>
/// What a lock applies to. Stored as an int in LockItemConfig.TargetType and used to build the lock
/// key.
/// </summary>
public enum LockTargetType
{
	/// <summary>
	/// Its unlock raises OnBuildingUnlocked with the lock's Level.
	/// </summary>
	Building = 0,
	/// <summary>
	/// Its unlock is recorded through museum.AddMiniLevelUnlocked.
	/// </summary>
	MiniLevel = 1,
	LevelItem = 2,
	/// <summary>
	/// The lock Level holds the slot number, and its unlock calls collectionManager.UnlockSlot.
	/// </summary>
	AlbumSlot = 3,
	Camera = 4,
	Island = 5,
	AssetsDownload = 6,
}

/// <summary>
/// The condition a lock waits for. Stored as an int in LockItemConfig.Type, and it decides how
/// Value_1 and Value_2 are read.
/// </summary>
public enum LockItemType
{
	/// <summary>
	/// Met when player.CurrentLevel is at least Value_1.
	/// </summary>
	Player = 0,
	/// <summary>
	/// Met when museum.Value is at least Value_1, parsed as a long.
	/// </summary>
	Museum = 1,
	/// <summary>
	/// Met when the region Value_1 has at least Value_2 pictures.
	/// </summary>
	PicsPerRegion = 2,
	/// <summary>
	/// Met when the total picture count is at least Value_1. Value_2 is an optional localization
	/// key used only in the text.
	/// </summary>
	TotalPics = 3,
	/// <summary>
	/// Met when building Value_1 is owned. LockedReason follows it to that building's level 1
	/// locks.
	/// </summary>
	Building = 4,
	/// <summary>
	/// Met when building Value_1 reaches level Value_2. LockedReason follows it to that building
	/// and level.
	/// </summary>
	BuildingLevel = 5,
	/// <summary>
	/// Met when at least Value_2 buildings of the type id Value_1 exist.
	/// </summary>
	BuildingsType = 6,
	/// <summary>
	/// Met when the score of region Value_1 reaches Value_2, compared as a float.
	/// </summary>
	TotalScore = 7,
	/// <summary>
	/// Met when LuaManager evaluates the expression in Value_1 as true. Value_2 is the localization
	/// key of its text.
	/// </summary>
	Predicate = 8,
	/// <summary>
	/// Met when at least Value_1 slots have mastery of 3 or more.
	/// </summary>
	TotalMasterySlots = 9,
	/// <summary>
	/// Met when exhibit Value_2 has at least Value_1 slots with mastery of 3 or more.
	/// </summary>
	MasterySlotsExhibit = 10
}

/// <summary>
/// Interface required to be implemented by a Manger to be able to receive IMuseum member
/// </summary>
public interface IMuseumRequired
{
	void SetMuseum(IMuseum museum);		
}

/// <summary>
/// Interface required to be implemented by a Manger to be able to receive IPlayer member
/// </summary>
public interface IPlayerRequired
{	
	void SetPlayer(IPlayer player);
}

public interface ICollectionManagerRequired
{
	void SetCollection(ICollectionManager collectionManager);
}

public interface IBuildingManagerRequired
{
	void SetBuildingManager(IBuildingManager buildingManager);		
}

public interface ILuaManagerRequired
{
	void SetLuaManager(LuaManager luaManager);
}

public interface ILockPredicates {
}

/// <summary>
/// Receives the lock's Target and its Level parsed by ParseLevel.
/// </summary>
public delegate void BuildingUnlocked( string Id, int Level );
public delegate void LevelItemUnlocked( string Id );

/// <summary>
/// Class that handles all unlock mechanism.
/// Sidekick objects: Museum, Player, CollectionManager BuildingManager
/// </summary>
public class LockManager : ILockManager, IMuseumRequired, IPlayerRequired, ICollectionManagerRequired, IBuildingManagerRequired, ILockPredicates
{
	/// <summary>
	/// Maps a GetKeyHash key to every lock on that target and level. The target is unlocked only
	/// once all of them are met.
	/// </summary>
	private Dictionary<string, List<LockItemConfig>> items;
	/// <summary>
	/// An item absent from this map counts as unmet. Once an item is stored as true it is never
	/// evaluated again, so its unlock side effects fire only once.
	/// </summary>
	private Dictionary<LockItemConfig, bool> unlockStatus;
	private IDictionary configItems;
	private IDictionary levelUnlockedItemsConfigs;
	private IDictionary buildingUnlockedItemsConfigs;
	private IMuseum museum;
	private IPlayer player;
	private ICollectionManager collectionManager;
	private IBuildingManager buildingManager;
	private LuaManager luaManager;
	private IDictionary configLockReasons;
	/// <summary>
	/// One localization key per lock type. If several reason configs share a type, the first one
	/// enumerated wins.
	/// </summary>
	private Dictionary<LockItemType, string> reasonByType;
	private IDictionary exhibitsConfig;
	/// <summary>
	/// LockedReason runs at most this value plus one lookups, because its loop bound is inclusive.
	/// </summary>
	private int MAX_LOCK_CHAIN_ITERATION = 20;
	
	/// <summary>
	/// Only reads config. Collaborators come later through the setters, and Init must follow before
	/// use.
	/// </summary>
	public LockManager(IConfig config)
	{
		configItems = config.Get<LockItemConfig>();
		configLockReasons = config.Get<LockReasonConfig>();
		exhibitsConfig = config.Get <ExhibitConfig>();
		levelUnlockedItemsConfigs = config.Get<LevelUnlockedItemsConfig>();
		buildingUnlockedItemsConfigs = config.Get<BuildingUnlockedItemsConfig>();
		unlockStatus = new Dictionary<LockItemConfig, bool>();
	}
	
	public event BuildingUnlocked OnBuildingUnlocked;
	public event LevelItemUnlocked OnLevelItemUnlocked;
	public event IslandUnlockedHandler OnIslandUnlocked;
	public event AssetsDownloadUnlocked OnAssetsDownloadUnlocked;
	
	public void SetMuseum(IMuseum museum)
	{
		this.museum = museum;
	}
	
	public void SetPlayer(IPlayer player)
	{
		this.player = player;
	}
	
	public void SetCollection(ICollectionManager collectionManager)
	{
		this.collectionManager = collectionManager;
	}
	
	public void SetBuildingManager(IBuildingManager buildingManager)
	{
		this.buildingManager = buildingManager;
	}
	
	/// <summary>
	/// Needed before any Predicate lock is evaluated.
	/// </summary>
	public void SetLuaManager(LuaManager luaManager)
	{
		this.luaManager = luaManager;
	}
	
	/// <summary>
	/// Must run before any query, because items stays null until now. Entries in each list keep the
	/// enumeration order of the config values, which is the order in which ImmediateLockReason
	/// reports unmet locks.
	/// </summary>
	public void Init()
	{
		items = new Dictionary<string, List<LockItemConfig>>();
		if( configItems != null ) {
			foreach (LockItemConfig item in configItems.Values)
			{
				string itemKey = GetKeyHash(item.Target, (LockTargetType)item.TargetType, item.Level);
				if( items.ContainsKey(itemKey) == false )
					items[itemKey] = new List<LockItemConfig>();
				items[itemKey].Add(item);
			}
		}
		reasonByType = new Dictionary<LockItemType, string>();
		if( configLockReasons != null ) {
			foreach (LockReasonConfig item in configLockReasons.Values) {
				LockItemType itemType = (LockItemType)item.Type;
				if( reasonByType.ContainsKey(itemType) == false ) {
					// For example, a reason config with Uid "X" yields the key
					// "LOCKREASON_X_DESC".
					reasonByType[itemType] = "LOCKREASON_" + item.Uid + "_DESC";
				}
			}
		}
		// Subscribing here means that every player level-up triggers a full synchronous
		// re-evaluation.
		NotificationCenter.OnPlayerLevelUp += OnPlayerLevelUp;
	}

	
	public bool IsMiniLevelLocked(string levelUid)
	{
		// Mini levels are keyed with level 0.
		return IsLocked(levelUid, LockTargetType.MiniLevel);
	}
	
	public string MiniLevelLockedReasonText(string levelUid)
	{
		return LockedReasonText(levelUid, LockTargetType.MiniLevel, 0, false);
	}
	
	public bool IsLevelItemLocked(string itemUid)
	{
		return IsLocked(itemUid, LockTargetType.LevelItem);
	}
	
	public bool IsAlbumSlotLocked(string collectionUid, int slot)
	{
		return IsLocked(collectionUid, LockTargetType.AlbumSlot, slot);
	}
	
	public string AlbumSlotLockReasonText(string collectionUid, int slot)
	{
		return LockedReasonText(collectionUid, LockTargetType.AlbumSlot, slot, false);
	}

	public bool IsLocked(string Id, int Level = 0)
	{
		return IsLocked(Id, LockTargetType.Building, Level);
	}
	
	/// <summary>
	/// Reads only the cached status. A condition that has become true stays locked until the next
	/// evaluation pass.
	/// </summary>
	public bool IsLocked(string Id, LockTargetType targetType, int Level = 0)
	{		
		return (ImmediateLockReason(Id, targetType, Level) != null);
	}
	
	public IEnumerator EvaluateAllLocksRoutine()
	{
		int locks = items.Keys.Count;
		// Roughly 90 frames in total. With 450 keys, 5 keys run per frame. With fewer than 180
		// keys the division gives 0 or 1, so one key runs per frame.
		int locksPerFrame = Mathf.Max(1, locks / 90 );
		
		int locksInFrame = 1;
		foreach (string key in items.Keys) {
			EvaluateBuildingLocks(key);
			// The counter starts at 1, so with 5 keys per frame the yield comes right after the
			// fifth key, then the tenth, and so on.
			if( locksInFrame == locksPerFrame ) {
				locksInFrame = 1;
				yield return null;
			} else { 
				locksInFrame++;
			}
		}
		
		// Raised only after the loop completes, so listeners see every key evaluated.
		NotificationCenter.TriggerOnAllLocksEvaluated();
	}
	
	public void EvaluateAllLocks()
	{
		foreach (string key in items.Keys) {
			EvaluateBuildingLocks(key);
		}
	}
	
	public void OnPlayerLevelUp(PlayerLevelConfig playerLevelConfig)
	{
		EvaluateAllLocks();
	}

	public void OnBuildingUpgraded(string Uid, int Level)
	{
	}
	
	public void OnBuildingPurchased(string Uid)
	{
	}
	
	public LockItemConfig LockedReason(string Uid, LockTargetType targetType = LockTargetType.Building, int Level = 0) {
		int resultDepth;
		return LockedReason(MAX_LOCK_CHAIN_ITERATION, out resultDepth, Uid, targetType, Level);
	}
	
	/// <summary>
	/// Example: target X is blocked by a BuildingLevel lock with Value_1 "Y" and Value_2 "3". The
	/// next lookup uses key "B_Y_3". If Y at level 3 is blocked by a Player lock, that lock is
	/// returned with resultDepth 1. When a step finds no unmet lock, the previous step's lock is
	/// kept.
	/// </summary>
	public LockItemConfig LockedReason(int maxDepth, out int resultDepth, string Uid, LockTargetType targetType = LockTargetType.Building, int Level = 0) {
		LockItemConfig result = null;
		resultDepth = -1;
		
		//Iterate looking the lock chain
		for (int i = 0; i <= maxDepth; i++) {
			LockItemConfig lItem = ImmediateLockReason(Uid, targetType, Level);
			
			if (lItem == null)
				break;
			
			result = lItem;
			resultDepth = i;
			
			// Only building locks point at another lockable target. Any other condition is the end
			// of the chain.
			if (!LockItemIsBuildingType(result))
				break;
			
			Uid = result.Value_1;
			targetType = LockTargetType.Building;		
			// A plain Building lock depends on the building existing, so the chain continues at
			// that building's level 1 locks.
			Level = (result.Type == (int)LockItemType.BuildingLevel) ? int.Parse(result.Value_2): 1;
		}
		return result;
	}
	
	/// <summary>
	/// Returns the first unmet lock on the key, in list order, or null when the key has no locks or
	/// all are met. Any exception in the lookup is swallowed and reported as null.
	/// </summary>
	private LockItemConfig ImmediateLockReason(string Uid, LockTargetType targetType = LockTargetType.Building, int Level = 0)
	{
		try
		{
			string itemKey = GetKeyHash(Uid, targetType, Level);
			if( items.ContainsKey(itemKey) == false )
				return null;
			
			List<LockItemConfig> locks = items[itemKey];
			
			foreach (LockItemConfig item in locks)
			{
				bool isUnlocked;
				// TryGetValue leaves isUnlocked false for items never evaluated, so they count as
				// unmet.
				unlockStatus.TryGetValue( item, out isUnlocked);
				if( !isUnlocked )
					return item;
			}
		}
		catch
		{  }
		
		return null;
	}
	
	private bool LockItemIsBuildingType(LockItemConfig lItem)
	{
		return lItem.Type == (int)LockItemType.Building || lItem.Type == (int)LockItemType.BuildingLevel;
	}
	
	public string LockedReasonText(string Uid, LockTargetType targetType = LockTargetType.Building, int Level = 0, bool deepSearch = true)
	{
		// A deep search reports the end of the building chain. A shallow one reports the target's
		// own blocking lock.
		LockItemConfig lItem = deepSearch ? LockedReason(Uid, targetType, Level) : ImmediateLockReason(Uid, targetType, Level);
		
		if( lItem != null )
		{
			return GetReason( lItem, Uid, Level );
		}
		return string.Empty;
	}
	
	public string LockedReasonText(LockItemConfig lItem)
	{
		// GetReason never reads Uid or Level, so empty values are enough here.
		return GetReason( lItem, string.Empty, 0 );
	}
	
	/// <summary>
	/// Fills the localized template for the lock's type with values taken from the lock config. If
	/// no reason config exists for the type, the template is empty and most cases return an empty
	/// string. Predicate ignores the template.
	/// </summary>
	private string GetReason( LockItemConfig lItem, string Uid, int Level = 0)
	{
		string toReturn = string.Empty;
		string unformattedReason = string.Empty;
		ILocalizationManager loc = GeneralManager.Instance.LocalizationManager;
		LockItemType itemType = (LockItemType)lItem.Type;
		if( reasonByType.ContainsKey(itemType) ) {
			string reasonConfig = reasonByType[itemType];
			unformattedReason = loc.getLocalizedText(reasonConfig);
		} 
		switch (itemType)
		{
		case LockItemType.Player:
		case LockItemType.Museum:
			// Value_1 is the required player level or museum value.
			toReturn = string.Format(unformattedReason, lItem.Value_1);
			break;
		case LockItemType.PicsPerRegion:
			// Value_1 is the region's exhibit key. When no exhibit config is found, the region
			// name stays empty.
			ExhibitConfig region = (ExhibitConfig) exhibitsConfig[lItem.Value_1];
			string regionName = string.Empty;
			if( region != null ){
				regionName = loc.getLocalizedText(region.LevelName);
			}
			// The second argument is the required picture count.
			toReturn = string.Format(unformattedReason, regionName, lItem.Value_2);
			break;
		case LockItemType.TotalPics:
			string regionText = string.Empty;
			if(!string.IsNullOrEmpty(lItem.Value_2)) {
				regionText = loc.getLocalizedText(lItem.Value_2);
			} 
			toReturn = string.Format(unformattedReason, lItem.Value_1, regionText);
			break;
		case LockItemType.Building:
			IBuildingConfig buildingConfig = buildingManager.GetBuildingConfig(lItem.Value_1);
			string requiredBuildingName = string.Empty;
			if( buildingConfig != null){
				requiredBuildingName = loc.getLocalizedText(buildingConfig.Name);
			}
			
			string levelName = string.Empty;
			if(!string.IsNullOrEmpty(lItem.Value_2)) {
				levelName = loc.getLocalizedText(lItem.Value_2);
			} 
			// Value_2 is an optional localization key for extra text. It is not a number here.
			toReturn = string.Format(unformattedReason, requiredBuildingName,  levelName);
			break;			
		case LockItemType.BuildingLevel:
			IBuildingConfig bConfig =  buildingManager.GetBuildingConfig(lItem.Value_1);
			string buildingName = string.Empty;
			if( bConfig != null){
				buildingName = loc.getLocalizedText(bConfig.Name);
			}
			// The second argument is the required level, taken as raw text.
			toReturn = string.Format(unformattedReason, buildingName, lItem.Value_2);
			break;
		case LockItemType.BuildingsType:
			// Value_1 is the numeric building type id, the same value the evaluation parses.
			string buildingType = buildingManager.GetBuildingTypeName(int.Parse(lItem.Value_1));
			toReturn = string.Format(unformattedReason, buildingType, lItem.Value_2);
			break;
		case LockItemType.TotalScore:
			ExhibitConfig scoreRegion = (ExhibitConfig) exhibitsConfig[lItem.Value_1];
			string scoreRegionName = string.Empty;
			if( scoreRegion != null ){
				scoreRegionName = loc.getLocalizedText(scoreRegion.LevelName);
			}
			toReturn = string.Format(unformattedReason, scoreRegionName, lItem.Value_2);
			break;
		case LockItemType.Predicate:
			// The localization key in Value_2 is the whole text, with no template.
			toReturn = loc.getLocalizedText(lItem.Value_2);
			break;
		case LockItemType.TotalMasterySlots:
			toReturn = string.Format(unformattedReason, lItem.Value_1);
			break;
		case LockItemType.MasterySlotsExhibit:
			IBuildingConfig buildingConfWithMasterySlots =  buildingManager.GetBuildingConfig(lItem.Value_2);
			string bnameConfigWithMasterySlots = string.Empty;
			if( buildingConfWithMasterySlots != null){
				bnameConfigWithMasterySlots = loc.getLocalizedText(buildingConfWithMasterySlots.Name);
			}
			// Arguments are the required slot count and the name of the exhibit building in
			// Value_2.
			toReturn = string.Format(unformattedReason, lItem.Value_1, bnameConfigWithMasterySlots);
			break;
		}
		return toReturn;
	}
	
	/// <summary>
	/// Lookups pass an int level, and Init passes the config's string level. Both must yield the
	/// same text for locks to be found.
	/// </summary>
	private string GetKeyHash(string Uid, LockTargetType targetType, int Level = 0)
	{
		return GetKeyHash(Uid, targetType, Level.ToString());
	}
	
	private string GetKeyHash(string Uid, LockTargetType targetType, string Level)
	{
		string prefix = string.Empty;
		// Target types without a case here, such as LevelItem, Island and AssetsDownload, get no
		// prefix. For example, a level item "Z" is keyed "Z_0".
		switch (targetType)
		{
		case LockTargetType.Building:
			prefix = "B_";
			break;
		case LockTargetType.MiniLevel:
			prefix = "L_";
			break;
		case LockTargetType.Camera:
			prefix = "C_";
			break;
		case LockTargetType.AlbumSlot:
			prefix = "A_";
			break;
		}
		// An empty config Level becomes "_0", so it matches lookups made with level 0. For
		// example, building "Y" at level 3 gives "B_Y_3".
		if(string.IsNullOrEmpty(Level))
		{
			return prefix + Uid + "_0";
		}
		return prefix + Uid + "_" + Level;
	}
	
	/// <summary>
	/// Evaluates every lock stored under the key, of any target type. Items already met are
	/// skipped, so repeated passes only check what is still locked.
	/// </summary>
	private void EvaluateBuildingLocks(string key)
	{
		if( items.ContainsKey(key) == false )
			return;
		
		List<LockItemConfig> locks = items[key];
		
		foreach (LockItemConfig item in locks)
		{
			bool isAnUnlockedItem = false;
			unlockStatus.TryGetValue( item, out isAnUnlockedItem);
			if( !isAnUnlockedItem )
			{
				// A type without a case leaves the item unmet and stores nothing for it.
				switch ((LockItemType)item.Type)
				{
				case LockItemType.Player:
					unlockStatus[item] = isAnUnlockedItem = player.CurrentLevel >= int.Parse(item.Value_1);
					break;
				case LockItemType.Museum:
					unlockStatus[item] = isAnUnlockedItem = museum.Value >= long.Parse( item.Value_1 );
					break;
				case LockItemType.PicsPerRegion:
					unlockStatus[item] = isAnUnlockedItem = collectionManager.NumOfPicturesPerRegion( item.Value_1 ) >= int.Parse( item.Value_2 );
					break;
				case LockItemType.TotalPics:
					unlockStatus[item] = isAnUnlockedItem = collectionManager.TotalPictures() >= int.Parse( item.Value_1 );
					break;
				case LockItemType.Building:
					unlockStatus[item] = isAnUnlockedItem = buildingManager.HasBuilding( item.Value_1 );
					break;
				case LockItemType.BuildingLevel:
					unlockStatus[item] = isAnUnlockedItem = buildingManager.GetBuildingLevel( item.Value_1 ) >= int.Parse( item.Value_2 );
					break;
				case LockItemType.BuildingsType:
					unlockStatus[item] = isAnUnlockedItem = buildingManager.GetAmountBuildingsByType( int.Parse( item.Value_1 ) ) >= int.Parse( item.Value_2 );
					break;
				case LockItemType.TotalScore:
					unlockStatus[item] = isAnUnlockedItem = collectionManager.GetTotalScoreByRegion( item.Value_1 ) >= float.Parse( item.Value_2 );
					break;	
				case LockItemType.Predicate:
					unlockStatus[item] = isAnUnlockedItem = luaManager.CachedEvaluateExpression(item.Value_1);
					break;
				case LockItemType.TotalMasterySlots:
					unlockStatus[item] = isAnUnlockedItem = collectionManager.TotalSlotsWithMinMastery(3) >= int.Parse( item.Value_1 );
					break;
				case LockItemType.MasterySlotsExhibit:
					unlockStatus[item] = isAnUnlockedItem = collectionManager.SlotsByExhibitAndMinMastery(item.Value_2, 3) >= int.Parse( item.Value_1 );
					break;
				}
				
				// Side effects run only on the pass that first finds the item met. Later passes
				// skip it.
				LockTargetType itemType = (LockTargetType)item.TargetType;
				if( isAnUnlockedItem )
				{
					if( itemType == LockTargetType.Island && OnIslandUnlocked != null )
						OnIslandUnlocked(item.Target);
					if( itemType == LockTargetType.LevelItem && OnLevelItemUnlocked != null )
						OnLevelItemUnlocked( item.Target );
					if( itemType == LockTargetType.Building && OnBuildingUnlocked != null )
						OnBuildingUnlocked( item.Target, ParseLevel( item.Level ) );
					// Mini level and album slot unlocks go directly to the museum and collection
					// manager, so they need no subscriber.
					if( itemType == LockTargetType.MiniLevel )
						museum.AddMiniLevelUnlocked( item.Target );
					if( itemType == LockTargetType.AlbumSlot )
						collectionManager.UnlockSlot( item.Target, ParseLevel( item.Level ) );
					if( itemType == LockTargetType.AssetsDownload && OnAssetsDownloadUnlocked != null )
						OnAssetsDownloadUnlocked( ParseLevel( item.Level ) );
				}
			}
		}
	}
	
	/// <summary>
	/// An empty Level is level 0, as in the lock keys.
	/// </summary>
	private static int ParseLevel(string level)
	{
		return string.IsNullOrEmpty(level) ? 0 : int.Parse(level);
	}

	public IList<string> GetLevelUnlockedItems(int level)
	{
		// Level configs are keyed by the level number as text. The method returns null when the
		// level has none.
		if (levelUnlockedItemsConfigs.Contains(level.ToString()))
		{
			return ((LevelUnlockedItemsConfig)levelUnlockedItemsConfigs[level.ToString()]).Items;
		}
		return null;
	}
	
	public IList<string> GetBuildingUnlockedItems(string Uid, int level)
	{
		// For example, Uid "Y" at level 3 is looked up as "Y_3". The method returns null when no
		// entry exists.
		string key = string.Format("{0}_{1}", Uid, level);
		if (buildingUnlockedItemsConfigs.Contains(key))
		{
			return ((BuildingUnlockedItemsConfig)buildingUnlockedItemsConfigs[key]).Items;
		}
		return null;
	}
	
	public bool IsBuildingLock(LockItemConfig lItem)
	{
		return lItem.Type == (int)LockItemType.Building || lItem.Type == (int)LockItemType.BuildingLevel;
	}

	/// <summary>
	/// Marks every lock met and announces building, mini level and album slot targets. No Island,
	/// LevelItem or AssetsDownload events are raised here.
	/// </summary>
	public void UnlockEverything()
	{
		foreach (var pair in items)
		{
			foreach(LockItemConfig itemConfig in pair.Value) {
				unlockStatus[itemConfig] = true;
				
				if( itemConfig.TargetType == (int)LockTargetType.Building && OnBuildingUnlocked != null )
					OnBuildingUnlocked( itemConfig.Target, ParseLevel( itemConfig.Level ) );
				if( itemConfig.TargetType == (int)LockTargetType.MiniLevel )
					museum.AddMiniLevelUnlocked( itemConfig.Target );
				if( itemConfig.TargetType == (int)LockTargetType.AlbumSlot )
					collectionManager.UnlockSlot( itemConfig.Target, ParseLevel( itemConfig.Level ) );
			}
		}
	}
}
