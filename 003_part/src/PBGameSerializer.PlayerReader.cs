using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PBGame;

public sealed partial class PBGameSerializer : TypeModel {
	/// <summary>
	/// Merges one serialized PBPlayer message from r into instance and returns it. If instance is
	/// null, a new PBPlayer is created on the first field, or at the end for an empty message, so
	/// the result is never null. Fields that already hold values are overwritten only by fields
	/// present in the stream; absent fields keep whatever instance already had.
	/// </summary>
	private static PBPlayer Read(PBPlayer instance, global::ProtoBuf.ProtoReader r) {
		int num;
		// ReadFieldHeader returns the next field number, or zero at the end of the current message
		// or sub-item, which ends the loop. Each case must consume exactly its field's payload, or
		// every later header is read from the wrong position.
		while ((num = r.ReadFieldHeader()) > 0) {
			global::ProtoBuf.SubItemToken token_;
			switch (num) {
				case 1: {
					// The player is created lazily, just before its first field is stored.
					// NoteObject registers it with the reader, so any reference-tracked data later
					// in the stream can resolve back to this same object.
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					PBMuseum x;
					// StartSubItem and EndSubItem must stay paired around the nested read. The
					// token limits the nested Read to the length-prefixed sub-message, so its
					// field loop stops at that boundary rather than consuming the player's
					// remaining fields.
					token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
					// The existing Museum is passed in, so a second Museum field in the stream
					// merges into the first instead of replacing it.
					PBMuseum diskx = Read(instance.Museum, r);
					global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
					x = diskx;
					// A null result leaves the existing Museum in place. Every single-message
					// field below (53 to 56) follows this same merge-then-assign pattern.
					if (x != null) instance.Museum = x;
					continue;
				}
				case 2: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					float level = r.ReadSingle();
					instance.Level = level;
					continue;
				}
				case 3: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					// Repeated fields append to the existing list rather than clearing it. Reading
					// the same stream into an already filled player therefore duplicates entries:
					// two achievements become four.
					IList<string> orig_completedAchievements = instance.CompletedAchievements;
					IList<string> newList_completedAchievements = orig_completedAchievements;
					// The collection is created only when the property is null. The reference
					// comparison at the end then assigns the property only in that case, so an
					// existing list the caller holds is filled in place and never swapped out.
					if (orig_completedAchievements == null) {
						orig_completedAchievements = new List<string>();
					}
					// FieldNumber is the current field's number, not an element count.
					// TryReadFieldHeader(count) consumes the next header only if it carries this
					// same number, so consecutive entries of one repeated field are read in a
					// single pass. Entries split by other fields come back through this case again
					// and keep appending.
					int count = r.FieldNumber;
					// The do-while always reads at least one element, which is correct because
					// this case is entered only after a header for this field was already read.
					do { orig_completedAchievements.Add(r.ReadString()); }while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_completedAchievements, newList_completedAchievements)) instance.CompletedAchievements = orig_completedAchievements;
					continue;
				}
				case 4: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					int workers = r.ReadInt32();
					instance.Workers = workers;
					continue;
				}
				case 5: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					long extraXP = r.ReadInt64();
					instance.ExtraXP = extraXP;
					continue;
				}
				case 6: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IList<string> orig_fBFriends = instance.FBFriends;
					IList<string> newList_fBFriends = orig_fBFriends;
					if (orig_fBFriends == null) {
						orig_fBFriends = new List<string>();
					}
					int count = r.FieldNumber;
					do { orig_fBFriends.Add(r.ReadString()); }while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_fBFriends, newList_fBFriends)) instance.FBFriends = orig_fBFriends;
					continue;
				}
				case 7: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IDictionary<string, PBFBFriendsData> orig_fBFriendsData = instance.FBFriendsData;
					IDictionary<string, PBFBFriendsData> newList_fBFriendsData = orig_fBFriendsData;
					if (orig_fBFriendsData == null) {
						orig_fBFriendsData = new Dictionary<string, PBFBFriendsData>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						// Each map entry is its own length-prefixed sub-message holding a key and
						// a value, decoded by the KeyValuePair overload of Read. The default pair
						// is only a placeholder for that call.
						KeyValuePair<string, PBFBFriendsData> pair = Read(default(KeyValuePair<string, PBFBFriendsData>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						// IDictionary.Add, through the ICollection of pairs, throws on a duplicate
						// key. A stream that repeats a friend id, or a reload into a dictionary
						// that already holds the same keys, fails here instead of overwriting. The
						// same holds for every dictionary field in this method.
						orig_fBFriendsData.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_fBFriendsData, newList_fBFriendsData)) instance.FBFriendsData = orig_fBFriendsData;
					continue;
				}
				case 8: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IList<string> orig_favorites = instance.Favorites;
					IList<string> newList_favorites = orig_favorites;
					if (orig_favorites == null) {
						orig_favorites = new List<string>();
					}
					int count = r.FieldNumber;
					do { orig_favorites.Add(r.ReadString()); }while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_favorites, newList_favorites)) instance.Favorites = orig_favorites;
					continue;
				}
				case 9: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					string _facebookId = r.ReadString();
					// ReadString returns a string for a present field, so the null check only
					// keeps the previous value if null is ever returned. An empty string on the
					// wire is still stored. All string fields up to 38 follow this pattern.
					if (_facebookId != null) instance.FacebookId = _facebookId;
					continue;
				}
				case 10: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					string _fBName = r.ReadString();
					if (_fBName != null) instance.FBName = _fBName;
					continue;
				}
				case 11: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					string _fBThumbnail = r.ReadString();
					if (_fBThumbnail != null) instance.FBThumbnail = _fBThumbnail;
					continue;
				}
				case 12: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					string _gameCenterId = r.ReadString();
					if (_gameCenterId != null) instance.GameCenterId = _gameCenterId;
					continue;
				}
				case 13: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					string _gCName = r.ReadString();
					if (_gCName != null) instance.GCName = _gCName;
					continue;
				}
				case 14: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					string _name = r.ReadString();
					if (_name != null) instance.Name = _name;
					continue;
				}
				case 15: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IDictionary<string, int> orig_dialogsShown = instance.DialogsShown;
					IDictionary<string, int> newList_dialogsShown = orig_dialogsShown;
					if (orig_dialogsShown == null) {
						orig_dialogsShown = new Dictionary<string, int>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						KeyValuePair<string, int> pair = Read(default(KeyValuePair<string, int>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						// Counts per dialog key are added, not summed, so a repeated key throws
						// rather than adding to the earlier count.
						orig_dialogsShown.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_dialogsShown, newList_dialogsShown)) instance.DialogsShown = orig_dialogsShown;
					continue;
				}
				case 16: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					int dialogsShownToday = r.ReadInt32();
					instance.DialogsShownToday = dialogsShownToday;
					continue;
				}
				case 17: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IDictionary<string, PBCamera> orig_cameras = instance.Cameras;
					IDictionary<string, PBCamera> newList_cameras = orig_cameras;
					if (orig_cameras == null) {
						orig_cameras = new Dictionary<string, PBCamera>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						KeyValuePair<string, PBCamera> pair = Read(default(KeyValuePair<string, PBCamera>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_cameras.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_cameras, newList_cameras)) instance.Cameras = orig_cameras;
					continue;
				}
				case 18: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IDictionary<string, PBVehicle> orig_vehicles = instance.Vehicles;
					IDictionary<string, PBVehicle> newList_vehicles = orig_vehicles;
					if (orig_vehicles == null) {
						orig_vehicles = new Dictionary<string, PBVehicle>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						KeyValuePair<string, PBVehicle> pair = Read(default(KeyValuePair<string, PBVehicle>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_vehicles.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_vehicles, newList_vehicles)) instance.Vehicles = orig_vehicles;
					continue;
				}
				case 19: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IDictionary<string, PBWalletCurrency> orig_wallet = instance.Wallet;
					IDictionary<string, PBWalletCurrency> newList_wallet = orig_wallet;
					if (orig_wallet == null) {
						orig_wallet = new Dictionary<string, PBWalletCurrency>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						KeyValuePair<string, PBWalletCurrency> pair = Read(default(KeyValuePair<string, PBWalletCurrency>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_wallet.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_wallet, newList_wallet)) instance.Wallet = orig_wallet;
					continue;
				}
				case 20: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IDictionary<string, PBAchievementProgress> orig_inProgressAchievements = instance.InProgressAchievements;
					IDictionary<string, PBAchievementProgress> newList_inProgressAchievements = orig_inProgressAchievements;
					if (orig_inProgressAchievements == null) {
						orig_inProgressAchievements = new Dictionary<string, PBAchievementProgress>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						KeyValuePair<string, PBAchievementProgress> pair = Read(default(KeyValuePair<string, PBAchievementProgress>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_inProgressAchievements.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_inProgressAchievements, newList_inProgressAchievements)) instance.InProgressAchievements = orig_inProgressAchievements;
					continue;
				}
				case 21: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					float nextTicketRemainingTime = r.ReadSingle();
					instance.NextTicketRemainingTime = nextTicketRemainingTime;
					continue;
				}
				case 22: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IList<PBPicture> orig_album = instance.Album;
					IList<PBPicture> newList_album = orig_album;
					if (orig_album == null) {
						orig_album = new List<PBPicture>();
					}
					int count = r.FieldNumber;
					do { 
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						// List elements are read with a null seed, so each picture is a new object
						// even when Album already held pictures. Nothing is merged by position.
						PBPicture dualx = Read((PBPicture)null, r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						// The result of Read is added without a null check; the list may hold
						// whatever the nested Read returns for each entry.
						orig_album.Add(dualx);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_album, newList_album)) instance.Album = orig_album;
					continue;
				}
				case 23: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IDictionary<string, int> orig_inventory = instance.Inventory;
					IDictionary<string, int> newList_inventory = orig_inventory;
					if (orig_inventory == null) {
						orig_inventory = new Dictionary<string, int>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						KeyValuePair<string, int> pair = Read(default(KeyValuePair<string, int>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_inventory.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_inventory, newList_inventory)) instance.Inventory = orig_inventory;
					continue;
				}
				case 24: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IDictionary<string, PBResource> orig_resources = instance.Resources;
					IDictionary<string, PBResource> newList_resources = orig_resources;
					if (orig_resources == null) {
						orig_resources = new Dictionary<string, PBResource>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						KeyValuePair<string, PBResource> pair = Read(default(KeyValuePair<string, PBResource>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_resources.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_resources, newList_resources)) instance.Resources = orig_resources;
					continue;
				}
				case 25: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					// This map is keyed by int, so keys are decoded as integers by the matching
					// KeyValuePair overload. Duplicate keys still throw on Add.
					IDictionary<int, PBLocalNotification> orig_localNotifications = instance.LocalNotifications;
					IDictionary<int, PBLocalNotification> newList_localNotifications = orig_localNotifications;
					if (orig_localNotifications == null) {
						orig_localNotifications = new Dictionary<int, PBLocalNotification>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						KeyValuePair<int, PBLocalNotification> pair = Read(default(KeyValuePair<int, PBLocalNotification>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_localNotifications.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_localNotifications, newList_localNotifications)) instance.LocalNotifications = orig_localNotifications;
					continue;
				}
				case 26: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IDictionary<string, string> orig_settings = instance.Settings;
					IDictionary<string, string> newList_settings = orig_settings;
					if (orig_settings == null) {
						orig_settings = new Dictionary<string, string>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						KeyValuePair<string, string> pair = Read(default(KeyValuePair<string, string>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_settings.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_settings, newList_settings)) instance.Settings = orig_settings;
					continue;
				}
				case 27: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					int tutorialStep = r.ReadInt32();
					instance.TutorialStep = tutorialStep;
					continue;
				}
				case 28: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					int tutorialFlags = r.ReadInt32();
					instance.TutorialFlags = tutorialFlags;
					continue;
				}
				case 29: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					int nextTicketIndex = r.ReadInt32();
					instance.NextTicketIndex = nextTicketIndex;
					continue;
				}
				case 30: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IDictionary<string, PBObjectiveProgress> orig_objectivesInProgress = instance.ObjectivesInProgress;
					IDictionary<string, PBObjectiveProgress> newList_objectivesInProgress = orig_objectivesInProgress;
					if (orig_objectivesInProgress == null) {
						orig_objectivesInProgress = new Dictionary<string, PBObjectiveProgress>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						KeyValuePair<string, PBObjectiveProgress> pair = Read(default(KeyValuePair<string, PBObjectiveProgress>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_objectivesInProgress.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_objectivesInProgress, newList_objectivesInProgress)) instance.ObjectivesInProgress = orig_objectivesInProgress;
					continue;
				}
				case 31: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IList<string> orig_completedQuests = instance.CompletedQuests;
					IList<string> newList_completedQuests = orig_completedQuests;
					if (orig_completedQuests == null) {
						orig_completedQuests = new List<string>();
					}
					int count = r.FieldNumber;
					do { orig_completedQuests.Add(r.ReadString()); }while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_completedQuests, newList_completedQuests)) instance.CompletedQuests = orig_completedQuests;
					continue;
				}
				case 32: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IList<PBIAPRecord> orig_iAPHistory = instance.IAPHistory;
					IList<PBIAPRecord> newList_iAPHistory = orig_iAPHistory;
					if (orig_iAPHistory == null) {
						orig_iAPHistory = new List<PBIAPRecord>();
					}
					int count = r.FieldNumber;
					do { 
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						// Purchase records, like pictures, are always freshly built per entry and
						// appended in stream order, so the history order matches the order they
						// were written.
						PBIAPRecord dualx = Read((PBIAPRecord)null, r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_iAPHistory.Add(dualx);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_iAPHistory, newList_iAPHistory)) instance.IAPHistory = orig_iAPHistory;
					continue;
				}
				case 33: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					// The wire value for this field must be a fixed 64-bit double. A writer that
					// stores it as float or varint desynchronizes or fails the read, since each
					// case trusts the wire type expected by its reader call.
					double totalIAPUSD = r.ReadDouble();
					instance.TotalIAPUSD = totalIAPUSD;
					continue;
				}
				case 34: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					int picturesShared = r.ReadInt32();
					instance.PicturesShared = picturesShared;
					continue;
				}
				case 35: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IList<string> orig_expiredQuests = instance.ExpiredQuests;
					IList<string> newList_expiredQuests = orig_expiredQuests;
					if (orig_expiredQuests == null) {
						orig_expiredQuests = new List<string>();
					}
					int count = r.FieldNumber;
					do { orig_expiredQuests.Add(r.ReadString()); }while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_expiredQuests, newList_expiredQuests)) instance.ExpiredQuests = orig_expiredQuests;
					continue;
				}
				case 36: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IList<string> orig_expiredAchievements = instance.ExpiredAchievements;
					IList<string> newList_expiredAchievements = orig_expiredAchievements;
					if (orig_expiredAchievements == null) {
						orig_expiredAchievements = new List<string>();
					}
					int count = r.FieldNumber;
					do { orig_expiredAchievements.Add(r.ReadString()); }while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_expiredAchievements, newList_expiredAchievements)) instance.ExpiredAchievements = orig_expiredAchievements;
					continue;
				}
				case 37: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					double maxIAPUSD = r.ReadDouble();
					instance.MaxIAPUSD = maxIAPUSD;
					continue;
				}
				case 38: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					string _maxIAPBought = r.ReadString();
					if (_maxIAPBought != null) instance.MaxIAPBought = _maxIAPBought;
					continue;
				}
				case 39: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					// SaveTime is read as a double and SaveNumber as a 32-bit int; their meaning
					// is left to the caller, and this method applies no range or ordering check
					// between them.
					double saveTime = r.ReadDouble();
					instance.SaveTime = saveTime;
					continue;
				}
				case 40: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					int saveNumber = r.ReadInt32();
					instance.SaveNumber = saveNumber;
					continue;
				}
				case 41: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IList<PBObjectiveProgress> orig_orphanObjectivesInProgress = instance.OrphanObjectivesInProgress;
					IList<PBObjectiveProgress> newList_orphanObjectivesInProgress = orig_orphanObjectivesInProgress;
					if (orig_orphanObjectivesInProgress == null) {
						orig_orphanObjectivesInProgress = new List<PBObjectiveProgress>();
					}
					int count = r.FieldNumber;
					do { 
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						// Orphan objectives are a plain list, unlike the keyed
						// ObjectivesInProgress in field 30. The same PBObjectiveProgress reader
						// serves both, with a fresh object for each entry.
						PBObjectiveProgress dualx = Read((PBObjectiveProgress)null, r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_orphanObjectivesInProgress.Add(dualx);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_orphanObjectivesInProgress, newList_orphanObjectivesInProgress)) instance.OrphanObjectivesInProgress = orig_orphanObjectivesInProgress;
					continue;
				}
				case 42: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IDictionary<string, int> orig_socialRewardsDailyTrack = instance.SocialRewardsDailyTrack;
					IDictionary<string, int> newList_socialRewardsDailyTrack = orig_socialRewardsDailyTrack;
					if (orig_socialRewardsDailyTrack == null) {
						orig_socialRewardsDailyTrack = new Dictionary<string, int>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						KeyValuePair<string, int> pair = Read(default(KeyValuePair<string, int>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_socialRewardsDailyTrack.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_socialRewardsDailyTrack, newList_socialRewardsDailyTrack)) instance.SocialRewardsDailyTrack = orig_socialRewardsDailyTrack;
					continue;
				}
				case 43: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IDictionary<string, PBGiftInfo> orig_giftsPerUser = instance.GiftsPerUser;
					IDictionary<string, PBGiftInfo> newList_giftsPerUser = orig_giftsPerUser;
					if (orig_giftsPerUser == null) {
						orig_giftsPerUser = new Dictionary<string, PBGiftInfo>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						KeyValuePair<string, PBGiftInfo> pair = Read(default(KeyValuePair<string, PBGiftInfo>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_giftsPerUser.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_giftsPerUser, newList_giftsPerUser)) instance.GiftsPerUser = orig_giftsPerUser;
					continue;
				}
				case 44: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					int numGiftsAccepted = r.ReadInt32();
					instance.NumGiftsAccepted = numGiftsAccepted;
					continue;
				}
				case 45: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					int numGiftsSent = r.ReadInt32();
					instance.NumGiftsSent = numGiftsSent;
					continue;
				}
				case 46: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					int numGiftsThankyouSent = r.ReadInt32();
					instance.NumGiftsThankyouSent = numGiftsThankyouSent;
					continue;
				}
				case 47: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					long timeSinceLastGiftSent = r.ReadInt64();
					instance.TimeSinceLastGiftSent = timeSinceLastGiftSent;
					continue;
				}
				case 48: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					long numFriendRequestAccepted = r.ReadInt64();
					instance.NumFriendRequestAccepted = numFriendRequestAccepted;
					continue;
				}
				case 49: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					long numFriendRequestRejected = r.ReadInt64();
					instance.NumFriendRequestRejected = numFriendRequestRejected;
					continue;
				}
				case 50: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					int numFriends = r.ReadInt32();
					instance.NumFriends = numFriends;
					continue;
				}
				case 51: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IDictionary<string, string> orig_flags = instance.Flags;
					IDictionary<string, string> newList_flags = orig_flags;
					if (orig_flags == null) {
						orig_flags = new Dictionary<string, string>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						KeyValuePair<string, string> pair = Read(default(KeyValuePair<string, string>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_flags.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_flags, newList_flags)) instance.Flags = orig_flags;
					continue;
				}
				case 52: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					IDictionary<string, PBPromotionInfo> orig_promotions = instance.Promotions;
					IDictionary<string, PBPromotionInfo> newList_promotions = orig_promotions;
					if (orig_promotions == null) {
						orig_promotions = new Dictionary<string, PBPromotionInfo>();
					}
					int count = r.FieldNumber;
					do {
						token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
						KeyValuePair<string, PBPromotionInfo> pair = Read(default(KeyValuePair<string, PBPromotionInfo>), r);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
						orig_promotions.Add(pair);
					}while(r.TryReadFieldHeader(count));
					if(!object.ReferenceEquals(orig_promotions, newList_promotions)) instance.Promotions = orig_promotions;
					continue;
				}
				case 53: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					PBDailySnap dailySnap;
					token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
					// The existing DailySnap is passed in as the merge target. This keeps nested
					// state that the stream omits, such as fields set before loading.
					PBDailySnap worklistx = Read(instance.DailySnap, r);
					global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
					dailySnap = worklistx;
					if (dailySnap != null) instance.DailySnap = dailySnap;
					continue;
				}
				case 54: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					PBFerrisWheel ferrisWheel;
					token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
					PBFerrisWheel localx = Read(instance.FerrisWheel, r);
					global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
					ferrisWheel = localx;
					if (ferrisWheel != null) instance.FerrisWheel = ferrisWheel;
					continue;
				}
				case 55: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					PBLeaderboard spellcheckLeaderboard;
					token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
					// Field 55 fills the Leaderboard property; the local names here do not match
					// the property but refer to the same value.
					PBLeaderboard spellcheckLeaderboardx = Read(instance.Leaderboard, r);
					global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
					spellcheckLeaderboard = spellcheckLeaderboardx;
					if (spellcheckLeaderboard != null) instance.Leaderboard = spellcheckLeaderboard;
					continue;
				}
				case 56: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					PBPopcorn popcorn;
					token_ = global::ProtoBuf.ProtoReader.StartSubItem(r);
					PBPopcorn popcornx = Read(instance.Popcorn, r);
					global::ProtoBuf.ProtoReader.EndSubItem(token_, r);
					popcorn = popcornx;
					if (popcorn != null) instance.Popcorn = popcorn;
					continue;
				}
				case 57: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					int requiredFilesCurrentPriority = r.ReadInt32();
					instance.RequiredFilesCurrentPriority = requiredFilesCurrentPriority;
					continue;
				}
				case 58: {
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					// ReadBoolean treats any nonzero varint as true.
					bool adsEnabled = r.ReadBoolean();
					instance.AdsEnabled = adsEnabled;
					continue;
				}
				// Unrecognised field numbers are skipped, so data written by a newer schema still
				// loads. The player is still created, so even a message made only of unknown
				// fields yields a non-null result.
				default:
					if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
					// SkipField uses the header's wire type to step over the payload. This is the
					// only place unread data is discarded instead of stored.
					r.SkipField();
					// Here break leaves the switch, not the loop, so reading resumes with the next
					// header just like continue in the other cases.
					break;
			}
		}
		// This covers an empty message, where no header ran and instance is still null. The caller
		// always gets a registered PBPlayer back, never null.
		if (instance == null) { instance = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, r); }
		return instance;
	}
}
