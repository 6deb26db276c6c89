/*
 * Converts several game save types to and from protobuf wire data: a daily snap with its lists and
 * prize, a Ferris wheel state, a leaderboard, a resource counter, a local notification, and two
 * map-entry pair types. Each Write method emits fields in field-number order and omits any field
 * still at its default. Nested messages and map entries go inside StartSubItem/EndSubItem pairs,
 * which call the matching Write overload. Each Read method loops over field headers until the
 * reader reports zero, creates the target object the first time it needs one, dispatches on field
 * number and skips unknown numbers. Because nested items recurse into the matching Read overload,
 * every Write and its Read must agree on each field number and wire type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBGameSerializer : TypeModel {
	
	/// <summary>
	/// Fields 1 to 10 are written only when they are not at their default: a zero number, a null
	/// string, list or prize, or a false flag is left out. An empty string is still written,
	/// because only null is skipped. The exact-type check sends any derived instance to
	/// ThrowUnexpectedSubtype before a single byte is written.
	/// </summary>
	private static void Write(PBGame.PBDailySnap obj, ProtoWriter writer) {
	if(!ReferenceEquals(obj.GetType(), typeof(PBGame.PBDailySnap)))
	ThrowUnexpectedSubtype(typeof(PBGame.PBDailySnap), obj.GetType());
		int playerLevel = obj.PlayerLevel;
		if(playerLevel != default(int))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(playerLevel, writer);
		}
		// Each list item becomes its own length-prefixed field-2 record. A null list and an empty
		// list both produce no bytes, so after a round trip the reader cannot tell them apart and
		// leaves the property untouched.
		List<PBGame.PBDailySnapSil> silsAvailable = obj.SilsAvailable;
		if(silsAvailable != null) {
			foreach(var sil in silsAvailable) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				// Each StartSubItem token is handed back to exactly one EndSubItem after the
				// nested Write, so the nested item's length covers only that item's bytes.
				var token = ProtoWriter.StartSubItem(sil, writer);
				Write(sil, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<PBGame.PBDailySnapSil> silsUsed = obj.SilsUsed;
		if(silsUsed != null) {
			foreach(var sil in silsUsed) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				var token = ProtoWriter.StartSubItem(sil, writer);
				Write(sil, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<PBGame.PBDailySnapSil> currentSils = obj.CurrentSils;
		if(currentSils != null) {
			foreach(var sil in currentSils) {
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				var token = ProtoWriter.StartSubItem(sil, writer);
				Write(sil, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		double endTime = obj.EndTime;
		// The comparison is against 0.0, so -0.0 is also left out because it equals 0.0. NaN is
		// written, because NaN != 0 is true. Fixed64 stores the value in eight bytes.
		if(endTime != default(double))
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Fixed64, writer);
			ProtoWriter.WriteDouble(endTime, writer);
		}
		string keyword = obj.Keyword;
		if(keyword != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			ProtoWriter.WriteString(keyword, writer);
		}
		PBGame.PBDailySnapPrize prize = obj.Prize;
		if(prize != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(prize, writer);
			Write(prize, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		bool ended = obj.Ended;
		// Only true is written. When the field is missing, the reader leaves Ended as it already
		// was.
		if(ended)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(ended, writer);
		}
		string weightsConfigUid = obj.WeightsConfigUid;
		if(weightsConfigUid != null)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
			ProtoWriter.WriteString(weightsConfigUid, writer);
		}
		int timesCompleted = obj.TimesCompleted;
		if(timesCompleted != default(int))
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteInt32(timesCompleted, writer);
		}
	}
	
	/// <summary>
	/// Merges into obj when one is passed in; otherwise it builds a new PBDailySnap on the first
	/// field, or at the end. Every case repeats the null check because any field may arrive first.
	/// Fields absent from the data keep the values already on the object.
	/// </summary>
	private static PBGame.PBDailySnap Read(PBGame.PBDailySnap obj, ProtoReader reader) {
		int field;
		// ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
		// the loop. A field number may appear more than once; for scalars the later value
		// overwrites the earlier one.
		while((field = reader.ReadFieldHeader()) > 0) switch(field) {
		case 1: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			int playerLevel = reader.ReadInt32();
			obj.PlayerLevel = playerLevel;
			break;
		}
		case 2: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			var silsAvailable = obj.SilsAvailable;
			// original remembers the list that was already on the object. When one exists, items are
			// appended to it in place and the setter is skipped. When it was null, the new list is
			// assigned.
			var original = silsAvailable;
			if(silsAvailable == null) silsAvailable = new List<PBGame.PBDailySnapSil>();
			// The field number is captured so the do-while keeps consuming back-to-back field-2
			// records. For example, three consecutive items are read in one pass of this case. If
			// another field comes between them, as in the order 2,3,2, this case runs again and
			// reads SilsAvailable afresh.
			int fieldNumber = reader.FieldNumber;
			do {
				var target = silsAvailable;
				var token = ProtoReader.StartSubItem(reader);
				// Passing null makes each entry a new PBDailySnapSil instead of merging it into an
				// earlier one.
				var sil = Read(((PBGame.PBDailySnapSil)null), reader);
				ProtoReader.EndSubItem(token, reader);
				target.Add(sil);
			} while(reader.TryReadFieldHeader(fieldNumber));
			silsAvailable = ReferenceEquals(silsAvailable, original) ? null : silsAvailable;
			if(silsAvailable != null) obj.SilsAvailable = silsAvailable;
			break;
		}
		case 3: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			var silsUsed = obj.SilsUsed;
			var original = silsUsed;
			if(silsUsed == null) silsUsed = new List<PBGame.PBDailySnapSil>();
			int fieldNumber = reader.FieldNumber;
			do {
				var target = silsUsed;
				var token = ProtoReader.StartSubItem(reader);
				var sil = Read(((PBGame.PBDailySnapSil)null), reader);
				ProtoReader.EndSubItem(token, reader);
				target.Add(sil);
			} while(reader.TryReadFieldHeader(fieldNumber));
			silsUsed = ReferenceEquals(silsUsed, original) ? null : silsUsed;
			if(silsUsed != null) obj.SilsUsed = silsUsed;
			break;
		}
		case 4: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			var currentSils = obj.CurrentSils;
			var original = currentSils;
			if(currentSils == null) currentSils = new List<PBGame.PBDailySnapSil>();
			int fieldNumber = reader.FieldNumber;
			do {
				var target = currentSils;
				var token = ProtoReader.StartSubItem(reader);
				var sil = Read(((PBGame.PBDailySnapSil)null), reader);
				ProtoReader.EndSubItem(token, reader);
				target.Add(sil);
			} while(reader.TryReadFieldHeader(fieldNumber));
			currentSils = ReferenceEquals(currentSils, original) ? null : currentSils;
			if(currentSils != null) obj.CurrentSils = currentSils;
			break;
		}
		case 5: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			double endTime = reader.ReadDouble();
			obj.EndTime = endTime;
			break;
		}
		case 6: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			string keyword = reader.ReadString();
			// The null guard keeps the existing Keyword if the reader yields null.
			if(keyword != null) obj.Keyword = keyword;
			break;
		}
		case 7: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			var current = obj.Prize;
			var token = ProtoReader.StartSubItem(reader);
			// The current Prize is passed in, so repeated field-7 records merge into one object
			// instead of replacing it. With no Prize present, the nested Read creates one.
			var merged = Read(current, reader);
			ProtoReader.EndSubItem(token, reader);
			var result = merged;
			if(result != null) obj.Prize = result;
			break;
		}
		case 8: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			bool ended = reader.ReadBoolean();
			obj.Ended = ended;
			break;
		}
		case 9: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			string weightsConfigUid = reader.ReadString();
			if(weightsConfigUid != null) obj.WeightsConfigUid = weightsConfigUid;
			break;
		}
		case 10: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			int timesCompleted = reader.ReadInt32();
			obj.TimesCompleted = timesCompleted;
			break;
		}
		default: {
			
			// Unknown field numbers are skipped, so data carrying extra fields still loads. The
			// object is created here too, so the method never returns null.
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			reader.SkipField();
			break;
		}
		}
		// Covers an empty message: with no fields the loop never runs, and a fresh object is
		// returned instead of null.
		if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
		return obj;
	}

	
	
	/// <summary>
	/// Uses the same omission rule as the daily snap: six int counters and one long are written as
	/// varints only when they are non-zero. A negative int such as -1 is still written and takes
	/// ten bytes, because protobuf sign-extends negative int32 varints.
	/// </summary>
	private static void Write(PBGame.PBFerrisWheel obj, ProtoWriter writer) {
	if(!ReferenceEquals(obj.GetType(), typeof(PBGame.PBFerrisWheel)))
	ThrowUnexpectedSubtype(typeof(PBGame.PBFerrisWheel), obj.GetType());
		int randomSeed = obj.RandomSeed;
		if(randomSeed != default(int))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(randomSeed, writer);
		}
		int currentReSpinTry = obj.CurrentReSpinTry;
		if(currentReSpinTry != default(int))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(currentReSpinTry, writer);
		}
		long lastTimePlayed = obj.LastTimePlayed;
		if(lastTimePlayed != default(long))
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(lastTimePlayed, writer);
		}
		int numTimesPlayed = obj.NumTimesPlayed;
		if(numTimesPlayed != default(int))
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(numTimesPlayed, writer);
		}
		int reSpinTries = obj.ReSpinTries;
		if(reSpinTries != default(int))
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(reSpinTries, writer);
		}
		int numTimesDisplayed = obj.NumTimesDisplayed;
		if(numTimesDisplayed != default(int))
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(numTimesDisplayed, writer);
		}
		int numTimesDisplayedWeekly = obj.NumTimesDisplayedWeekly;
		if(numTimesDisplayedWeekly != default(int))
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(numTimesDisplayedWeekly, writer);
		}
		// Each dictionary entry becomes a field-8 sub-item written by the KeyValuePair<string,int>
		// overload. Entries follow the dictionary's enumeration order, so byte output is not tied
		// to key order.
		Dictionary<string, int> playsByMuseumLevel = obj.PlaysByMuseumLevel;
		if(playsByMuseumLevel != null) {
			foreach(var item in playsByMuseumLevel) {
				ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
				var token = ProtoWriter.StartSubItem(null, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
	
	/// <summary>
	/// Reads the Ferris wheel fields into obj, or into a new instance. A counter missing from the
	/// data keeps the value already on the object.
	/// </summary>
	private static PBGame.PBFerrisWheel Read(PBGame.PBFerrisWheel obj, ProtoReader reader) {
		int field;
		while((field = reader.ReadFieldHeader()) > 0) switch(field) {
		case 1: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			int randomSeed = reader.ReadInt32();
			obj.RandomSeed = randomSeed;
			break;
		}
		case 2: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			int currentReSpinTry = reader.ReadInt32();
			obj.CurrentReSpinTry = currentReSpinTry;
			break;
		}
		case 3: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			long lastTimePlayed = reader.ReadInt64();
			obj.LastTimePlayed = lastTimePlayed;
			break;
		}
		case 4: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			int numTimesPlayed = reader.ReadInt32();
			obj.NumTimesPlayed = numTimesPlayed;
			break;
		}
		case 5: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			int reSpinTries = reader.ReadInt32();
			obj.ReSpinTries = reSpinTries;
			break;
		}
		case 6: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			int numTimesDisplayed = reader.ReadInt32();
			obj.NumTimesDisplayed = numTimesDisplayed;
			break;
		}
		case 7: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			int numTimesDisplayedWeekly = reader.ReadInt32();
			obj.NumTimesDisplayedWeekly = numTimesDisplayedWeekly;
			break;
		}
		case 8: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			var playsByMuseumLevel = obj.PlaysByMuseumLevel;
			var original = playsByMuseumLevel;
			if(playsByMuseumLevel == null) playsByMuseumLevel = new Dictionary<string, int>();
			int fieldNumber = reader.FieldNumber;
			// Entries are added through ICollection.Add, which on a Dictionary throws if the key
			// is already present. That includes a key that was in the dictionary before this read
			// began.
			do {
				var target = playsByMuseumLevel;
				// Each entry starts from a default pair, so nothing carries over from the previous
				// entry.
				KeyValuePair<string, int> emptyPair = default(KeyValuePair<string, int>);
				var token = ProtoReader.StartSubItem(reader);
				var entry = Read(emptyPair, reader);
				ProtoReader.EndSubItem(token, reader);
				((ICollection<KeyValuePair<string, int>>)target).Add(entry);
			} while(reader.TryReadFieldHeader(fieldNumber));
			playsByMuseumLevel = ReferenceEquals(playsByMuseumLevel, original) ? null : playsByMuseumLevel;
			if(playsByMuseumLevel != null) obj.PlaysByMuseumLevel = playsByMuseumLevel;
			break;
		}
		default: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			reader.SkipField();
			break;
		}
		}
		if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
		return obj;
	}

	
	
	/// <summary>
	/// Writes the two leaderboard positions as varints, leaving out any position that is zero.
	/// </summary>
	private static void Write(PBGame.PBLeaderboard obj, ProtoWriter writer) {
	if(!ReferenceEquals(obj.GetType(), typeof(PBGame.PBLeaderboard)))
	ThrowUnexpectedSubtype(typeof(PBGame.PBLeaderboard), obj.GetType());
		int lastPositionInGlobal = obj.LastPositionInGlobal;
		if(lastPositionInGlobal != default(int))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(lastPositionInGlobal, writer);
		}
		int lastPositionInFriends = obj.LastPositionInFriends;
		if(lastPositionInFriends != default(int))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(lastPositionInFriends, writer);
		}
	}
	
	/// <summary>
	/// A missing position keeps the value already on obj, or the value the new instance was
	/// constructed with.
	/// </summary>
	private static PBGame.PBLeaderboard Read(PBGame.PBLeaderboard obj, ProtoReader reader) {
		int field;
		while((field = reader.ReadFieldHeader()) > 0) switch(field) {
		case 1: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBLeaderboard(), reader);
			int lastPositionInGlobal = reader.ReadInt32();
			obj.LastPositionInGlobal = lastPositionInGlobal;
			break;
		}
		case 2: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBLeaderboard(), reader);
			int lastPositionInFriends = reader.ReadInt32();
			obj.LastPositionInFriends = lastPositionInFriends;
			break;
		}
		default: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBLeaderboard(), reader);
			reader.SkipField();
			break;
		}
		}
		if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBLeaderboard(), reader);
		return obj;
	}

	
	/// <summary>
	/// Writes one animal-collection map entry: the key as string field 1 and the value as nested
	/// field 2, each left out when null.
	/// </summary>
	private static void Write(KeyValuePair<string, PBGame.PBAnimalCollection> kv, ProtoWriter writer) {
		string key = kv.Key;
		if(key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		PBGame.PBAnimalCollection value = kv.Value;
		if(value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(value, writer);
			Write(value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Starts from the pair passed in, so a missing key or value keeps that part of the pair. A
	/// field-2 record passes the existing value to the PBAnimalCollection Read and keeps the result
	/// unless it is null.
	/// </summary>
	private static KeyValuePair<string, PBGame.PBAnimalCollection> Read(KeyValuePair<string, PBGame.PBAnimalCollection> kv, ProtoReader reader) {
		string key = kv.Key;
		PBGame.PBAnimalCollection value = kv.Value;
		int field;
		while((field = reader.ReadFieldHeader()) > 0) switch(field) {
		case 1:
			var readKey = reader.ReadString();
			if(readKey != null) key = readKey;
			break;
		case 2:
			var existing = value;
			var token = ProtoReader.StartSubItem(reader);
			var readValue = Read(existing, reader);
			ProtoReader.EndSubItem(token, reader);
			var result = readValue;
			if(result != null) value = result;
			break;
		default:
			reader.SkipField();
			break;
		}
		return new KeyValuePair<string, PBGame.PBAnimalCollection>(key, value);
	}

	
	
	private static void Write(KeyValuePair<int, PBGame.PBCollectionSlot> kv, ProtoWriter writer) {
	
		// Unlike the other integer fields, the key is written even when it is zero, so a key of 0
		// is present explicitly in the output.
		int key = kv.Key;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(key, writer);
		PBGame.PBCollectionSlot value = kv.Value;
		if(value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(value, writer);
			Write(value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	private static KeyValuePair<int, PBGame.PBCollectionSlot> Read(KeyValuePair<int, PBGame.PBCollectionSlot> kv, ProtoReader reader) {
		int key = kv.Key;
		PBGame.PBCollectionSlot value = kv.Value;
		int field;
		while((field = reader.ReadFieldHeader()) > 0) switch(field) {
		case 1:
			// No null guard is needed because int cannot be null. If field 1 is absent, the key
			// from the passed-in pair is kept.
			key = reader.ReadInt32();
			break;
		case 2:
			var existing = value;
			var token = ProtoReader.StartSubItem(reader);
			var readValue = Read(existing, reader);
			ProtoReader.EndSubItem(token, reader);
			var result = readValue;
			if(result != null) value = result;
			break;
		default:
			reader.SkipField();
			break;
		}
		return new KeyValuePair<int, PBGame.PBCollectionSlot>(key, value);
	}

	
	/// <summary>
	/// Three long counters, each written as a varint only when non-zero. A resource with all three
	/// at zero produces an empty sub-message.
	/// </summary>
	private static void Write(PBGame.PBResource obj, ProtoWriter writer) {
	if(!ReferenceEquals(obj.GetType(), typeof(PBGame.PBResource)))
	ThrowUnexpectedSubtype(typeof(PBGame.PBResource), obj.GetType());
	long bought = obj.Bought;
		if(bought != default(long))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(bought, writer);
		}
		long earned = obj.Earned;
		if(earned != default(long))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(earned, writer);
		}
		long spent = obj.Spent;
		if(spent != default(long))
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(spent, writer);
		}
	}
	
	/// <summary>
	/// Reading an empty message still returns a new PBResource, through the final null check.
	/// </summary>
	private static PBGame.PBResource Read(PBGame.PBResource obj, ProtoReader reader) {
		int field;
		while((field = reader.ReadFieldHeader()) > 0) switch(field) {
		case 1: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBResource(), reader);
			long bought = reader.ReadInt64();
			obj.Bought = bought;
			break;
		}
		case 2: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBResource(), reader);
			long earned = reader.ReadInt64();
			obj.Earned = earned;
			break;
		}
		case 3: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBResource(), reader);
			long spent = reader.ReadInt64();
			obj.Spent = spent;
			break;
		}
		default: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBResource(), reader);
			reader.SkipField();
			break;
		}
		}
		if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBResource(), reader);
		return obj;
	}

	
	
	/// <summary>
	/// Writes two strings, a float, an int, and a string-to-string map; the map is written as
	/// repeated field-5 entries through the KeyValuePair&lt;string,string&gt; overload.
	/// </summary>
	private static void Write(PBGame.PBLocalNotification obj, ProtoWriter writer) {
	if(!ReferenceEquals(obj.GetType(), typeof(PBGame.PBLocalNotification)))
	ThrowUnexpectedSubtype(typeof(PBGame.PBLocalNotification), obj.GetType());
		string notificationId = obj.NotificationId;
		if(notificationId != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(notificationId, writer);
		}
		float time = obj.Time;
		// The float is left out only when it equals zero. For example, 0f writes nothing, while
		// 1.5f writes a header and four fixed bytes.
		if(time != default(float))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(time, writer);
		}
		string message = obj.Message;
		if(message != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(message, writer);
		}
		int notificationType = obj.NotificationType;
		if(notificationType != default(int))
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(notificationType, writer);
		}
		Dictionary<string, string> userInfo = obj.UserInfo;
		if(userInfo != null) {
			foreach(var item in userInfo) {
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				var token = ProtoWriter.StartSubItem(null, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
}
