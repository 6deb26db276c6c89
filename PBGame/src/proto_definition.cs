/*
 * Declares the protobuf-net contracts for a player's saved game state, rooted at PBPlayer, which
 * nests the museum, wallet, achievements, objectives, collections and daily-snap records beneath
 * it. Each class is marked ProtoContract, and each member carries a ProtoMember tag that
 * identifies it on the wire in place of its name, so renaming a member keeps stored data readable
 * while renumbering it does not. PBBuilding uses ProtoInclude so that lists and properties typed
 * as the base class can carry PBBank, PBLobby or PBExplorerBuilding and be read back as those
 * subtypes. The types hold data only, and no constructor here creates a collection or nested
 * record, so readers must expect null for any reference member that was never set.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PBGame {
	#region Player
	/// <summary>
	/// Root record of the save. Tags 1 to 58 are taken; a new member needs an unused number, and
	/// reusing or swapping a number makes data written earlier be read into the wrong member.
	/// </summary>
	[ProtoContract]
	public class PBPlayer
	{
		[ProtoMember(1)] public PBMuseum                       Museum                     { get; set; }
		[ProtoMember(2)] public float                          Level                      { get; set; }
		[ProtoMember(3)] public IList<string>                  CompletedAchievements      { get; set; }
		[ProtoMember(4)] public int                            Workers                    { get; set; }
		[ProtoMember(5)] public long                           ExtraXP                    { get; set; }
		[ProtoMember(6)] public IList<string>                  FBFriends                  { get; set; }
		/// <summary>
		/// Keyed by string, independently of the FBFriends list; nothing in these types requires
		/// the keys to match the ids in that list.
		/// </summary>
		[ProtoMember(7)] public IDictionary<string, PBFBFriendsData>       FBFriendsData              { get; set; }                                                             
		[ProtoMember(8)] public IList<string>                  Favorites                  { get; set; }
		[ProtoMember(9)] public string                         FacebookId                 { get; set; }
		[ProtoMember(10)] public string                        FBName                     { get; set; }
		[ProtoMember(11)] public string                        FBThumbnail                { get; set; }
		[ProtoMember(12)] public string                        GameCenterId               { get; set; }
		[ProtoMember(13)] public string                        GCName                     { get; set; }
		[ProtoMember(14)] public string                        Name                       { get; set; }
		[ProtoMember(15)] public IDictionary<string, int>      DialogsShown               { get; set; }
		[ProtoMember(16)] public int                           DialogsShownToday          { get; set; }
		[ProtoMember(17)] public IDictionary<string, PBCamera> Cameras                    { get; set; }
		[ProtoMember(18)] public IDictionary<string, PBVehicle> Vehicles                  { get; set; }
		[ProtoMember(19)] public IDictionary<string, PBWalletCurrency> Wallet                     { get; set; }
		[ProtoMember(20)] public IDictionary<string, PBAchievementProgress> InProgressAchievements    { get; set; }
		[ProtoMember(21)] public float                         NextTicketRemainingTime    { get; set; }
		/// <summary>
		/// Album holds full PBPicture records, the same type that collection slots and daily-snap
		/// entries embed.
		/// </summary>
		[ProtoMember(22)] public IList<PBPicture>              Album                      { get; set; }
		[ProtoMember(23)] public IDictionary<string, int>      Inventory                  { get; set; }
		[ProtoMember(24)] public IDictionary<string, PBResource>            Resources                       { get; set; }
		[ProtoMember(25)] public IDictionary<int,PBLocalNotification>           LocalNotifications              {get;set;}
		[ProtoMember(26)] public IDictionary<string,string> Settings                        {get;set;}
		[ProtoMember(27)] public int     TutorialStep       {get;set;}
		[ProtoMember(28)] public int     TutorialFlags      {get;set;}
		[ProtoMember(29)] public int     NextTicketIndex    {get;set;}
		/// <summary>
		/// ObjectivesInProgress allows one entry per key, whereas OrphanObjectivesInProgress below
		/// is a list, so two of its entries may share a Uid.
		/// </summary>
		[ProtoMember(30)] public IDictionary<string, PBObjectiveProgress> ObjectivesInProgress {get;set;}
		[ProtoMember(31)] public IList<string> CompletedQuests {get;set;}
		[ProtoMember(32)] public IList<PBIAPRecord> IAPHistory {get;set;}
        [ProtoMember(33)] public double TotalIAPUSD { get; set; }
        [ProtoMember(34)] public int PicturesShared { get; set; }
        [ProtoMember(35)] public IList<string> ExpiredQuests { get; set; }
        [ProtoMember(36)] public IList<string> ExpiredAchievements { get; set; }
        [ProtoMember(37)] public double MaxIAPUSD { get; set; }
        [ProtoMember(38)] public string MaxIAPBought { get; set; }
        /// <summary>
        /// SaveTime and SaveNumber are plain values; nothing in this type advances them when the
        /// record is written.
        /// </summary>
        [ProtoMember(39)] public double SaveTime { get; set; }
        [ProtoMember(40)] public int SaveNumber { get; set; }
        [ProtoMember(41)] public IList<PBObjectiveProgress> OrphanObjectivesInProgress {get;set;}
        [ProtoMember(42)] public IDictionary<string, int> SocialRewardsDailyTrack { get; set; }
        [ProtoMember(43)] public IDictionary<string, PBGiftInfo> GiftsPerUser { get; set; }
        [ProtoMember(44)] public int NumGiftsAccepted { get; set; }
        [ProtoMember(45)] public int NumGiftsSent { get; set; }
        [ProtoMember(46)] public int NumGiftsThankyouSent { get; set; }
        [ProtoMember(47)] public long TimeSinceLastGiftSent { get; set; }
        [ProtoMember(48)] public long NumFriendRequestAccepted { get; set; }
        [ProtoMember(49)] public long NumFriendRequestRejected { get; set; }
        [ProtoMember(50)] public int NumFriends { get; set; }
        [ProtoMember(51)] public IDictionary < string, string > Flags { get; set; }
        [ProtoMember(52)] public IDictionary<string,PBPromotionInfo> Promotions { get; set; }
        [ProtoMember(53)] public PBDailySnap DailySnap { get; set; }

        [ProtoMember(54)] public PBFerrisWheel FerrisWheel { get; set; }
        [ProtoMember(55)] public PBLeaderboard Leaderboard { get; set; }
        [ProtoMember(56)] public PBPopcorn Popcorn { get; set; }

        [ProtoMember(57)] public int RequiredFilesCurrentPriority { get; set; }
        [ProtoMember(58)] public bool AdsEnabled { get; set; }

		/// <summary>
		/// Sets nothing, so a fresh PBPlayer has null for every collection and nested record, zero
		/// for every number, and false for AdsEnabled.
		/// </summary>
		public PBPlayer()
		{
			
		}
       
	};
	
	#endregion Player

	#region Achievement

	[ProtoContract]
	public class PBAchievementObjectiveProgress
	{
		[ProtoMember(1)] public string          Uid            { get; set; }
		[ProtoMember(2)] public int             State          { get; set; }
		[ProtoMember(3)] public float           Accumulator    { get; set; }
		
		public PBAchievementObjectiveProgress()
		{			
		}
	};

	[ProtoContract]
	public class PBAchievementProgress
	{
		/// <summary>
		/// Second level of a two-step lookup: PBPlayer.InProgressAchievements maps a key to this
		/// record, and this dictionary maps a second key to one objective's state and accumulator.
		/// </summary>
		[ProtoMember(1)] public IDictionary<string, PBAchievementObjectiveProgress> Objectives     { get; set; }
		public PBAchievementProgress()
		{			
		}
	}

	#endregion Achievement
	
	#region Building

	/// <summary>
	/// Because of the ProtoInclude attributes, a PBBank written as a PBBuilding keeps its own
	/// fields in a nested message under tag 100, so PBBank's tag 1 (Debt_1) does not clash with the
	/// base's tag 1 (Uid). Include tags 100 to 102 must stay clear of the base member tags 1 to 13.
	/// </summary>
	[ProtoContract]
    [ProtoInclude(100, typeof(PBBank))]
    [ProtoInclude(101, typeof(PBLobby))]
    [ProtoInclude(102, typeof(PBExplorerBuilding))]
	public class PBBuilding
	{
		[ProtoMember(1)] public string   Uid            { get; set; }
		[ProtoMember(2)] public string   UniqueId       { get; set; }
		[ProtoMember(3)] public int      State          { get; set; }
		[ProtoMember(4)] public int      Type           { get; set; }
		[ProtoMember(5)] public int      UpgradeLevel   { get; set; }
		[ProtoMember(6)] public float    RemainingTime  { get; set; }
		[ProtoMember(7)] public int      CollectState   { get; set; }
		[ProtoMember(8)] public float    CollectRemainingTime   { get; set; }
		/// <summary>
		/// Position, Rotation and Scale are float lists with no fixed length enforced here; an
		/// empty list comes back null, since no constructor creates one.
		/// </summary>
		[ProtoMember(9)] public IList<float>    Position        { get; set; }
		[ProtoMember(10)] public IList<float>    Rotation        { get; set; }
		/// <summary>
		/// A DateTime member such as LastUpgrade defaults to DateTime.MinValue when unset.
		/// </summary>
		[ProtoMember(11)] public DateTime LastUpgrade { get; set; }
		[ProtoMember(12)] public IDictionary<string, string> Data          { get; set; }
		[ProtoMember(13)] public IList<float>    Scale         {get;set;}
		
		public PBBuilding()
		{
			
		}
	};

	/// <summary>
	/// Tag numbering restarts at 1 because these members sit in the subtype's own nested message,
	/// as set up by include tag 100 on PBBuilding.
	/// </summary>
	[ProtoContract]
	public class PBBank : PBBuilding
	{
		[ProtoMember(1)] public long Debt_1 {get;set;}
        [ProtoMember(2)] public long PayedDebt_1 {get;set;}
        [ProtoMember(3)] public long Debt_2 { get; set; }
        [ProtoMember(4)] public long PayedDebt_2 {get;set;}
        [ProtoMember(5)] public DateTime LastPayment {get;set;}
		[ProtoMember(6)] public DateTime LastApprovedLoan {get;set;}
		[ProtoMember(7)] public DateTime LastRejectedLoan {get;set;}
		
		/// <summary>
		/// Only the implicit base constructor runs, so the inherited fields start the same as in a
		/// plain PBBuilding.
		/// </summary>
		public PBBank() {
		}
	};
	
	[ProtoContract]
	public class PBCamera
	{
        
		[ProtoMember(1)] public int Zoom      { get; set; }
		[ProtoMember(2)] public int Stability { get; set; }
		[ProtoMember(3)] public int Capacity  { get; set; }
		
		public PBCamera()
		{
		}
	};
	
	/// <summary>
	/// Uses the concrete Dictionary and List types instead of interfaces; the wire format is the
	/// same either way, and only the type created on reading differs.
	/// </summary>
	[ProtoContract]
	public class PBExhibitData
	{
		[ProtoMember(1)] public int CurrentLevel {get;set;}
		[ProtoMember(2)] public int TotalPicSlots {get;set;}
		[ProtoMember(3)] public int UsedPicSlots {get;set;}
		[ProtoMember(4)] public int NumberOfPlays {get;set;}
		/// <summary>
		/// NumberOfPlaysPerLevel is kept apart from NumberOfPlays; nothing in this type keeps the
		/// total equal to the sum of the per-level counts.
		/// </summary>
		[ProtoMember(5)] public Dictionary<string, int> NumberOfPlaysPerLevel {get;set;}
		[ProtoMember(6)] public List<string> GiftShopItems {get;set;}
		[ProtoMember(7)] public List<string> Artifacts {get;set;}
        [ProtoMember(8)] public Dictionary<string, int> MaxTourOnLevel { get; set; }

		public PBExhibitData() {
		}
	};

	
	[ProtoContract]
	public class PBExplorerBuilding: PBBuilding
	{
		[ProtoMember(1)] public int            NumberOfVisits {get;set;}
		/// <summary>
		/// One entry per recorded visit batch, held as a long; its length is not tied to
		/// NumberOfVisits.
		/// </summary>
		[ProtoMember(2)] public IList<long>     VisitsAccumated {get;set;}
		[ProtoMember(3)] public Int64 LastInvitationTime {get;set;}

		public PBExplorerBuilding() {
		}
	};

	/// <summary>
	/// Declares public fields rather than properties; protobuf-net serializes both, so these tags
	/// work the same way.
	/// </summary>
	[ProtoContract]
	public class PBFBFriendsData
	{
		[ProtoMember(1)] public string Id;
		[ProtoMember(2)] public string Name;
        [ProtoMember(3)] public string Thumbnail;

		public PBFBFriendsData() { }
	}

	/// <summary>
	/// Has no explicit constructor, so all strings and Position start null; instances are stored in
	/// PBMuseum.Gifts.
	/// </summary>
	[ProtoContract]
	public class PBGift
	{
		[ProtoMember(1)] public string Uid {get;set;}
        [ProtoMember(2)] public string Name { get; set; }
        [ProtoMember(3)] public string Thumbnail { get; set; }
        [ProtoMember(4)] public string UserId { get; set; }
        [ProtoMember(5)] public string FbId { get; set; }
        [ProtoMember(6)] public int Type { get; set; }
        [ProtoMember(7)] public int State { get; set; }
        [ProtoMember(8)] public List<float> Position { get; set; }
        [ProtoMember(9)] public string Reward { get; set; }
	}
	
	/// <summary>
	/// Declares no members of its own; when a PBLobby sits where a PBBuilding is expected, include
	/// tag 101 alone lets the reader recreate it as a lobby, not as a plain building.
	/// </summary>
	[ProtoContract]
	public class PBLobby: PBBuilding
	{
	}
	
	[ProtoContract]
	public class PBMuseumStat
	{
		[ProtoMember(1)] public int PicturesTaken {get;set;}
		[ProtoMember(2)] public int PicturesStored {get;set;}
		[ProtoMember(3)] public int PicturesSold{get;set;}
		[ProtoMember(4)] public int FriendsInvited{get;set;}
		[ProtoMember(5)] public int CoinsSpentDecorations{get;set;}
		[ProtoMember(6)] public int IslandsUnlocked{get;set;}
		[ProtoMember(7)] public int NumberOfRollPacksPurchased{get;set;}
		[ProtoMember(8)] public int NumberOfTimesAlbumWasOpened {get;set;}
        [ProtoMember(9)] public Dictionary<string, int> NumberOfTimesAlbumWasOpenedByLevel { get; set; }

		public PBMuseumStat() {
		}
	};
	
	/// <summary>
	/// Mixes properties with public fields (Collections, NumPicturesPerAnimal); both kinds are
	/// serialized under their tags. With no constructor, every collection here starts null.
	/// </summary>
	[ProtoContract]
	public class PBMuseum
	{
		[ProtoMember(1)]  public long				     Value                 { get; set; }
		/// <summary>
		/// Typed as the base class, so items may be any PBBuilding subtype named by the
		/// ProtoInclude tags, while Lobby, ExplorerBuilding and Bank also have their own typed
		/// slots.
		/// </summary>
		[ProtoMember(2)]  public IList<PBBuilding>       Buildings             { get; set; }
		[ProtoMember(3)]  public PBLobby                 Lobby                 { get; set; }
		[ProtoMember(4)]  public PBExplorerBuilding      ExplorerBuilding      { get; set; }
		[ProtoMember(5)]  public IDictionary<string, PBExhibitData>      ExhibitsData          { get; set; }
		[ProtoMember(6)]  public PBBank                  Bank                  { get; set; }
		[ProtoMember(7)]  public DateTime                LastDecoPurchaseDate  { get; set; }
		[ProtoMember(8)]  public int                     TotalNumberOfPlays    { get; set; }
		[ProtoMember(9)]  public PBMuseumStat			 Stats                 { get; set; }
		[ProtoMember(10)] public Dictionary<string,bool> MiniLevelsUnlocked    { get; set; }
		[ProtoMember(11)] public IList<string>		   UnlockedIslands       { get; set; }
		[ProtoMember(12)] public IList<PBGift>			Gifts                { get; set; }
		[ProtoMember(13)] public Dictionary<string, PBCollection> Collections;
		[ProtoMember(14)] public Dictionary<string, int> NumPicturesPerAnimal;
		/// <summary>
		/// TourShuffleBag is a single museum-wide list, while LevelTourShuffleBag holds one list
		/// per string key, each wrapped in a PBLevelShuffleBag.
		/// </summary>
		[ProtoMember(15)] public IList<int>              TourShuffleBag       { get; set; }
        [ProtoMember(16)] public PBWorldDrops            WorldDrops           { get;set; }
        [ProtoMember(17)] public Dictionary<string, PBLevelShuffleBag> LevelTourShuffleBag { get; set; }

        [ProtoMember(18)] public Dictionary<string, PBIsland> Islands { get; set; }
	};

	[ProtoContract]
	public class PBPicture
	{
		/// <summary>
		/// Score, AverageScore and TotalScore are stored separately, and nothing in this type
		/// recalculates the last two from the first; they stay consistent only if the writer keeps
		/// them so.
		/// </summary>
		[ProtoMember(1)] public IDictionary<string, float> Score {get;set;}
		[ProtoMember(2)] public string ExhibitUid {get;set;}
		[ProtoMember(3)] public string Level {get;set;}
		[ProtoMember(4)] public IList<string> Animals {get;set;}
		[ProtoMember(5)] public string Filename {get;set;}
		[ProtoMember(6)] public int Slot {get;set;}
		[ProtoMember(7)] public string MainAnimal {get;set;}
		[ProtoMember(8)] public float AverageScore {get;set;}
		[ProtoMember(9)] public int TotalScore {get;set;}
		[ProtoMember(10)] public bool Uploaded { get; set; }
        [ProtoMember(11)] public bool Persist { get; set; }

        
        public PBPicture()
        {
        }
	};
	
	[ProtoContract]
	public class PBVehicle
	{
		[ProtoMember(1)] public int    Engine    { get; set; }
		
		public PBVehicle()
		{
		}
	};
	#endregion Building
	
	#region Wallet
	
	[ProtoContract]
	public class PBWalletCurrency
	{
		/// <summary>
		/// Sets all three counters to zero, which matches their default for long, so a new entry
		/// counts nothing bought, earned or spent.
		/// </summary>
		public PBWalletCurrency()
		{
			Bought = 0;
			Earned = 0;
			Spent  = 0;
		}
		/// <summary>
		/// Tag numbers, not declaration order, fix the wire layout, so declaring these after the
		/// constructor has no effect on serialization.
		/// </summary>
		[ProtoMember(1)] public long   Bought { get; set; }
		[ProtoMember(2)] public long   Earned { get; set; }
		[ProtoMember(3)] public long   Spent  { get; set; }
	};
	
	/// <summary>
	/// Same shape and tag layout as PBWalletCurrency but a separate contract; PBPlayer stores one
	/// dictionary of each.
	/// </summary>
	[ProtoContract]
	public class PBResource
	{
		public PBResource()
		{
			Bought = 0;
			Earned = 0;
			Spent  = 0;
		}
		[ProtoMember(1)] public long Bought { get; set; }
		[ProtoMember(2)] public long Earned { get; set; }
		[ProtoMember(3)] public long Spent  { get; set; }
	};	
	#endregion Wallet
	
	#region LocalPush
	
	/// <summary>
	/// Held in PBPlayer.LocalNotifications, keyed by int, apart from the string NotificationId
	/// stored inside each entry.
	/// </summary>
	[ProtoContract]
	public class PBLocalNotification
	{
		[ProtoMember(1)] public string NotificationId {get;set;}
		[ProtoMember(2)] public float  Time           {get;set;}
		[ProtoMember(3)] public string Message        {get;set;}
		[ProtoMember(4)] public int    NotificationType {get;set;}
		[ProtoMember(5)] public Dictionary<string,string> UserInfo {get;set;}
	};

	#endregion LocalPush

    

    #region Collection

    /// <summary>
    /// Top of a collection hierarchy: PBMuseum.Collections maps a key to this record,
    /// CollectionData maps a key to a PBAnimalCollection, and that record's Slots map an int index
    /// to a PBCollectionSlot.
    /// </summary>
    [ProtoContract]
    public class PBCollection
    {
        [ProtoMember(1)]public Dictionary<string, PBAnimalCollection> CollectionData; 
        [ProtoMember(2)]public float TotalScore { get; set; } 
    }


    [ProtoContract]
    public class PBAnimalCollection
    {
        [ProtoMember(1)] public Dictionary<int, PBCollectionSlot> Slots;
        [ProtoMember(2)] public string AnimalUid;
        /// <summary>
        /// UsedSlots is stored, not derived from Slots, so nothing here makes it equal the number
        /// of filled slot entries.
        /// </summary>
        [ProtoMember(3)] public int UsedSlots;
        [ProtoMember(4)] public int State;
    }


    [ProtoContract]
    public class PBCollectionSlot
    {
        [ProtoMember(1)] public PBPicture Picture;
        [ProtoMember(2)] public int Mastery;
        /// <summary>
        /// Keeps a second full PBPicture next to the current one, so a slot can hold two pictures
        /// at once.
        /// </summary>
        [ProtoMember(3)] public PBPicture PreviousPicture;
        [ProtoMember(4)] public int State;
    }

    #endregion Collection

    #region World drops
    /// <summary>
    /// One drop placed in the world, tied to an island by IslandUId, with free-form string pairs in
    /// Data.
    /// </summary>
    [ProtoContract]
    public class PBWorldDrop
    {
        /// <summary>The kinds of drop that Type holds.</summary>
        public static class DropType
        {
            /// <summary>
            /// The only DropType constant declared; Type is a plain int, so other values can still
            /// be stored and read back.
            /// </summary>
            public const int GIFT = 2;
        }

        [ProtoMember(1)] public List<float> Position { get; set; }
        [ProtoMember(2)] public int Type { get; set; }
        [ProtoMember(3)] public string IslandUId { get; set; }
        [ProtoMember(4)] public Dictionary<string, string> Data { get; set; }

    }

    [ProtoContract]
    public class PBWorldDrops
    {
        [ProtoMember(1)] public List<PBWorldDrop> Drops { get; set; }
        /// <summary>
        /// LastDropTime is a list of double and is not tied to the length of Drops.
        /// </summary>
        [ProtoMember(2)] public List<double> LastDropTime { get; set; }
    }
    #endregion World drops
  
    #region Objectives
    /// <summary>
    /// Used both as dictionary values in PBPlayer.ObjectivesInProgress and as items of the orphan
    /// list; ParentUid links an objective to an owning record by Uid only, and nothing here checks
    /// that the owner exists.
    /// </summary>
    [ProtoContract]
    public class PBObjectiveProgress
    {
        [ProtoMember(1)] public string  Uid { get; set; }
        [ProtoMember(2)] public string ParentUid { get; set; }
        [ProtoMember(3)] public int Type { get; set; }
        [ProtoMember(4)] public int State { get; set; }
        [ProtoMember(5)] public float Accumulator { get; set; }
        /// <summary>
        /// CreatedAt is a double and Duration an int, and no method here combines them into an end
        /// time.
        /// </summary>
        [ProtoMember(6)] public double CreatedAt { get; set; }
        [ProtoMember(7)] public int Duration { get; set; }
    }
    #endregion Objectives

    #region IAP
    /// <summary>
    /// One purchase record in PBPlayer.IAPHistory; TotalIAPUSD and MaxIAPUSD on the player are
    /// stored separately and are not recalculated from these entries.
    /// </summary>
    [ProtoContract]
    public class PBIAPRecord
    {
        [ProtoMember(1)] public string Uid { get; set; }
        [ProtoMember(2)] public double PriceUSD { get; set; }
        [ProtoMember(3)] public double Timestamp { get; set; }

    }
    #endregion IAP

    #region World drops
    /// <summary>
    /// Wraps a single int list so that each value of PBMuseum.LevelTourShuffleBag is its own
    /// message instead of a bare list.
    /// </summary>
    [ProtoContract]
    public class PBLevelShuffleBag
    {
        [ProtoMember(1)] public IList<int> TourShuffleBag { get; set; }
    }
    #endregion World Drops

    #region Island
    /// <summary>
    /// Stored in PBMuseum.Islands by string key; Status is a plain int with no constants defined
    /// here.
    /// </summary>
    [ProtoContract]
    public class PBIsland
    {
        [ProtoMember(1)] public int Status { get; set; }
        [ProtoMember(2)] public double WorkStartTime { get; set; }
    }
    #endregion Island


    /// <summary>
    /// Value type of PBPlayer.GiftsPerUser, pairing an amount with a long Time for each user key.
    /// </summary>
    [ProtoContract]
    public class PBGiftInfo
    {
        [ProtoMember(1)]public int Amount { get; set; }
        [ProtoMember(2)]public long Time { get; set; }
    }

    #region Promotion

    /// <summary>
    /// Holds only a start value as a double; entries are kept in PBPlayer.Promotions by string key.
    /// </summary>
    [ProtoContract]
    public class PBPromotionInfo
    {
        [ProtoMember(1)] public double Start { get; set; }
    }

    #endregion Promotion

    #region DailySnap

    /// <summary>
    /// PBDailySnapSil points into the collections by ExhibitUid, AnimalUid and SlotIndex, and also
    /// embeds its own PBPicture.
    /// </summary>
    [ProtoContract]
    public class PBDailySnapSil
    {
        [ProtoMember(1)] public string ExhibitUid { get; set; }
        [ProtoMember(2)] public string AnimalUid { get; set; }
        [ProtoMember(3)] public int SlotIndex { get; set; }
        [ProtoMember(4)] public PBPicture Picture { get; set; }
        /// <summary>
        /// Stored as a char member; it pairs with PBDailySnap.Keyword, though nothing here checks
        /// that the letter occurs in it.
        /// </summary>
        [ProtoMember(5)] public char KeywordLetter { get; set; }
        [ProtoMember(6)] public bool Unveiled { get; set; }
    }

    [ProtoContract]
    public class PBDailySnapPrize
    {
        [ProtoMember(1)] public string Type { get; set; }
        [ProtoMember(2)] public int Amount { get; set; }
    }

    /// <summary>
    /// Keeps three separate lists of PBDailySnapSil; nothing in this type moves entries between
    /// them or stops one entry from appearing in more than one.
    /// </summary>
    [ProtoContract]
    public class PBDailySnap
    {
        [ProtoMember(1)] public int PlayerLevel { get; set; }

        [ProtoMember(2)] public List<PBDailySnapSil> SilsAvailable { get; set; }
        [ProtoMember(3)] public List<PBDailySnapSil> SilsUsed{ get; set; }
        [ProtoMember(4)] public List<PBDailySnapSil> CurrentSils { get; set; }

        [ProtoMember(5)] public double EndTime { get; set; }
        [ProtoMember(6)] public string Keyword { get; set; }
        [ProtoMember(7)] public PBDailySnapPrize Prize { get; set; }
        /// <summary>
        /// Ended is stored beside EndTime and is not derived from it, so both must be kept up to
        /// date by whatever writes this record.
        /// </summary>
        [ProtoMember(8)] public bool Ended { get; set; }
        [ProtoMember(9)] public string WeightsConfigUid { get; set; }
        [ProtoMember(10)] public int TimesCompleted { get; set; }
	}
	#endregion DailySnap
}
