/*
 * Encodes a PBGame.PBPlayer into the protobuf wire format through ProtoWriter, emitting fields 1
 * to 58 in ascending order. Each scalar is written only when it differs from its default (null,
 * zero or false), so default values take no bytes at all. Every collection is written unpacked,
 * with a separate field header before each element, and an empty collection writes nothing, the
 * same as null. Nested messages are written as length-delimited sub-items: a header with
 * WireType.String, then StartSubItem, a recursive call to the matching Write overload, and
 * EndSubItem with the token that StartSubItem returned.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;

public sealed partial class PBGameSerializer : TypeModel {

	/// <summary>
	/// The per-field blocks share one rule: WriteFieldHeader must come right before the value it
	/// describes, and each StartSubItem must be closed by its own EndSubItem before the next
	/// header. If a header is written without a value, or a token is left unclosed, the rest of the
	/// stream is misaligned.
	/// </summary>
	private static void Write(PBGame.PBPlayer player, ProtoWriter writer) {
		// Accepts only an instance whose runtime type is exactly PBPlayer; for a derived type it
		// calls ThrowUnexpectedSubtype with the expected and actual types, because the blocks
		// below write only PBPlayer's own members. A null player fails here already, at
		// player.GetType().
		if (player.GetType() != typeof(PBGame.PBPlayer)) ThrowUnexpectedSubtype(typeof(PBGame.PBPlayer), player.GetType());
		{ // Museum
			if (player.Museum != null) {
				// WireType.String marks the field as length-delimited, which is the wire type
				// protobuf uses for nested messages as well as for text.
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// StartSubItem reserves room for the length prefix, and EndSubItem fills it in
				// once the nested bytes are known. The pattern stays the same even when Museum
				// writes no fields, which yields a zero-length sub-item rather than an absent one.
				SubItemToken token = ProtoWriter.StartSubItem(player.Museum, writer);
				Write(player.Museum, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // Level
			// The check uses float equality, so -0f is also skipped, since -0f equals 0f. NaN
			// never equals 0f and is always written.
			if (player.Level != 0f) {
				// Fixed32 stores the single-precision value as four bytes in little-endian order.
				ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
				ProtoWriter.WriteSingle(player.Level, writer);
			}
		}
		{ // CompletedAchievements
			// Each string in the list gets its own field-3 header. Three items produce three
			// header-and-string pairs.
			if (player.CompletedAchievements != null) foreach (string item in player.CompletedAchievements) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				ProtoWriter.WriteString(item, writer);
			}
		}
		{ // Workers
			if (player.Workers != 0) {
				// Varint encoding makes small positive counts short, for example 5 takes one byte.
				// A negative value passed to WriteInt32 is sign-extended to 64 bits and takes ten
				// bytes.
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteInt32(player.Workers, writer);
			}
		}
		{ // ExtraXP
			if (player.ExtraXP != 0L) {
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
				ProtoWriter.WriteInt64(player.ExtraXP, writer);
			}
		}
		{ // FBFriends
			if (player.FBFriends != null) foreach (string item in player.FBFriends) {
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				ProtoWriter.WriteString(item, writer);
			}
		}
		{ // FBFriendsData
			// Elements of these collections are passed to StartSubItem as null, while the
			// explicitly typed collections further down (Album, IAPHistory,
			// OrphanObjectivesInProgress) pass the element itself. The Write overload used for
			// each entry is chosen at compile time from the element type.
			if (player.FBFriendsData != null) foreach (var entry in player.FBFriendsData) {
				ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // Favorites
			if (player.Favorites != null) foreach (string item in player.Favorites) {
				ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
				ProtoWriter.WriteString(item, writer);
			}
		}
		{ // FacebookId
			// Only null is skipped here. An empty string is not null, so it is still written as a
			// header followed by a zero-length value.
			if (player.FacebookId != null) {
				ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
				ProtoWriter.WriteString(player.FacebookId, writer);
			}
		}
		{ // FBName
			if (player.FBName != null) {
				ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
				ProtoWriter.WriteString(player.FBName, writer);
			}
		}
		{ // FBThumbnail
			if (player.FBThumbnail != null) {
				ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
				ProtoWriter.WriteString(player.FBThumbnail, writer);
			}
		}
		{ // GameCenterId
			if (player.GameCenterId != null) {
				ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
				ProtoWriter.WriteString(player.GameCenterId, writer);
			}
		}
		{ // GCName
			if (player.GCName != null) {
				ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
				ProtoWriter.WriteString(player.GCName, writer);
			}
		}
		{ // Name
			if (player.Name != null) {
				ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
				ProtoWriter.WriteString(player.Name, writer);
			}
		}
		{ // DialogsShown
			if (player.DialogsShown != null) foreach (var entry in player.DialogsShown) {
				// Field 15 is the last number whose tag fits in one byte: (15 << 3) | 2 = 122.
				ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // DialogsShownToday
			// From field 16 on, tags need two varint bytes. For this varint field, (16 << 3) | 0 =
			// 128, which encodes as 0x80 0x01.
			if (player.DialogsShownToday != 0) {
				ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
				ProtoWriter.WriteInt32(player.DialogsShownToday, writer);
			}
		}
		{ // Cameras
			if (player.Cameras != null) foreach (var entry in player.Cameras) {
				ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // Vehicles
			if (player.Vehicles != null) foreach (var entry in player.Vehicles) {
				ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // Wallet
			if (player.Wallet != null) foreach (var entry in player.Wallet) {
				ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // InProgressAchievements
			if (player.InProgressAchievements != null) foreach (var entry in player.InProgressAchievements) {
				ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // NextTicketRemainingTime
			// Same float rule as Level: zero and negative zero are omitted, and NaN is written.
			if (player.NextTicketRemainingTime != 0f) {
				ProtoWriter.WriteFieldHeader(21, WireType.Fixed32, writer);
				ProtoWriter.WriteSingle(player.NextTicketRemainingTime, writer);
			}
		}
		{ // Album
			// The element is typed as PBPicture, so Write resolves to the PBPicture overload, and
			// the picture itself is handed to StartSubItem.
			if (player.Album != null) foreach (PBGame.PBPicture picture in player.Album) {
				ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(picture, writer);
				Write(picture, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // Inventory
			if (player.Inventory != null) foreach (var entry in player.Inventory) {
				ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // Resources
			if (player.Resources != null) foreach (var entry in player.Resources) {
				ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // LocalNotifications
			if (player.LocalNotifications != null) foreach (var entry in player.LocalNotifications) {
				ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // Settings
			if (player.Settings != null) foreach (var entry in player.Settings) {
				ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // TutorialStep
			// A tutorial step of 0 is indistinguishable on the wire from an absent field, so a
			// reader sees the default either way.
			if (player.TutorialStep != 0) {
				ProtoWriter.WriteFieldHeader(27, WireType.Variant, writer);
				ProtoWriter.WriteInt32(player.TutorialStep, writer);
			}
		}
		{ // TutorialFlags
			if (player.TutorialFlags != 0) {
				ProtoWriter.WriteFieldHeader(28, WireType.Variant, writer);
				ProtoWriter.WriteInt32(player.TutorialFlags, writer);
			}
		}
		{ // NextTicketIndex
			if (player.NextTicketIndex != 0) {
				ProtoWriter.WriteFieldHeader(29, WireType.Variant, writer);
				ProtoWriter.WriteInt32(player.NextTicketIndex, writer);
			}
		}
		{ // ObjectivesInProgress
			if (player.ObjectivesInProgress != null) foreach (var entry in player.ObjectivesInProgress) {
				ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // CompletedQuests
			if (player.CompletedQuests != null) foreach (string item in player.CompletedQuests) {
				ProtoWriter.WriteFieldHeader(31, WireType.String, writer);
				ProtoWriter.WriteString(item, writer);
			}
		}
		{ // IAPHistory
			// Each record becomes its own field-32 sub-item, so a history of n purchases yields n
			// length-prefixed messages in collection order.
			if (player.IAPHistory != null) foreach (PBGame.PBIAPRecord record in player.IAPHistory) {
				ProtoWriter.WriteFieldHeader(32, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(record, writer);
				Write(record, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // TotalIAPUSD
			// Doubles use Fixed64, which is eight little-endian bytes. The value is skipped only
			// when exactly 0d or -0d.
			if (player.TotalIAPUSD != 0d) {
				ProtoWriter.WriteFieldHeader(33, WireType.Fixed64, writer);
				ProtoWriter.WriteDouble(player.TotalIAPUSD, writer);
			}
		}
		{ // PicturesShared
			if (player.PicturesShared != 0) {
				ProtoWriter.WriteFieldHeader(34, WireType.Variant, writer);
				ProtoWriter.WriteInt32(player.PicturesShared, writer);
			}
		}
		{ // ExpiredQuests
			if (player.ExpiredQuests != null) foreach (string item in player.ExpiredQuests) {
				ProtoWriter.WriteFieldHeader(35, WireType.String, writer);
				ProtoWriter.WriteString(item, writer);
			}
		}
		{ // ExpiredAchievements
			if (player.ExpiredAchievements != null) foreach (string item in player.ExpiredAchievements) {
				ProtoWriter.WriteFieldHeader(36, WireType.String, writer);
				ProtoWriter.WriteString(item, writer);
			}
		}
		{ // MaxIAPUSD
			if (player.MaxIAPUSD != 0d) {
				ProtoWriter.WriteFieldHeader(37, WireType.Fixed64, writer);
				ProtoWriter.WriteDouble(player.MaxIAPUSD, writer);
			}
		}
		{ // MaxIAPBought
			// Same null-only check as the other strings, so an empty string is still emitted.
			if (player.MaxIAPBought != null) {
				ProtoWriter.WriteFieldHeader(38, WireType.String, writer);
				ProtoWriter.WriteString(player.MaxIAPBought, writer);
			}
		}
		{ // SaveTime
			// SaveTime follows the same Fixed64 rule as TotalIAPUSD and MaxIAPUSD, and a value of
			// 0d leaves the field out.
			if (player.SaveTime != 0d) {
				ProtoWriter.WriteFieldHeader(39, WireType.Fixed64, writer);
				ProtoWriter.WriteDouble(player.SaveTime, writer);
			}
		}
		{ // SaveNumber
			// Written as a plain int32 varint, so a negative SaveNumber costs ten bytes, like the
			// other Int32 fields.
			if (player.SaveNumber != 0) {
				ProtoWriter.WriteFieldHeader(40, WireType.Variant, writer);
				ProtoWriter.WriteInt32(player.SaveNumber, writer);
			}
		}
		{ // OrphanObjectivesInProgress
			// The element is typed as PBObjectiveProgress, so the PBObjectiveProgress overload is
			// used and the element is handed to StartSubItem.
			if (player.OrphanObjectivesInProgress != null) foreach (PBGame.PBObjectiveProgress progress in player.OrphanObjectivesInProgress) {
				ProtoWriter.WriteFieldHeader(41, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(progress, writer);
				Write(progress, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // SocialRewardsDailyTrack
			if (player.SocialRewardsDailyTrack != null) foreach (var entry in player.SocialRewardsDailyTrack) {
				ProtoWriter.WriteFieldHeader(42, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // GiftsPerUser
			if (player.GiftsPerUser != null) foreach (var entry in player.GiftsPerUser) {
				ProtoWriter.WriteFieldHeader(43, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // NumGiftsAccepted
			if (player.NumGiftsAccepted != 0) {
				ProtoWriter.WriteFieldHeader(44, WireType.Variant, writer);
				ProtoWriter.WriteInt32(player.NumGiftsAccepted, writer);
			}
		}
		{ // NumGiftsSent
			if (player.NumGiftsSent != 0) {
				ProtoWriter.WriteFieldHeader(45, WireType.Variant, writer);
				ProtoWriter.WriteInt32(player.NumGiftsSent, writer);
			}
		}
		{ // NumGiftsThankyouSent
			if (player.NumGiftsThankyouSent != 0) {
				ProtoWriter.WriteFieldHeader(46, WireType.Variant, writer);
				ProtoWriter.WriteInt32(player.NumGiftsThankyouSent, writer);
			}
		}
		{ // TimeSinceLastGiftSent
			// 64-bit varint; a negative value takes ten bytes, the same as in the Int32 fields.
			if (player.TimeSinceLastGiftSent != 0L) {
				ProtoWriter.WriteFieldHeader(47, WireType.Variant, writer);
				ProtoWriter.WriteInt64(player.TimeSinceLastGiftSent, writer);
			}
		}
		{ // NumFriendRequestAccepted
			if (player.NumFriendRequestAccepted != 0L) {
				ProtoWriter.WriteFieldHeader(48, WireType.Variant, writer);
				ProtoWriter.WriteInt64(player.NumFriendRequestAccepted, writer);
			}
		}
		{ // NumFriendRequestRejected
			if (player.NumFriendRequestRejected != 0L) {
				ProtoWriter.WriteFieldHeader(49, WireType.Variant, writer);
				ProtoWriter.WriteInt64(player.NumFriendRequestRejected, writer);
			}
		}
		{ // NumFriends
			if (player.NumFriends != 0) {
				ProtoWriter.WriteFieldHeader(50, WireType.Variant, writer);
				ProtoWriter.WriteInt32(player.NumFriends, writer);
			}
		}
		{ // Flags
			if (player.Flags != null) foreach (var entry in player.Flags) {
				ProtoWriter.WriteFieldHeader(51, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // Promotions
			if (player.Promotions != null) foreach (var entry in player.Promotions) {
				ProtoWriter.WriteFieldHeader(52, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // DailySnap
			// DailySnap, FerrisWheel, Leaderboard and Popcorn are single nested messages. Each is
			// written once when non-null and omitted otherwise, following the Museum pattern.
			if (player.DailySnap != null) {
				ProtoWriter.WriteFieldHeader(53, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(player.DailySnap, writer);
				Write(player.DailySnap, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // FerrisWheel
			if (player.FerrisWheel != null) {
				ProtoWriter.WriteFieldHeader(54, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(player.FerrisWheel, writer);
				Write(player.FerrisWheel, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // Leaderboard
			if (player.Leaderboard != null) {
				ProtoWriter.WriteFieldHeader(55, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(player.Leaderboard, writer);
				Write(player.Leaderboard, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // Popcorn
			if (player.Popcorn != null) {
				ProtoWriter.WriteFieldHeader(56, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(player.Popcorn, writer);
				Write(player.Popcorn, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // RequiredFilesCurrentPriority
			// Written only when nonzero, like the other Int32 counters.
			if (player.RequiredFilesCurrentPriority != 0) {
				ProtoWriter.WriteFieldHeader(57, WireType.Variant, writer);
				ProtoWriter.WriteInt32(player.RequiredFilesCurrentPriority, writer);
			}
		}
		{ // AdsEnabled
			// A boolean is written only when true, so false leaves no bytes and readers fall back
			// to the default. When true, the tag (58 << 3) | 0 = 464 encodes as 0xD0 0x03,
			// followed by one byte holding 1.
			if (player.AdsEnabled) {
				ProtoWriter.WriteFieldHeader(58, WireType.Variant, writer);
				ProtoWriter.WriteBoolean(player.AdsEnabled, writer);
			}
		}
	}
}
