/*
 * Decodes one protobuf-net PBPlayer message from a ProtoReader into a PBPlayer object by reading
 * field headers in a loop and switching on each field number. Scalar fields overwrite the current
 * value. String fields and nested single messages are assigned only when the read gives a non-null
 * result. Repeated and map fields append to whatever collection the player already holds, and
 * nested entries are decoded by other Read overloads between paired StartSubItem and EndSubItem
 * calls. The player is created lazily on the first field and registered with the reader through
 * NoteObject, and field numbers with no case are skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PBGame;

public sealed partial class PBGameSerializer : TypeModel {
	/// <summary>
	/// Merges one serialized PBPlayer message from reader into player and returns it. If player is
	/// null, a new PBPlayer is created on the first field, or at the end for an empty message, so
	/// the result is never null. Fields that already hold values are overwritten only by fields
	/// present in the stream; absent fields keep whatever player already had.
	/// </summary>
	private static PBPlayer Read(PBPlayer player, global::ProtoBuf.ProtoReader reader) {
		// ReadFieldHeader returns the next field number, or zero once the current message (or the
		// enclosing sub-item's length) is exhausted, so the loop ends exactly at the message
		// boundary without a separate length check.
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			// Shared by every nested-message case; each StartSubItem result is stored here and
			// handed straight back to its matching EndSubItem before the case ends.
			global::ProtoBuf.SubItemToken token;
			switch (field) {
				case 1: {
					// Every case opens with this same guard because any field may arrive first.
					// Whichever field is read first creates the instance and registers it with the
					// reader via NoteObject, and later fields find it non-null. Without the guard
					// the property assignments below would throw NullReferenceException when the
					// caller passed null.
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					PBMuseum museum;
					token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Passing the existing Museum (possibly null) makes the nested read merge into
					// it, so a museum already on the player keeps members the stream does not
					// mention.
					PBMuseum merged = Read(player.Museum, reader);
					// Must follow the nested Read before any further header is read: StartSubItem
					// bounds the reader to the nested message's length, and only EndSubItem
					// restores the outer message's bounds so the loop resumes with the next
					// PBPlayer field.
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					museum = merged;
					// Assignment happens only for a non-null result, so a null from the nested
					// read never clears a Museum the player already had.
					if (museum != null) player.Museum = museum;
					continue;
				}
				case 2: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// A plain overwrite, so if field 2 appears more than once the last value in
					// the stream is the one kept.
					float level = reader.ReadSingle();
					player.Level = level;
					continue;
				}
				case 3: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// Reads the player's current list so incoming entries are appended to it; a
					// merge never clears existing entries.
					IList<string> completedAchievements = player.CompletedAchievements;
					IList<string> original = completedAchievements;
					// Only when the player has no list yet is a fresh List<string> used; it is
					// attached after reading by the reference check below.
					if (completedAchievements == null) {
						completedAchievements = new List<string>();
					}
					// FieldNumber is the current field's number, not an element count.
					// TryReadFieldHeader(fieldNumber) consumes the next header only if it carries this
					// same number, so consecutive entries of one repeated field are read in a
					// single pass. Entries split by other fields come back through this case again
					// and keep appending.
					int fieldNumber = reader.FieldNumber;
					// Example: Favorites-style merge with an existing list of two strings and
					// three consecutive field-3 entries in the stream gives one pass of the loop
					// reading all three, leaving five entries in the original list object.
					do { completedAchievements.Add(reader.ReadString()); }while(reader.TryReadFieldHeader(fieldNumber));
					// If the player's own list was filled in place, the setter is not called
					// again; only a list created here has to be attached, which keeps setter side
					// effects to the case where the collection is new.
					if(!object.ReferenceEquals(completedAchievements, original)) player.CompletedAchievements = completedAchievements;
					continue;
				}
				case 4: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// ReadInt32 overwrites Workers unconditionally; an absent field 4 leaves
					// whatever value the player already had.
					int workers = reader.ReadInt32();
					player.Workers = workers;
					continue;
				}
				case 5: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					long extraXP = reader.ReadInt64();
					player.ExtraXP = extraXP;
					continue;
				}
				case 6: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// Same append-or-create pattern as field 3: entries go into the existing
					// FBFriends list, or into a new list that is assigned afterwards.
					IList<string> fbFriends = player.FBFriends;
					IList<string> original = fbFriends;
					if (fbFriends == null) {
						fbFriends = new List<string>();
					}
					int fieldNumber = reader.FieldNumber;
					do { fbFriends.Add(reader.ReadString()); }while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(fbFriends, original)) player.FBFriends = fbFriends;
					continue;
				}
				case 7: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// Map fields are stored as repeated key/value entry messages; each entry is
					// added to the existing dictionary or to a new one attached after the loop.
					IDictionary<string, PBFBFriendsData> fbFriendsData = player.FBFriendsData;
					IDictionary<string, PBFBFriendsData> original = fbFriendsData;
					if (fbFriendsData == null) {
						fbFriendsData = new Dictionary<string, PBFBFriendsData>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// The pair overload of Read decodes one entry message; starting from
						// default means the key and value come only from the entry itself, not
						// from any earlier entry.
						KeyValuePair<string, PBFBFriendsData> pair = Read(default(KeyValuePair<string, PBFBFriendsData>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						// When the dictionary was created here it is a Dictionary, whose Add
						// throws ArgumentException if the key is already present, so a stream
						// repeating a key (or repeating one that was added earlier in this same
						// read) fails rather than replacing the value.
						fbFriendsData.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					// The setter runs only for a dictionary created in this case; an existing one
					// has already been mutated in place.
					if(!object.ReferenceEquals(fbFriendsData, original)) player.FBFriendsData = fbFriendsData;
					continue;
				}
				case 8: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IList<string> favorites = player.Favorites;
					IList<string> original = favorites;
					if (favorites == null) {
						favorites = new List<string>();
					}
					int fieldNumber = reader.FieldNumber;
					do { favorites.Add(reader.ReadString()); }while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(favorites, original)) player.Favorites = favorites;
					continue;
				}
				case 9: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// A non-null string replaces FacebookId; a null result leaves the previous
					// value untouched.
					string facebookId = reader.ReadString();
					if (facebookId != null) player.FacebookId = facebookId;
					continue;
				}
				case 10: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					string fbName = reader.ReadString();
					if (fbName != null) player.FBName = fbName;
					continue;
				}
				case 11: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					string fbThumbnail = reader.ReadString();
					if (fbThumbnail != null) player.FBThumbnail = fbThumbnail;
					continue;
				}
				case 12: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					string gameCenterId = reader.ReadString();
					if (gameCenterId != null) player.GameCenterId = gameCenterId;
					continue;
				}
				case 13: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					string gcName = reader.ReadString();
					if (gcName != null) player.GCName = gcName;
					continue;
				}
				case 14: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					string name = reader.ReadString();
					if (name != null) player.Name = name;
					continue;
				}
				case 15: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// Same entry-by-entry map merge as field 7, with int values; entries already
					// in DialogsShown stay and new keys are added.
					IDictionary<string, int> dialogsShown = player.DialogsShown;
					IDictionary<string, int> original = dialogsShown;
					if (dialogsShown == null) {
						dialogsShown = new Dictionary<string, int>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						KeyValuePair<string, int> pair = Read(default(KeyValuePair<string, int>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						dialogsShown.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(dialogsShown, original)) player.DialogsShown = dialogsShown;
					continue;
				}
				case 16: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// Overwritten on each occurrence; the last field-16 value in the stream wins.
					int dialogsShownToday = reader.ReadInt32();
					player.DialogsShownToday = dialogsShownToday;
					continue;
				}
				case 17: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IDictionary<string, PBCamera> cameras = player.Cameras;
					IDictionary<string, PBCamera> original = cameras;
					if (cameras == null) {
						cameras = new Dictionary<string, PBCamera>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each camera entry is decoded as a whole new pair and then added; an
						// existing camera under the same key is not merged with the incoming one.
						KeyValuePair<string, PBCamera> pair = Read(default(KeyValuePair<string, PBCamera>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						cameras.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(cameras, original)) player.Cameras = cameras;
					continue;
				}
				case 18: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IDictionary<string, PBVehicle> vehicles = player.Vehicles;
					IDictionary<string, PBVehicle> original = vehicles;
					if (vehicles == null) {
						vehicles = new Dictionary<string, PBVehicle>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						KeyValuePair<string, PBVehicle> pair = Read(default(KeyValuePair<string, PBVehicle>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						vehicles.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(vehicles, original)) player.Vehicles = vehicles;
					continue;
				}
				case 19: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IDictionary<string, PBWalletCurrency> wallet = player.Wallet;
					IDictionary<string, PBWalletCurrency> original = wallet;
					if (wallet == null) {
						wallet = new Dictionary<string, PBWalletCurrency>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Wallet entries follow the same rule: decoded into a fresh pair, then
						// added to the existing or newly created dictionary.
						KeyValuePair<string, PBWalletCurrency> pair = Read(default(KeyValuePair<string, PBWalletCurrency>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						wallet.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(wallet, original)) player.Wallet = wallet;
					continue;
				}
				case 20: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IDictionary<string, PBAchievementProgress> inProgressAchievements = player.InProgressAchievements;
					IDictionary<string, PBAchievementProgress> original = inProgressAchievements;
					if (inProgressAchievements == null) {
						inProgressAchievements = new Dictionary<string, PBAchievementProgress>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						KeyValuePair<string, PBAchievementProgress> pair = Read(default(KeyValuePair<string, PBAchievementProgress>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						inProgressAchievements.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(inProgressAchievements, original)) player.InProgressAchievements = inProgressAchievements;
					continue;
				}
				case 21: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// A float read like field 2; the value replaces NextTicketRemainingTime
					// without any range check.
					float nextTicketRemainingTime = reader.ReadSingle();
					player.NextTicketRemainingTime = nextTicketRemainingTime;
					continue;
				}
				case 22: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// Repeated nested messages append to the player's existing Album, so merging a
					// stream with two pictures into a player that already has three yields five.
					IList<PBPicture> album = player.Album;
					IList<PBPicture> original = album;
					if (album == null) {
						album = new List<PBPicture>();
					}
					int fieldNumber = reader.FieldNumber;
					do { 
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Passing null makes every picture a brand-new PBPicture; incoming
						// pictures are never merged into pictures already in the album.
						PBPicture picture = Read((PBPicture)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						album.Add(picture);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(album, original)) player.Album = album;
					continue;
				}
				case 23: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IDictionary<string, int> inventory = player.Inventory;
					IDictionary<string, int> original = inventory;
					if (inventory == null) {
						inventory = new Dictionary<string, int>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						KeyValuePair<string, int> pair = Read(default(KeyValuePair<string, int>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						inventory.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(inventory, original)) player.Inventory = inventory;
					continue;
				}
				case 24: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IDictionary<string, PBResource> resources = player.Resources;
					IDictionary<string, PBResource> original = resources;
					if (resources == null) {
						resources = new Dictionary<string, PBResource>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						KeyValuePair<string, PBResource> pair = Read(default(KeyValuePair<string, PBResource>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						resources.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(resources, original)) player.Resources = resources;
					continue;
				}
				case 25: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// The only map here with int keys; its entries are decoded by the
					// KeyValuePair<int, PBLocalNotification> overload and added one by one.
					IDictionary<int, PBLocalNotification> localNotifications = player.LocalNotifications;
					IDictionary<int, PBLocalNotification> original = localNotifications;
					if (localNotifications == null) {
						localNotifications = new Dictionary<int, PBLocalNotification>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						KeyValuePair<int, PBLocalNotification> pair = Read(default(KeyValuePair<int, PBLocalNotification>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						localNotifications.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(localNotifications, original)) player.LocalNotifications = localNotifications;
					continue;
				}
				case 26: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IDictionary<string, string> settings = player.Settings;
					IDictionary<string, string> original = settings;
					if (settings == null) {
						settings = new Dictionary<string, string>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Settings are string-to-string entries; the same Add rule applies, so a
						// key seen twice in a new dictionary throws.
						KeyValuePair<string, string> pair = Read(default(KeyValuePair<string, string>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						settings.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(settings, original)) player.Settings = settings;
					continue;
				}
				case 27: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// TutorialStep and the neighbouring int fields (28, 29) are plain overwrites
					// with no validation of the value read.
					int tutorialStep = reader.ReadInt32();
					player.TutorialStep = tutorialStep;
					continue;
				}
				case 28: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					int tutorialFlags = reader.ReadInt32();
					player.TutorialFlags = tutorialFlags;
					continue;
				}
				case 29: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					int nextTicketIndex = reader.ReadInt32();
					player.NextTicketIndex = nextTicketIndex;
					continue;
				}
				case 30: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IDictionary<string, PBObjectiveProgress> objectivesInProgress = player.ObjectivesInProgress;
					IDictionary<string, PBObjectiveProgress> original = objectivesInProgress;
					if (objectivesInProgress == null) {
						objectivesInProgress = new Dictionary<string, PBObjectiveProgress>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// ObjectivesInProgress is keyed; field 41 holds a separate unkeyed list of
						// the same element type.
						KeyValuePair<string, PBObjectiveProgress> pair = Read(default(KeyValuePair<string, PBObjectiveProgress>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						objectivesInProgress.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(objectivesInProgress, original)) player.ObjectivesInProgress = objectivesInProgress;
					continue;
				}
				case 31: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IList<string> completedQuests = player.CompletedQuests;
					IList<string> original = completedQuests;
					if (completedQuests == null) {
						completedQuests = new List<string>();
					}
					int fieldNumber = reader.FieldNumber;
					// Consecutive field-31 strings are read in one pass; entries separated by
					// other fields are appended on a later visit to this case, keeping stream
					// order.
					do { completedQuests.Add(reader.ReadString()); }while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(completedQuests, original)) player.CompletedQuests = completedQuests;
					continue;
				}
				case 32: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IList<PBIAPRecord> iapHistory = player.IAPHistory;
					IList<PBIAPRecord> original = iapHistory;
					if (iapHistory == null) {
						iapHistory = new List<PBIAPRecord>();
					}
					int fieldNumber = reader.FieldNumber;
					do { 
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each purchase record is read fresh from null and appended, so the
						// history grows by exactly the number of field-32 entries in the stream.
						PBIAPRecord record = Read((PBIAPRecord)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						iapHistory.Add(record);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(iapHistory, original)) player.IAPHistory = iapHistory;
					continue;
				}
				case 33: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// ReadDouble overwrites the value; fields 37 and 39 follow the same rule for
					// their own doubles.
					double totalIAPUSD = reader.ReadDouble();
					player.TotalIAPUSD = totalIAPUSD;
					continue;
				}
				case 34: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					int picturesShared = reader.ReadInt32();
					player.PicturesShared = picturesShared;
					continue;
				}
				case 35: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IList<string> expiredQuests = player.ExpiredQuests;
					IList<string> original = expiredQuests;
					if (expiredQuests == null) {
						expiredQuests = new List<string>();
					}
					int fieldNumber = reader.FieldNumber;
					do { expiredQuests.Add(reader.ReadString()); }while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(expiredQuests, original)) player.ExpiredQuests = expiredQuests;
					continue;
				}
				case 36: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IList<string> expiredAchievements = player.ExpiredAchievements;
					IList<string> original = expiredAchievements;
					if (expiredAchievements == null) {
						expiredAchievements = new List<string>();
					}
					int fieldNumber = reader.FieldNumber;
					do { expiredAchievements.Add(reader.ReadString()); }while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(expiredAchievements, original)) player.ExpiredAchievements = expiredAchievements;
					continue;
				}
				case 37: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					double maxIAPUSD = reader.ReadDouble();
					player.MaxIAPUSD = maxIAPUSD;
					continue;
				}
				case 38: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					string maxIAPBought = reader.ReadString();
					// As with the other string fields, a non-null read replaces MaxIAPBought and a
					// null read keeps the old value.
					if (maxIAPBought != null) player.MaxIAPBought = maxIAPBought;
					continue;
				}
				case 39: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					double saveTime = reader.ReadDouble();
					player.SaveTime = saveTime;
					continue;
				}
				case 40: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					int saveNumber = reader.ReadInt32();
					player.SaveNumber = saveNumber;
					continue;
				}
				case 41: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IList<PBObjectiveProgress> orphanObjectivesInProgress = player.OrphanObjectivesInProgress;
					IList<PBObjectiveProgress> original = orphanObjectivesInProgress;
					if (orphanObjectivesInProgress == null) {
						orphanObjectivesInProgress = new List<PBObjectiveProgress>();
					}
					int fieldNumber = reader.FieldNumber;
					do { 
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each orphan entry is a new PBObjectiveProgress appended to the list;
						// none is looked up or merged by key.
						PBObjectiveProgress progress = Read((PBObjectiveProgress)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						orphanObjectivesInProgress.Add(progress);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(orphanObjectivesInProgress, original)) player.OrphanObjectivesInProgress = orphanObjectivesInProgress;
					continue;
				}
				case 42: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IDictionary<string, int> socialRewardsDailyTrack = player.SocialRewardsDailyTrack;
					IDictionary<string, int> original = socialRewardsDailyTrack;
					if (socialRewardsDailyTrack == null) {
						socialRewardsDailyTrack = new Dictionary<string, int>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Same Dictionary<string, int> entry decoding as fields 15 and 23, applied
						// to SocialRewardsDailyTrack.
						KeyValuePair<string, int> pair = Read(default(KeyValuePair<string, int>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						socialRewardsDailyTrack.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(socialRewardsDailyTrack, original)) player.SocialRewardsDailyTrack = socialRewardsDailyTrack;
					continue;
				}
				case 43: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IDictionary<string, PBGiftInfo> giftsPerUser = player.GiftsPerUser;
					IDictionary<string, PBGiftInfo> original = giftsPerUser;
					if (giftsPerUser == null) {
						giftsPerUser = new Dictionary<string, PBGiftInfo>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Gift entries are decoded whole and added; a key already present in a
						// dictionary created here makes Add throw.
						KeyValuePair<string, PBGiftInfo> pair = Read(default(KeyValuePair<string, PBGiftInfo>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						giftsPerUser.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(giftsPerUser, original)) player.GiftsPerUser = giftsPerUser;
					continue;
				}
				case 44: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					int numGiftsAccepted = reader.ReadInt32();
					player.NumGiftsAccepted = numGiftsAccepted;
					continue;
				}
				case 45: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					int numGiftsSent = reader.ReadInt32();
					player.NumGiftsSent = numGiftsSent;
					continue;
				}
				case 46: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					int numGiftsThankyouSent = reader.ReadInt32();
					player.NumGiftsThankyouSent = numGiftsThankyouSent;
					continue;
				}
				case 47: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// Fields 47 to 49 are read as 64-bit integers and overwrite the stored value.
					long timeSinceLastGiftSent = reader.ReadInt64();
					player.TimeSinceLastGiftSent = timeSinceLastGiftSent;
					continue;
				}
				case 48: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					long numFriendRequestAccepted = reader.ReadInt64();
					player.NumFriendRequestAccepted = numFriendRequestAccepted;
					continue;
				}
				case 49: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					long numFriendRequestRejected = reader.ReadInt64();
					player.NumFriendRequestRejected = numFriendRequestRejected;
					continue;
				}
				case 50: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					int numFriends = reader.ReadInt32();
					player.NumFriends = numFriends;
					continue;
				}
				case 51: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IDictionary<string, string> flags = player.Flags;
					IDictionary<string, string> original = flags;
					if (flags == null) {
						flags = new Dictionary<string, string>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Flags uses the same string-to-string entry decoding as Settings at field
						// 26.
						KeyValuePair<string, string> pair = Read(default(KeyValuePair<string, string>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						flags.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(flags, original)) player.Flags = flags;
					continue;
				}
				case 52: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					IDictionary<string, PBPromotionInfo> promotions = player.Promotions;
					IDictionary<string, PBPromotionInfo> original = promotions;
					if (promotions == null) {
						promotions = new Dictionary<string, PBPromotionInfo>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						KeyValuePair<string, PBPromotionInfo> pair = Read(default(KeyValuePair<string, PBPromotionInfo>), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						promotions.Add(pair);
					}while(reader.TryReadFieldHeader(fieldNumber));
					if(!object.ReferenceEquals(promotions, original)) player.Promotions = promotions;
					continue;
				}
				case 53: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					PBDailySnap dailySnap;
					token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Like field 1, the existing DailySnap is passed in so the nested read merges
					// into it rather than replacing it.
					PBDailySnap merged = Read(player.DailySnap, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					dailySnap = merged;
					// A null merge result leaves the player's DailySnap as it was; fields 54 to 56
					// use the same guard.
					if (dailySnap != null) player.DailySnap = dailySnap;
					continue;
				}
				case 54: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					PBFerrisWheel ferrisWheel;
					token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// The nested read works on the player's current FerrisWheel, so members absent
					// from this sub-message keep their values.
					PBFerrisWheel merged = Read(player.FerrisWheel, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					ferrisWheel = merged;
					if (ferrisWheel != null) player.FerrisWheel = ferrisWheel;
					continue;
				}
				case 55: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					PBLeaderboard leaderboard;
					token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					PBLeaderboard merged = Read(player.Leaderboard, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					leaderboard = merged;
					if (leaderboard != null) player.Leaderboard = leaderboard;
					continue;
				}
				case 56: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					PBPopcorn popcorn;
					token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					PBPopcorn merged = Read(player.Popcorn, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					popcorn = merged;
					if (popcorn != null) player.Popcorn = popcorn;
					continue;
				}
				case 57: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					int requiredFilesCurrentPriority = reader.ReadInt32();
					player.RequiredFilesCurrentPriority = requiredFilesCurrentPriority;
					continue;
				}
				case 58: {
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// ReadBoolean overwrites AdsEnabled; if field 58 is absent the player's
					// current setting is unchanged.
					bool adsEnabled = reader.ReadBoolean();
					player.AdsEnabled = adsEnabled;
					continue;
				}
				// Field numbers with no case still create the player, so a message made only of
				// such fields yields an empty PBPlayer instead of null.
				default:
					if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
					// SkipField consumes the payload according to its wire type, so the next
					// ReadFieldHeader starts on a real header; without it the payload bytes would
					// be misread as headers. The skipped data is discarded and not kept on the
					// player.
					reader.SkipField();
					break;
			}
		}
		// This covers an empty message, where no header ran and player is still null. The caller
		// always gets a registered PBPlayer back, never null.
		if (player == null) { player = new PBPlayer(); global::ProtoBuf.ProtoReader.NoteObject(player, reader); }
		// Returns the instance that was passed in (mutated in place) or the one created in this
		// call, in both cases the same object the caller should keep using.
		return player;
	}
}
