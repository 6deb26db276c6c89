/// <summary>
/// The messages the game sends to the player's objectives (PlayerObjectivesManager.TrackProgress).
/// </summary>
public static class ObjectiveMessages
{
	/// <summary>
	/// An objective counts a message only when its saved key matches one of these strings exactly,
	/// including the built ones below.
	/// </summary>
	public const string SOCIAL_GIFT_SENT = "SOCIAL_GIFT_SENT";
	public const string SOCIAL_THANKS_SENT = "SOCIAL_THANKS_SENT";
	public const string SOCIAL_GIFT_RECEIVED = "SOCIAL_GIFT_RECEIVED";
	public const string ALBUM_OPENED = "ALBUM_OPENED";
	public const string ITEMREWARDS_COLLECT = "ITEMREWARDS_COLLECT";

	/// <summary>
	/// The uid is inserted as written: "A1" gives "OPEN_ALBUM_A1", and a null uid gives
	/// "OPEN_ALBUM_".
	/// </summary>
	public static string OpenAlbum(string exhibitUid)
	{
		return string.Format("OPEN_ALBUM_{0}", exhibitUid);
	}

	public static string CollectResourceInIslandMessage(string currencyType, string islandUid)
	{
		return string.Format("COLLECT_{0}_IN_ISLAND_{1}", currencyType, islandUid);
	}

	public static string UnbarrenModalShown(string islandUid)
	{
		return string.Format("UNBARREN_MODAL_SHOWN_{0}", islandUid);
	}

	public static string OpenURL(string eventKey)
	{
		return string.Format("OPEN_URL_{0}", eventKey);
	}

	/// <summary>
	/// The enum is written by its member name, not its number, followed by an underscore and the
	/// uid.
	/// </summary>
	public static string PurchaseIAP(IAPManager.IAPType type, string iapUid)
	{
		return string.Format("PURCHASE_IAP_{0}_{1}", type, iapUid);
	}
}
