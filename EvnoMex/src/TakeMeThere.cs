using System.Collections.Generic;

/// <summary>
/// Shortcuts that take the player to a place in the game: a building (by BUILDING_ID_KEY, with an
/// optional LEVEL_KEY and ACTION_KEY) or the market. Whatever can handle a kind of target registers
/// a listener for it; a listener returns true when the parameters were meant for it.
/// </summary>
public class TakeMeThere
{
	public enum TargetType
	{
		Building,
		Market
	}

	public const string BUILDING_ID_KEY = "building";
	public const string LEVEL_KEY = "level";
	public const string ACTION_KEY = "action";

	public const string FOCUS_ACTION = "focus";
	public const string TOUR_ACTION = "tour";
	public const string COLLECTION_ACTION = "collection";
	public const string FRIENDS_ACTION = "friends";

	/// <summary>
	/// The museum's actions open its windows: the store (SHOW_IAP_MODAL, optionally followed by a
	/// separator and a category), a promotion (optionally followed by its id), and so on.
	/// </summary>
	public const string SHOW_IAP_MODAL = "show_iap";
	public const string SHOW_IAP_PREMIUM = "premium_iap";
	public const string SHOW_FEEDBACK_ACTION = "feedback";
	public const string SHOW_INVITE_ACTION = "invite";
	public const string SHOW_PROMOTION_ACTION = "promotion";
	public const string SHOW_FRIENDS_LIST = "friends_list";
	public const string SHOW_DAILYSNAP = "dailysnap";

	/// <summary>
	/// A market target names its category.
	/// </summary>
	public const string CATEGORY_KEY = "category";

	public delegate bool Listener(IDictionary<string, object> targetParams);

	private Dictionary<TargetType, List<Listener>> listeners = new Dictionary<TargetType, List<Listener>>();

	public void RegisterListener(TargetType targetType, Listener listener)
	{
		if (!listeners.ContainsKey(targetType))
		{
			listeners[targetType] = new List<Listener>();
		}
		listeners[targetType].Add(listener);
	}

	/// <summary>
	/// Takes the player to the building; false when no listener handled it.
	/// </summary>
	public bool GoTo(string buildingId)
	{
		Dictionary<string, object> targetParams = new Dictionary<string, object>();
		targetParams[BUILDING_ID_KEY] = buildingId;
		if (listeners.ContainsKey(TargetType.Building))
		{
			foreach (Listener listener in listeners[TargetType.Building].ToArray())
			{
				if (listener(targetParams))
				{
					return true;
				}
			}
		}
		return false;
	}

	public void DeregisterListener(TargetType targetType, Listener listener)
	{
		if (listeners.ContainsKey(targetType))
		{
			listeners[targetType].Remove(listener);
		}
	}

	/// <summary>
	/// Goes to what lifts a lock: for a building lock, the building it names. Returns whether a
	/// listener took the player there.
	/// </summary>
	public bool GoTo(PBConfig.LockItemConfig lockItem)
	{
		if (lockItem.Type != (int)LockItemType.Building && lockItem.Type != (int)LockItemType.BuildingLevel)
		{
			return false;
		}
		Dictionary<string, object> targetParams = new Dictionary<string, object>();
		targetParams[BUILDING_ID_KEY] = lockItem.Value_1;
		if (listeners.ContainsKey(TargetType.Building))
		{
			foreach (Listener listener in listeners[TargetType.Building].ToArray())
			{
				if (listener(targetParams))
				{
					return true;
				}
			}
		}
		return false;
	}
}
