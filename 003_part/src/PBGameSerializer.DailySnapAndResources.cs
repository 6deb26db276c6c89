using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBGameSerializer : TypeModel {
	
	private static void Write(PBGame.PBDailySnap obj, ProtoWriter writer) {
	// The exact-type check rejects subclasses, because this method writes only the fields declared
	// on PBDailySnap and any extra state on a subclass would be silently lost.
	if(!ReferenceEquals(obj.GetType(), typeof(PBGame.PBDailySnap)))
	ThrowUnexpectedSubtype(typeof(PBGame.PBDailySnap), obj.GetType());
		int tmp = obj.PlayerLevel;
		// Default values are never written. A zero level and an absent level decode the same way,
		// as 0.
		if(tmp != default(int))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tmp, writer);
		}
		List<PBGame.PBDailySnapSil> list = obj.SilsAvailable;
		if(list != null) {
			foreach(var subItem in list) {
				// Repeated entries are not packed: each element gets its own field-2 header and
				// length prefix. A list that is null and one that is empty both produce no bytes.
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				var token = ProtoWriter.StartSubItem(subItem, writer);
				Write(subItem, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<PBGame.PBDailySnapSil> list1 = obj.SilsUsed;
		if(list1 != null) {
			foreach(var subItem in list1) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				var token = ProtoWriter.StartSubItem(subItem, writer);
				Write(subItem, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<PBGame.PBDailySnapSil> list2 = obj.CurrentSils;
		if(list2 != null) {
			foreach(var subItem in list2) {
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				var token = ProtoWriter.StartSubItem(subItem, writer);
				Write(subItem, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		double num = obj.EndTime;
		// NaN is not equal to 0 and is written. Negative zero compares equal to 0, so it is
		// skipped and reads back as +0.
		if(num != default(double))
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Fixed64, writer);
			ProtoWriter.WriteDouble(num, writer);
		}
		string str = obj.Keyword;
		// Only null is skipped. An empty string is written as a zero-length field and reads back
		// as empty, not null.
		if(str != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			ProtoWriter.WriteString(str, writer);
		}
		PBGame.PBDailySnapPrize subObj = obj.Prize;
		if(subObj != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(subObj, writer);
			Write(subObj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		bool bol = obj.Ended;
		// Only true is written. A missing field 8 leaves Ended at its default of false.
		if(bol)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(bol, writer);
		}
		string str1 = obj.WeightsConfigUid;
		if(str1 != null)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
			ProtoWriter.WriteString(str1, writer);
		}
		int num1 = obj.TimesCompleted;
		if(num1 != default(int))
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num1, writer);
		}
	}
	
	/// <summary>
	/// Merges into obj when one is passed in. Otherwise the object is created on the first field
	/// seen, or at the end if there are no fields.
	/// </summary>
	private static PBGame.PBDailySnap Read(PBGame.PBDailySnap obj, ProtoReader reader) {
		int field;
		// ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
		// loop.
		while((field = reader.ReadFieldHeader()) > 0) switch(field) {
		case 1: {
			
			// NoteObject registers the new instance with the reader before any field is read, so
			// it must run before the first assignment.
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			int subItem = reader.ReadInt32();
			obj.PlayerLevel = subItem;
			break;
		}
		case 2: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			var tmp = obj.SilsAvailable;
			// __base remembers the list that was already on the object. When one exists, items are
			// appended to it in place and the setter is skipped. When it was null, the new list is
			// assigned.
			var __base = tmp;
			if(tmp == null) tmp = new List<PBGame.PBDailySnapSil>();
			int numVal = reader.FieldNumber;
			do {
				var list = tmp;
				var token = ProtoReader.StartSubItem(reader);
				var subItem = Read(((PBGame.PBDailySnapSil)null), reader);
				ProtoReader.EndSubItem(token, reader);
				list.Add(subItem);
			} while(reader.TryReadFieldHeader(numVal));
			tmp = ReferenceEquals(tmp, __base) ? null : tmp;
			if(tmp != null) obj.SilsAvailable = tmp;
			break;
		}
		case 3: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			var tmp = obj.SilsUsed;
			var __base = tmp;
			if(tmp == null) tmp = new List<PBGame.PBDailySnapSil>();
			int numVal = reader.FieldNumber;
			do {
				var list = tmp;
				var token = ProtoReader.StartSubItem(reader);
				var subItem = Read(((PBGame.PBDailySnapSil)null), reader);
				ProtoReader.EndSubItem(token, reader);
				list.Add(subItem);
			} while(reader.TryReadFieldHeader(numVal));
			tmp = ReferenceEquals(tmp, __base) ? null : tmp;
			if(tmp != null) obj.SilsUsed = tmp;
			break;
		}
		case 4: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			var tmp = obj.CurrentSils;
			var __base = tmp;
			if(tmp == null) tmp = new List<PBGame.PBDailySnapSil>();
			int numVal = reader.FieldNumber;
			do {
				var list = tmp;
				var token = ProtoReader.StartSubItem(reader);
				var subItem = Read(((PBGame.PBDailySnapSil)null), reader);
				ProtoReader.EndSubItem(token, reader);
				list.Add(subItem);
			} while(reader.TryReadFieldHeader(numVal));
			tmp = ReferenceEquals(tmp, __base) ? null : tmp;
			if(tmp != null) obj.CurrentSils = tmp;
			break;
		}
		case 5: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			double subItem = reader.ReadDouble();
			obj.EndTime = subItem;
			break;
		}
		case 6: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			string subItem = reader.ReadString();
			if(subItem != null) obj.Keyword = subItem;
			break;
		}
		case 7: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			var tmp = obj.Prize;
			var token = ProtoReader.StartSubItem(reader);
			// The current Prize is handed to the nested read. Only a non-null result replaces it.
			var subItem = Read(tmp, reader);
			ProtoReader.EndSubItem(token, reader);
			var val = subItem;
			if(val != null) obj.Prize = val;
			break;
		}
		case 8: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			bool subItem = reader.ReadBoolean();
			obj.Ended = subItem;
			break;
		}
		case 9: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			string subItem = reader.ReadString();
			if(subItem != null) obj.WeightsConfigUid = subItem;
			break;
		}
		case 10: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			int subItem = reader.ReadInt32();
			obj.TimesCompleted = subItem;
			break;
		}
		default: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
			// Unknown field numbers are skipped and not kept, so a read followed by a write drops
			// them.
			reader.SkipField();
			break;
		}
		}
		// An empty message still yields a fresh, non-null instance, never null.
		if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBDailySnap(), reader);
		return obj;
	}

	
	
	private static void Write(PBGame.PBFerrisWheel obj, ProtoWriter writer) {
	if(!ReferenceEquals(obj.GetType(), typeof(PBGame.PBFerrisWheel)))
	ThrowUnexpectedSubtype(typeof(PBGame.PBFerrisWheel), obj.GetType());
		int num = obj.RandomSeed;
		if(num != default(int))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		int num1 = obj.CurrentReSpinTry;
		if(num1 != default(int))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num1, writer);
		}
		long num2 = obj.LastTimePlayed;
		if(num2 != default(long))
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num2, writer);
		}
		int num3 = obj.NumTimesPlayed;
		if(num3 != default(int))
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num3, writer);
		}
		int num4 = obj.ReSpinTries;
		if(num4 != default(int))
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num4, writer);
		}
		int num5 = obj.NumTimesDisplayed;
		if(num5 != default(int))
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num5, writer);
		}
		int num6 = obj.NumTimesDisplayedWeekly;
		if(num6 != default(int))
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num6, writer);
		}
		Dictionary<string, int> dictionary = obj.PlaysByMuseumLevel;
		if(dictionary != null) {
			// Entries are written in the dictionary's enumeration order, so equal contents can
			// produce different bytes.
			foreach(var item in dictionary) {
				ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
				// A KeyValuePair is a struct and has no identity to track, so null is passed
				// instead of the item.
				var token = ProtoWriter.StartSubItem(null, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
	
	private static PBGame.PBFerrisWheel Read(PBGame.PBFerrisWheel obj, ProtoReader reader) {
		int field;
		while((field = reader.ReadFieldHeader()) > 0) switch(field) {
		case 1: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			int subItem = reader.ReadInt32();
			obj.RandomSeed = subItem;
			break;
		}
		case 2: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			int subItem = reader.ReadInt32();
			obj.CurrentReSpinTry = subItem;
			break;
		}
		case 3: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			long subItem = reader.ReadInt64();
			obj.LastTimePlayed = subItem;
			break;
		}
		case 4: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			int subItem = reader.ReadInt32();
			obj.NumTimesPlayed = subItem;
			break;
		}
		case 5: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			int subItem = reader.ReadInt32();
			obj.ReSpinTries = subItem;
			break;
		}
		case 6: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			int subItem = reader.ReadInt32();
			obj.NumTimesDisplayed = subItem;
			break;
		}
		case 7: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			int subItem = reader.ReadInt32();
			obj.NumTimesDisplayedWeekly = subItem;
			break;
		}
		case 8: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBFerrisWheel(), reader);
			var tmp = obj.PlaysByMuseumLevel;
			var __base = tmp;
			if(tmp == null) tmp = new Dictionary<string, int>();
			int numVal = reader.FieldNumber;
			// Entries go through Dictionary.Add, so a key repeated in the stream throws instead of
			// overwriting the earlier value.
			do {
				var list = tmp;
				// An entry missing field 1 comes back with a null key, and Add then throws. An
				// entry missing field 2 gets 0 as its value.
				KeyValuePair<string, int> fieldVal = default(KeyValuePair<string, int>);
				var token = ProtoReader.StartSubItem(reader);
				var subItem = Read(fieldVal, reader);
				ProtoReader.EndSubItem(token, reader);
				((ICollection<KeyValuePair<string, int>>)list).Add(subItem);
			} while(reader.TryReadFieldHeader(numVal));
			tmp = ReferenceEquals(tmp, __base) ? null : tmp;
			if(tmp != null) obj.PlaysByMuseumLevel = tmp;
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

	
	
	private static void Write(PBGame.PBLeaderboard obj, ProtoWriter writer) {
	if(!ReferenceEquals(obj.GetType(), typeof(PBGame.PBLeaderboard)))
	ThrowUnexpectedSubtype(typeof(PBGame.PBLeaderboard), obj.GetType());
		// Int32 values are plain varints. A negative position costs ten bytes, for example -1 is
		// written as ten bytes where 1 takes one.
		int num = obj.LastPositionInGlobal;
		if(num != default(int))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		int num1 = obj.LastPositionInFriends;
		if(num1 != default(int))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num1, writer);
		}
	}
	
	private static PBGame.PBLeaderboard Read(PBGame.PBLeaderboard obj, ProtoReader reader) {
		int field;
		while((field = reader.ReadFieldHeader()) > 0) switch(field) {
		case 1: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBLeaderboard(), reader);
			int subItem = reader.ReadInt32();
			obj.LastPositionInGlobal = subItem;
			break;
		}
		case 2: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBLeaderboard(), reader);
			int subItem = reader.ReadInt32();
			obj.LastPositionInFriends = subItem;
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
	/// Map entry layout: key as field 1, value as field 2. A null key or a null value is left out
	/// of the entry.
	/// </summary>
	private static void Write(KeyValuePair<string, PBGame.PBAnimalCollection> kv, ProtoWriter writer) {
		string outerVal = kv.Key;
		if(outerVal != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(outerVal, writer);
		}
		PBGame.PBAnimalCollection outerVal1 = kv.Value;
		if(outerVal1 != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(outerVal1, writer);
			Write(outerVal1, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Starts from the pair passed in, so a field absent from the entry keeps the passed-in key or
	/// value.
	/// </summary>
	private static KeyValuePair<string, PBGame.PBAnimalCollection> Read(KeyValuePair<string, PBGame.PBAnimalCollection> kv, ProtoReader reader) {
		string key = kv.Key;
		PBGame.PBAnimalCollection val = kv.Value;
		int field;
		while((field = reader.ReadFieldHeader()) > 0) switch(field) {
		case 1:
			var subItem = reader.ReadString();
			if(subItem != null) key = subItem;
			break;
		case 2:
			var tmp = val;
			var token = ProtoReader.StartSubItem(reader);
			var subItem1 = Read(tmp, reader);
			ProtoReader.EndSubItem(token, reader);
			var val1 = subItem1;
			if(val1 != null) val = val1;
			break;
		default:
			reader.SkipField();
			break;
		}
		return new KeyValuePair<string, PBGame.PBAnimalCollection>(key, val);
	}

	
	
	private static void Write(KeyValuePair<int, PBGame.PBCollectionSlot> kv, ProtoWriter writer) {
	
		int outerVal = kv.Key;
		// The int key is written even when it is 0. This keeps key 0 explicit instead of relying
		// on the missing-field default.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(outerVal, writer);
		PBGame.PBCollectionSlot outerVal1 = kv.Value;
		if(outerVal1 != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(outerVal1, writer);
			Write(outerVal1, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	private static KeyValuePair<int, PBGame.PBCollectionSlot> Read(KeyValuePair<int, PBGame.PBCollectionSlot> kv, ProtoReader reader) {
		int key = kv.Key;
		PBGame.PBCollectionSlot val = kv.Value;
		int field;
		while((field = reader.ReadFieldHeader()) > 0) switch(field) {
		case 1:
			// A repeated key field inside one entry keeps the last value read.
			key = reader.ReadInt32();
			break;
		case 2:
			var tmp = val;
			var token = ProtoReader.StartSubItem(reader);
			var subItem = Read(tmp, reader);
			ProtoReader.EndSubItem(token, reader);
			var val1 = subItem;
			if(val1 != null) val = val1;
			break;
		default:
			reader.SkipField();
			break;
		}
		return new KeyValuePair<int, PBGame.PBCollectionSlot>(key, val);
	}

	
	private static void Write(PBGame.PBResource obj, ProtoWriter writer) {
	if(!ReferenceEquals(obj.GetType(), typeof(PBGame.PBResource)))
	ThrowUnexpectedSubtype(typeof(PBGame.PBResource), obj.GetType());
	// All three tallies are 64-bit varints. A zero tally is omitted and reads back as 0.
	long num = obj.Bought;
		if(num != default(long))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num, writer);
		}
		long num1 = obj.Earned;
		if(num1 != default(long))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num1, writer);
		}
		long num2 = obj.Spent;
		if(num2 != default(long))
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num2, writer);
		}
	}
	
	private static PBGame.PBResource Read(PBGame.PBResource obj, ProtoReader reader) {
		int field;
		while((field = reader.ReadFieldHeader()) > 0) switch(field) {
		case 1: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBResource(), reader);
			long subItem = reader.ReadInt64();
			obj.Bought = subItem;
			break;
		}
		case 2: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBResource(), reader);
			long subItem = reader.ReadInt64();
			obj.Earned = subItem;
			break;
		}
		case 3: {
			
			if(ReferenceEquals(obj, null)) ProtoReader.NoteObject(obj = new PBGame.PBResource(), reader);
			long subItem = reader.ReadInt64();
			obj.Spent = subItem;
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

	
	
	private static void Write(PBGame.PBLocalNotification obj, ProtoWriter writer) {
	if(!ReferenceEquals(obj.GetType(), typeof(PBGame.PBLocalNotification)))
	ThrowUnexpectedSubtype(typeof(PBGame.PBLocalNotification), obj.GetType());
		string str = obj.NotificationId;
		if(str != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(str, writer);
		}
		float num = obj.Time;
		// Written as a 4-byte little-endian float. The same zero, negative-zero and NaN rules as
		// EndTime apply.
		if(num != default(float))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(num, writer);
		}
		string str1 = obj.Message;
		if(str1 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(str1, writer);
		}
		int num1 = obj.NotificationType;
		if(num1 != default(int))
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num1, writer);
		}
		Dictionary<string, string> dictionary = obj.UserInfo;
		if(dictionary != null) {
			// Each UserInfo pair becomes its own field-5 entry. A null dictionary and an empty one
			// both write nothing.
			foreach(var item in dictionary) {
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				var token = ProtoWriter.StartSubItem(null, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
}
