using ProtoBuf;
using ProtoBuf.Meta;
using System;

public sealed partial class PBGameSerializer : TypeModel {

	/// <summary>
	/// Writes every non-default field of a PBPlayer in ascending field-number order; a field equal
	/// to its default (0, 0f, 0d, false or null) is never written, so a reader sees it as absent
	/// and keeps its own default.
	/// </summary>
	private static void Write(PBGame.PBPlayer source, ProtoWriter dest) {
		// Only the exact PBPlayer type is accepted; a derived instance would carry members this
		// writer does not know, so it is rejected rather than written partially.
		if (source.GetType() != typeof(PBGame.PBPlayer)) ThrowUnexpectedSubtype(typeof(PBGame.PBPlayer), source.GetType());
		{ // Museum
			// A null Museum writes nothing at all; a non-null but empty Museum still writes field
			// 1 with a zero-length body, which a reader will turn into an empty object rather than
			// null.
			if (source.Museum != null) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				// The token returned here must be passed to EndSubItem after the nested Write,
				// because the sub-item's length prefix is only known once its content has been
				// written.
				SubItemToken token = ProtoWriter.StartSubItem(source.Museum, dest);
				Write(source.Museum, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // Level
			// Level is a float stored as Fixed32, so it always takes four bytes when present; only
			// exactly 0f is skipped, and a NaN compares unequal to zero and is written.
			if (source.Level != 0f) {
				ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(source.Level, dest);
			}
		}
		{ // CompletedAchievements
			// Repeated strings are written unpacked, one header per element, in collection order;
			// an empty collection writes nothing, the same as null, so the two cannot be told
			// apart after a round trip.
			if (source.CompletedAchievements != null) foreach (string item in source.CompletedAchievements) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(item, dest);
			}
		}
		{ // Workers
			// Int32 values go out as varints; a negative value is sign-extended to 64 bits and so
			// takes ten bytes.
			if (source.Workers != 0) {
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				ProtoWriter.WriteInt32(source.Workers, dest);
			}
		}
		{ // ExtraXP
			// Int64 with a plain varint; negative values take ten bytes here too.
			if (source.ExtraXP != 0L) {
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
				ProtoWriter.WriteInt64(source.ExtraXP, dest);
			}
		}
		{ // FBFriends
			if (source.FBFriends != null) foreach (string item in source.FBFriends) {
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				ProtoWriter.WriteString(item, dest);
			}
		}
		{ // FBFriendsData
			// Entries are written with a null owner passed to StartSubItem, unlike Museum or
			// Album, which pass the object itself; each entry becomes its own length-delimited
			// record under field 7, so the element count is the number of field-7 records.
			if (source.FBFriendsData != null) foreach (var entry in source.FBFriendsData) {
				ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // Favorites
			if (source.Favorites != null) foreach (string item in source.Favorites) {
				ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
				ProtoWriter.WriteString(item, dest);
			}
		}
		{ // FacebookId
			// A null string is skipped but an empty string is still written as a header plus a
			// zero length, so the reader can tell "" from null here, unlike for repeated
			// collections.
			if (source.FacebookId != null) {
				ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
				ProtoWriter.WriteString(source.FacebookId, dest);
			}
		}
		{ // FBName
			if (source.FBName != null) {
				ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
				ProtoWriter.WriteString(source.FBName, dest);
			}
		}
		{ // FBThumbnail
			if (source.FBThumbnail != null) {
				ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
				ProtoWriter.WriteString(source.FBThumbnail, dest);
			}
		}
		{ // GameCenterId
			if (source.GameCenterId != null) {
				ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
				ProtoWriter.WriteString(source.GameCenterId, dest);
			}
		}
		{ // GCName
			if (source.GCName != null) {
				ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
				ProtoWriter.WriteString(source.GCName, dest);
			}
		}
		{ // Name
			if (source.Name != null) {
				ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
				ProtoWriter.WriteString(source.Name, dest);
			}
		}
		{ // DialogsShown
			if (source.DialogsShown != null) foreach (var entry in source.DialogsShown) {
				ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // DialogsShownToday
			if (source.DialogsShownToday != 0) {
				ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
				ProtoWriter.WriteInt32(source.DialogsShownToday, dest);
			}
		}
		{ // Cameras
			if (source.Cameras != null) foreach (var entry in source.Cameras) {
				ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // Vehicles
			if (source.Vehicles != null) foreach (var entry in source.Vehicles) {
				ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // Wallet
			if (source.Wallet != null) foreach (var entry in source.Wallet) {
				ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // InProgressAchievements
			if (source.InProgressAchievements != null) foreach (var entry in source.InProgressAchievements) {
				ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // NextTicketRemainingTime
			if (source.NextTicketRemainingTime != 0f) {
				ProtoWriter.WriteFieldHeader(21, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(source.NextTicketRemainingTime, dest);
			}
		}
		{ // Album
			// Each picture is written as a separate field-22 record in album order; reordering the
			// album changes the bytes but not the set of pictures.
			if (source.Album != null) foreach (PBGame.PBPicture picture in source.Album) {
				ProtoWriter.WriteFieldHeader(22, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(picture, dest);
				Write(picture, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // Inventory
			if (source.Inventory != null) foreach (var entry in source.Inventory) {
				ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // Resources
			if (source.Resources != null) foreach (var entry in source.Resources) {
				ProtoWriter.WriteFieldHeader(24, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // LocalNotifications
			if (source.LocalNotifications != null) foreach (var entry in source.LocalNotifications) {
				ProtoWriter.WriteFieldHeader(25, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // Settings
			if (source.Settings != null) foreach (var entry in source.Settings) {
				ProtoWriter.WriteFieldHeader(26, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // TutorialStep
			if (source.TutorialStep != 0) {
				ProtoWriter.WriteFieldHeader(27, WireType.Variant, dest);
				ProtoWriter.WriteInt32(source.TutorialStep, dest);
			}
		}
		{ // TutorialFlags
			if (source.TutorialFlags != 0) {
				ProtoWriter.WriteFieldHeader(28, WireType.Variant, dest);
				ProtoWriter.WriteInt32(source.TutorialFlags, dest);
			}
		}
		{ // NextTicketIndex
			if (source.NextTicketIndex != 0) {
				ProtoWriter.WriteFieldHeader(29, WireType.Variant, dest);
				ProtoWriter.WriteInt32(source.NextTicketIndex, dest);
			}
		}
		{ // ObjectivesInProgress
			if (source.ObjectivesInProgress != null) foreach (var entry in source.ObjectivesInProgress) {
				ProtoWriter.WriteFieldHeader(30, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // CompletedQuests
			if (source.CompletedQuests != null) foreach (string item in source.CompletedQuests) {
				ProtoWriter.WriteFieldHeader(31, WireType.String, dest);
				ProtoWriter.WriteString(item, dest);
			}
		}
		{ // IAPHistory
			// Purchase records keep their collection order, one field-32 record each.
			if (source.IAPHistory != null) foreach (PBGame.PBIAPRecord record in source.IAPHistory) {
				ProtoWriter.WriteFieldHeader(32, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(record, dest);
				Write(record, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // TotalIAPUSD
			// Doubles go out as Fixed64, eight bytes each; a value of 0d or -0d compares equal to
			// zero and is skipped.
			if (source.TotalIAPUSD != 0d) {
				ProtoWriter.WriteFieldHeader(33, WireType.Fixed64, dest);
				ProtoWriter.WriteDouble(source.TotalIAPUSD, dest);
			}
		}
		{ // PicturesShared
			if (source.PicturesShared != 0) {
				ProtoWriter.WriteFieldHeader(34, WireType.Variant, dest);
				ProtoWriter.WriteInt32(source.PicturesShared, dest);
			}
		}
		{ // ExpiredQuests
			if (source.ExpiredQuests != null) foreach (string item in source.ExpiredQuests) {
				ProtoWriter.WriteFieldHeader(35, WireType.String, dest);
				ProtoWriter.WriteString(item, dest);
			}
		}
		{ // ExpiredAchievements
			if (source.ExpiredAchievements != null) foreach (string item in source.ExpiredAchievements) {
				ProtoWriter.WriteFieldHeader(36, WireType.String, dest);
				ProtoWriter.WriteString(item, dest);
			}
		}
		{ // MaxIAPUSD
			if (source.MaxIAPUSD != 0d) {
				ProtoWriter.WriteFieldHeader(37, WireType.Fixed64, dest);
				ProtoWriter.WriteDouble(source.MaxIAPUSD, dest);
			}
		}
		{ // MaxIAPBought
			if (source.MaxIAPBought != null) {
				ProtoWriter.WriteFieldHeader(38, WireType.String, dest);
				ProtoWriter.WriteString(source.MaxIAPBought, dest);
			}
		}
		{ // SaveTime
			// SaveTime is only written when non-zero, so a zero timestamp cannot be told apart
			// from one that was never set.
			if (source.SaveTime != 0d) {
				ProtoWriter.WriteFieldHeader(39, WireType.Fixed64, dest);
				ProtoWriter.WriteDouble(source.SaveTime, dest);
			}
		}
		{ // SaveNumber
			// SaveNumber starts at field 40; fields that share a number with this writer must keep
			// their numbers and wire types, or older saves will be read into the wrong members.
			if (source.SaveNumber != 0) {
				ProtoWriter.WriteFieldHeader(40, WireType.Variant, dest);
				ProtoWriter.WriteInt32(source.SaveNumber, dest);
			}
		}
		{ // OrphanObjectivesInProgress
			if (source.OrphanObjectivesInProgress != null) foreach (PBGame.PBObjectiveProgress progress in source.OrphanObjectivesInProgress) {
				ProtoWriter.WriteFieldHeader(41, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(progress, dest);
				Write(progress, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // SocialRewardsDailyTrack
			if (source.SocialRewardsDailyTrack != null) foreach (var entry in source.SocialRewardsDailyTrack) {
				ProtoWriter.WriteFieldHeader(42, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // GiftsPerUser
			if (source.GiftsPerUser != null) foreach (var entry in source.GiftsPerUser) {
				ProtoWriter.WriteFieldHeader(43, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // NumGiftsAccepted
			if (source.NumGiftsAccepted != 0) {
				ProtoWriter.WriteFieldHeader(44, WireType.Variant, dest);
				ProtoWriter.WriteInt32(source.NumGiftsAccepted, dest);
			}
		}
		{ // NumGiftsSent
			if (source.NumGiftsSent != 0) {
				ProtoWriter.WriteFieldHeader(45, WireType.Variant, dest);
				ProtoWriter.WriteInt32(source.NumGiftsSent, dest);
			}
		}
		{ // NumGiftsThankyouSent
			if (source.NumGiftsThankyouSent != 0) {
				ProtoWriter.WriteFieldHeader(46, WireType.Variant, dest);
				ProtoWriter.WriteInt32(source.NumGiftsThankyouSent, dest);
			}
		}
		{ // TimeSinceLastGiftSent
			// TimeSinceLastGiftSent and the friend-request counters are longs as well, so they use
			// WriteInt64 to match the declared 64-bit width; writing them as Int32 would truncate
			// large values.
			if (source.TimeSinceLastGiftSent != 0L) {
				ProtoWriter.WriteFieldHeader(47, WireType.Variant, dest);
				ProtoWriter.WriteInt64(source.TimeSinceLastGiftSent, dest);
			}
		}
		{ // NumFriendRequestAccepted
			if (source.NumFriendRequestAccepted != 0L) {
				ProtoWriter.WriteFieldHeader(48, WireType.Variant, dest);
				ProtoWriter.WriteInt64(source.NumFriendRequestAccepted, dest);
			}
		}
		{ // NumFriendRequestRejected
			if (source.NumFriendRequestRejected != 0L) {
				ProtoWriter.WriteFieldHeader(49, WireType.Variant, dest);
				ProtoWriter.WriteInt64(source.NumFriendRequestRejected, dest);
			}
		}
		{ // NumFriends
			if (source.NumFriends != 0) {
				ProtoWriter.WriteFieldHeader(50, WireType.Variant, dest);
				ProtoWriter.WriteInt32(source.NumFriends, dest);
			}
		}
		{ // Flags
			if (source.Flags != null) foreach (var entry in source.Flags) {
				ProtoWriter.WriteFieldHeader(51, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // Promotions
			if (source.Promotions != null) foreach (var entry in source.Promotions) {
				ProtoWriter.WriteFieldHeader(52, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // DailySnap
			// DailySnap, FerrisWheel, Leaderboard and Popcorn are single nested messages: each
			// writes at most one record, and only when it is non-null.
			if (source.DailySnap != null) {
				ProtoWriter.WriteFieldHeader(53, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(source.DailySnap, dest);
				Write(source.DailySnap, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // FerrisWheel
			if (source.FerrisWheel != null) {
				ProtoWriter.WriteFieldHeader(54, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(source.FerrisWheel, dest);
				Write(source.FerrisWheel, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // Leaderboard
			if (source.Leaderboard != null) {
				ProtoWriter.WriteFieldHeader(55, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(source.Leaderboard, dest);
				Write(source.Leaderboard, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // Popcorn
			if (source.Popcorn != null) {
				ProtoWriter.WriteFieldHeader(56, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(source.Popcorn, dest);
				Write(source.Popcorn, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		{ // RequiredFilesCurrentPriority
			if (source.RequiredFilesCurrentPriority != 0) {
				ProtoWriter.WriteFieldHeader(57, WireType.Variant, dest);
				ProtoWriter.WriteInt32(source.RequiredFilesCurrentPriority, dest);
			}
		}
		{ // AdsEnabled
			// Only true is written, as a one-byte varint; false is the default and is left out, so
			// a reader that has no field 58 must treat ads as disabled.
			if (source.AdsEnabled) {
				ProtoWriter.WriteFieldHeader(58, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(source.AdsEnabled, dest);
			}
		}
	}
}
