/// <summary>
/// The game's events, raised through the TriggerOnX methods.
/// </summary>
public static class NotificationCenter
{
	/// <summary>
	/// An event can be raised only from inside this class, so other code calls the TriggerOn
	/// methods. An event is null while nothing subscribes to it, which is why each trigger checks
	/// for null and then does nothing.
	/// </summary>
	public delegate void Notification();

	public static event Notification OnGooglePlayLogin;
	public static event Notification OnSocialUserLoaded;
	public static event Notification OnDayOfWeekChanged;
	public static event Notification OnWeekOfYearChanged;
	public static event Notification OnAllLocksEvaluated;
	public static event Notification OnPlacementModeCanceled;
	public static event Notification OnDailySnapStarted;
	public static event Notification OnDailySnapEnded;

	/// <summary>
	/// The bool is handed to subscribers as given. OnPlacementModeCanceled is a separate event with
	/// no argument and its own trigger.
	/// </summary>
	public delegate void PlacementMode(bool state);
	public static event PlacementMode OnPlacementMode;

	public delegate void PlayerLevelUp(PBConfig.PlayerLevelConfig playerLevelConfig);
	public static event PlayerLevelUp OnPlayerLevelUp;

	/// <summary>
	/// The config, the attribute name and the level reach subscribers unchanged and in this order.
	/// </summary>
	public delegate void CameraUpgraded(PBConfig.CameraConfig cameraConfig, string updatedAttribute, int cameraLevel);
	public static event CameraUpgraded OnCameraUpgraded;

	public delegate void ConstructionFinished(IBuildingState buildingState);
	public static event ConstructionFinished OnConstructionFinished;

	/// <summary>
	/// OnArtifactFound and OnGiftShopItemFound share this delegate, so one handler can subscribe to
	/// both. Both pass the museum value as int, while OnMuseumValueIncreased passes a long.
	/// </summary>
	public delegate void ArtifactFound(int museumValue, int playerXP);
	public static event ArtifactFound OnArtifactFound;
	public static event ArtifactFound OnGiftShopItemFound;

	public delegate void MuseumValueIncreased(long value);
	public static event MuseumValueIncreased OnMuseumValueIncreased;

	public delegate void BuildingAdded(BuildingState buildingState, UnityEngine.GameObject gameObject);
	public static event BuildingAdded OnBuildingAdded;

	/// <summary>
	/// Asks the camera to focus on a position; the callback runs once it has.
	/// </summary>
	public delegate void CameraFocusCallback();
	/// <summary>
	/// The callback is passed to subscribers untouched. With no subscriber the trigger returns
	/// without ever calling it, so a caller that waits for it is never called back.
	/// </summary>
	public delegate void CameraFocus(UnityEngine.Vector3 position, CameraFocusCallback callback);
	public static event CameraFocus OnCameraFocus;

	public delegate void FloatingText(string message);
	public static event FloatingText OnFloatingText;

	/// <summary>
	/// Handlers run on the caller's thread, in the order they subscribed, before the trigger
	/// returns. An exception in one handler stops those after it and reaches the caller.
	/// </summary>
	public static void TriggerOnGooglePlayLogin()
	{
		if (OnGooglePlayLogin != null)
			OnGooglePlayLogin();
	}

	public static void TriggerOnSocialUserLoaded()
	{
		if (OnSocialUserLoaded != null)
			OnSocialUserLoaded();
	}

	public static void TriggerOnDayOfWeekChanged()
	{
		if (OnDayOfWeekChanged != null)
			OnDayOfWeekChanged();
	}

	public static void TriggerOnWeekOfYearChanged()
	{
		if (OnWeekOfYearChanged != null)
			OnWeekOfYearChanged();
	}

	public static void TriggerOnAllLocksEvaluated()
	{
		if (OnAllLocksEvaluated != null)
			OnAllLocksEvaluated();
	}

	public static void TriggerOnPlayerLevelUp(PBConfig.PlayerLevelConfig playerLevelConfig)
	{
		if (OnPlayerLevelUp != null)
			OnPlayerLevelUp(playerLevelConfig);
	}

	public static void TriggerOnCameraUpgraded(PBConfig.CameraConfig cameraConfig, string updatedAttribute, int cameraLevel)
	{
		if (OnCameraUpgraded != null)
			OnCameraUpgraded(cameraConfig, updatedAttribute, cameraLevel);
	}

	public static void TriggerOnConstructionFinished(IBuildingState buildingState)
	{
		if (OnConstructionFinished != null)
			OnConstructionFinished(buildingState);
	}

	public static void TriggerOnArtifactFound(int museumValue, int playerXP)
	{
		if (OnArtifactFound != null)
			OnArtifactFound(museumValue, playerXP);
	}

	public static void TriggerOnGiftShopItemFound(int museumValue, int playerXP)
	{
		if (OnGiftShopItemFound != null)
			OnGiftShopItemFound(museumValue, playerXP);
	}

	public static void TriggerOnMuseumValueIncreased(long value)
	{
		if (OnMuseumValueIncreased != null)
			OnMuseumValueIncreased(value);
	}

	public static void TriggerOnBuildingAdded(BuildingState buildingState, UnityEngine.GameObject gameObject)
	{
		if (OnBuildingAdded != null)
			OnBuildingAdded(buildingState, gameObject);
	}

	public static void TriggerOnCameraFocus(UnityEngine.Vector3 position, CameraFocusCallback callback)
	{
		if (OnCameraFocus != null)
			OnCameraFocus(position, callback);
	}

	public static void TriggerOnFloatingText(string message)
	{
		if (OnFloatingText != null)
			OnFloatingText(message);
	}

	public static void TriggerOnPlacementMode(bool state)
	{
		if (OnPlacementMode != null)
			OnPlacementMode(state);
	}

	public static void TriggerOnPlacementModeCanceled()
	{
		if (OnPlacementModeCanceled != null)
			OnPlacementModeCanceled();
	}

	public static event Notification OnGooglePlayLogout;
	public static event Notification OnInboxItemsUpdated;
	public static event Notification OnLeaderboardsLoaded;

	public delegate void LeaderboardLoaded(MinoVo.Social.LeaderboardType type);
	public static event LeaderboardLoaded OnLeaderboardLoaded;

	/// <summary>
	/// The drop is passed as given, so a null drop reaches subscribers as null.
	/// </summary>
	public delegate void AcceptGift(PBGame.PBWorldDrop drop);
	public static event AcceptGift OnAcceptGift;

	public static void TriggerOnGooglePlayLogout()
	{
		if (OnGooglePlayLogout != null)
			OnGooglePlayLogout();
	}

	public static void TriggerOnLeaderboardsLoaded()
	{
		if (OnLeaderboardsLoaded != null)
			OnLeaderboardsLoaded();
	}

	public static void TriggerOnLeaderboardLoaded(MinoVo.Social.LeaderboardType type)
	{
		if (OnLeaderboardLoaded != null)
			OnLeaderboardLoaded(type);
	}

	public static void TriggerOnAcceptGift(PBGame.PBWorldDrop drop)
	{
		if (OnAcceptGift != null)
			OnAcceptGift(drop);
	}
}
