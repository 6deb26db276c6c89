public sealed partial class PBGameSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Writes the shuffle bag as field 1, one varint per integer with its own header, so it uses
	/// the unpacked form and keeps list order. The exact-type check means a subclass instance
	/// throws rather than being written as the base type. A null list writes nothing, and so does
	/// an empty one. On read, either of those gives a bag whose list is left as it was.
	/// </summary>
	private static void Write(global::PBGame.PBLevelShuffleBag obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(global::PBGame.PBLevelShuffleBag)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBLevelShuffleBag), obj.GetType());
		global::System.Collections.Generic.IList<int> values = (global::System.Collections.Generic.IList<int>)obj.TourShuffleBag;
		if(values != null) {
			foreach (int item in values) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
			}
		}
	}
	/// <summary>
	/// Reads fields until ReadFieldHeader returns 0, which marks the end of the message or of the
	/// enclosing sub-item. The passed obj is filled in place when it is not null. Otherwise an
	/// instance is created on the first field, or at the end if the message was empty.
	/// </summary>
	private static global::PBGame.PBLevelShuffleBag Read(global::PBGame.PBLevelShuffleBag obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
			case 1:
				// NoteObject registers the new instance with the reader as soon as it exists,
				// before any of its fields are read.
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBLevelShuffleBag(), reader);
				var original = obj.TourShuffleBag;
				// An existing list is appended to rather than replaced. Reading into a bag that
				// already holds [3, 5] with incoming values 7 and 9 yields [3, 5, 7, 9].
				var tourShuffleBag = original ?? new global::System.Collections.Generic.List<int>();
				// Both repeated encodings are accepted, whichever form the writer used. Here the
				// non-length-delimited form carries one header per value. The loop reads the first
				// value and then takes further values only while the next header has the same
				// field number. TryReadFieldHeader leaves a different header unread for the outer
				// loop.
				if (reader.WireType != global::ProtoBuf.WireType.String) {
					var fieldNumber = reader.FieldNumber;
					do { tourShuffleBag.Add(reader.ReadInt32()); }
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else {
					// In the length-delimited branch, the values are varints packed back to back
					// inside one sub-item. They are read until the sub-item's bytes run out.
					var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) tourShuffleBag.Add(reader.ReadInt32());
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				}
				// The setter runs only when a new list was created, because a pre-existing list
				// was already mutated in place. For example, if TourShuffleBag was null, the fresh
				// list is assigned. If it was non-null, the comparison yields null and nothing is
				// assigned.
				original = tourShuffleBag == original ? null : tourShuffleBag;
				if (original!=null) obj.TourShuffleBag = original;
				break;
			default:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBLevelShuffleBag(), reader);
				// Unknown field numbers are skipped, so data carrying extra fields still loads.
				// Even then an instance is created, so a message with only unknown fields still
				// returns an object.
				reader.SkipField();
				break;
		}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBLevelShuffleBag(), reader);
		return obj;
	}
	/// <summary>
	/// Status goes to field 1 as a varint and WorkStartTime to field 2 as an 8-byte double. A
	/// member equal to zero is omitted. Reading into an existing island therefore leaves that
	/// member's prior value untouched instead of resetting it to zero.
	/// </summary>
	private static void Write(global::PBGame.PBIsland obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(global::PBGame.PBIsland)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBIsland), obj.GetType());
		var status = obj.Status;
		if (status!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(status, writer);
		}
		var workStartTime = obj.WorkStartTime;
		if (workStartTime!=0) {
			// A double is always written as Fixed64, eight raw bytes, so its size does not depend
			// on the value.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed64, writer);
			global::ProtoBuf.ProtoWriter.WriteDouble(workStartTime, writer);
		}
	}
	/// <summary>
	/// Each case assigns directly, so if a field number appears twice the later value wins. An
	/// empty message still yields a new PBIsland with default members.
	/// </summary>
	private static global::PBGame.PBIsland Read(global::PBGame.PBIsland obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
			case 1:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBIsland(), reader);
				obj.Status = reader.ReadInt32();
				break;
			case 2:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBIsland(), reader);
				obj.WorkStartTime = reader.ReadDouble();
				break;
			default:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBIsland(), reader);
				reader.SkipField();
				break;
		}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBIsland(), reader);
		return obj;
	}
	/// <summary>
	/// Amount is field 1 as a 32-bit varint and Time is field 2 as a 64-bit varint. Both are
	/// skipped when zero.
	/// </summary>
	private static void Write(global::PBGame.PBGiftInfo obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(global::PBGame.PBGiftInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBGiftInfo), obj.GetType());
		var amount = obj.Amount;
		if (amount!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(amount, writer);
		}
		var time = obj.Time;
		if (time!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			// Time is a long and is written as a varint, not fixed-width, so small values take few
			// bytes. A negative value is still encoded as a varint here.
			global::ProtoBuf.ProtoWriter.WriteInt64(time, writer);
		}
	}
	/// <summary>
	/// Fields are merged into obj when it is supplied. The ReadInt32 and ReadInt64 calls must match
	/// the types used in Write for each field number.
	/// </summary>
	private static global::PBGame.PBGiftInfo Read(global::PBGame.PBGiftInfo obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
			case 1:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBGiftInfo(), reader);
				obj.Amount = reader.ReadInt32();
				break;
			case 2:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBGiftInfo(), reader);
				obj.Time = reader.ReadInt64();
				break;
			default:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBGiftInfo(), reader);
				reader.SkipField();
				break;
		}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBGiftInfo(), reader);
		return obj;
	}
	/// <summary>
	/// Writes eight fields in number order. Booleans go only when true, numbers only when non-zero,
	/// and StepsReward goes as field 4, one header per element. A false flag or zero count read
	/// into an existing object leaves the old value there.
	/// </summary>
	private static void Write(global::PBGame.PBPopcorn obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(global::PBGame.PBPopcorn)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBPopcorn), obj.GetType());
		var isActive = obj.IsActive;
		if (isActive) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isActive, writer);
		}
		var currentStep = obj.CurrentStep;
		if (currentStep!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(currentStep, writer);
		}
		var accumulatedGems = obj.AccumulatedGems;
		if (accumulatedGems!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(accumulatedGems, writer);
		}
		var stepsReward = obj.StepsReward;
		if (stepsReward!=null) {
			// Each reward integer gets its own field-4 header, so the list round-trips in order. A
			// null or empty list emits no field-4 data at all.
			foreach (int item in stepsReward) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
			}
		}
		var endTime = obj.EndTime;
		if (endTime!=0) {
			// EndTime is a double written as Fixed64 under field 5, the same layout PBIsland uses
			// for its start time.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed64, writer);
			global::ProtoBuf.ProtoWriter.WriteDouble(endTime, writer);
		}
		var ended = obj.Ended;
		if (ended) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(ended, writer);
		}
		var firstEventStarted = obj.FirstEventStarted;
		if (firstEventStarted) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(firstEventStarted, writer);
		}
		var payerPriorToFirstEvent = obj.PayerPriorToFirstEvent;
		if (payerPriorToFirstEvent) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(payerPriorToFirstEvent, writer);
		}
	}
	/// <summary>
	/// The field numbers 1 to 8 must match those in the PBPopcorn writer. Changing a number in one
	/// method alone makes old data land in the wrong member or be skipped.
	/// </summary>
	private static global::PBGame.PBPopcorn Read(global::PBGame.PBPopcorn obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
			case 1:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				obj.IsActive = reader.ReadBoolean();
				break;
			case 2:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				obj.CurrentStep = reader.ReadInt32();
				break;
			case 3:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				obj.AccumulatedGems = reader.ReadInt32();
				break;
			case 4:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				// As with the shuffle bag, incoming rewards are appended to any existing list.
				// Packed and unpacked encodings are both accepted.
				var original = obj.StepsReward;
				var stepsReward = original ?? new global::System.Collections.Generic.List<int>();
				if (reader.WireType != global::ProtoBuf.WireType.String) {
					var fieldNumber = reader.FieldNumber;
					do { stepsReward.Add(reader.ReadInt32()); }
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else {
					var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) stepsReward.Add(reader.ReadInt32());
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				}
				// The property is reassigned only when the list was newly created. An existing
				// list has already been updated in place.
				original = stepsReward == original ? null : stepsReward;
				if (original!=null) obj.StepsReward = original;
				break;
			case 5:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				obj.EndTime = reader.ReadDouble();
				break;
			case 6:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				obj.Ended = reader.ReadBoolean();
				break;
			case 7:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				obj.FirstEventStarted = reader.ReadBoolean();
				break;
			case 8:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				obj.PayerPriorToFirstEvent = reader.ReadBoolean();
				break;
			default:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				reader.SkipField();
				break;
		}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
		return obj;
	}
	/// <summary>
	/// A dictionary entry is written as a small message with the key in field 1 and the value in
	/// field 2. The value is nested as a length-delimited sub-item. StartSubItem and EndSubItem
	/// must bracket the nested Write so the length prefix covers exactly its bytes. A null key or
	/// value is simply left out.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBAchievementObjectiveProgress> pair, global::ProtoBuf.ProtoWriter writer) {
		var key = pair.Key;
		if (key!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(key, writer);
		}
		var value = pair.Value;
		if (value!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			var token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
			Write(value, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Rebuilds a dictionary entry from its sub-message. The key and value start from the passed
	/// pair, so a field missing from the data keeps that pair's component.
	/// </summary>
	private static global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBAchievementObjectiveProgress> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBAchievementObjectiveProgress> pair, global::ProtoBuf.ProtoReader reader) {
		string key = pair.Key;
		global::PBGame.PBAchievementObjectiveProgress value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
			case 1:
				var readKey = reader.ReadString();
				if (readKey!=null) key = readKey;
				break;
			case 2:
				var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				// The current value is passed to the nested Read, so it can be filled in place or
				// created there. The sub-item token must be closed before the next field is read.
				var readValue = Read(value, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (readValue!=null) value = readValue;
				break;
			default:
				reader.SkipField();
				break;
		}
		// KeyValuePair cannot be modified after construction, so a new pair is built from whatever
		// key and value were collected.
		pair = new global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBAchievementObjectiveProgress>(key, value);
		return pair;
	}
	/// <summary>
	/// Both the key and the value are strings under length-delimited headers, fields 1 and 2, and
	/// each is left out when null.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<string, string> pair, global::ProtoBuf.ProtoWriter writer) {
		var key = pair.Key;
		if (key!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(key, writer);
		}
		var value = pair.Value;
		if (value!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(value, writer);
		}
	}
	/// <summary>
	/// A missing field leaves that side of the passed pair, which is null when the caller starts
	/// from a default pair.
	/// </summary>
	private static global::System.Collections.Generic.KeyValuePair<string, string> Read(global::System.Collections.Generic.KeyValuePair<string, string> pair, global::ProtoBuf.ProtoReader reader) {
		string key = pair.Key;
		string value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
			case 1:
				var readKey = reader.ReadString();
				if (readKey!=null) key = readKey;
				break;
			case 2:
				var readValue = reader.ReadString();
				if (readValue!=null) value = readValue;
				break;
			default:
				reader.SkipField();
				break;
		}
		pair = new global::System.Collections.Generic.KeyValuePair<string, string>(key, value);
		return pair;
	}
	/// <summary>
	/// The key is optional, but the integer value is written unconditionally. A count of 0 is
	/// therefore still present on the wire, unlike the zero-skipping in the message writers above.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<string, int> pair, global::ProtoBuf.ProtoWriter writer) {
		var key = pair.Key;
		if (key!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(key, writer);
		}
		var value = pair.Value;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
	}
	/// <summary>
	/// If field 2 is absent the value stays at the passed pair's value, 0 for a default pair. If
	/// the key is absent it stays null.
	/// </summary>
	private static global::System.Collections.Generic.KeyValuePair<string, int> Read(global::System.Collections.Generic.KeyValuePair<string, int> pair, global::ProtoBuf.ProtoReader reader) {
		string key = pair.Key;
		int value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
			case 1:
				var readKey = reader.ReadString();
				if (readKey!=null) key = readKey;
				break;
			case 2:
				value = reader.ReadInt32();
				break;
			default:
				reader.SkipField();
				break;
		}
		pair = new global::System.Collections.Generic.KeyValuePair<string, int>(key, value);
		return pair;
	}
	/// <summary>
	/// Same entry layout as the other string-keyed entries, with a PBExhibitData value nested as a
	/// sub-item under field 2.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBExhibitData> pair, global::ProtoBuf.ProtoWriter writer) {
		var key = pair.Key;
		if (key!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(key, writer);
		}
		var value = pair.Value;
		if (value!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			var token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
			Write(value, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Merges key and nested value exactly as the other object-valued entry readers do, building a
	/// new pair at the end.
	/// </summary>
	private static global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBExhibitData> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBExhibitData> pair, global::ProtoBuf.ProtoReader reader) {
		string key = pair.Key;
		global::PBGame.PBExhibitData value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
			case 1:
				var readKey = reader.ReadString();
				if (readKey!=null) key = readKey;
				break;
			case 2:
				var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				var readValue = Read(value, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (readValue!=null) value = readValue;
				break;
			default:
				reader.SkipField();
				break;
		}
		pair = new global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBExhibitData>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes eight integer counters as fields 1 to 8, each only when non-zero. It then writes the
	/// per-level dictionary as repeated field 9, one entry sub-message per key.
	/// </summary>
	private static void Write(global::PBGame.PBMuseumStat obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(global::PBGame.PBMuseumStat)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBMuseumStat), obj.GetType());
		int picturesTaken = obj.PicturesTaken;
		if (picturesTaken!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(picturesTaken, writer);
		}
		int picturesStored = obj.PicturesStored;
		if (picturesStored!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(picturesStored, writer);
		}
		int picturesSold = obj.PicturesSold;
		if (picturesSold!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(picturesSold, writer);
		}
		int friendsInvited = obj.FriendsInvited;
		if (friendsInvited!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(friendsInvited, writer);
		}
		int coinsSpentDecorations = obj.CoinsSpentDecorations;
		if (coinsSpentDecorations!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(coinsSpentDecorations, writer);
		}
		int islandsUnlocked = obj.IslandsUnlocked;
		if (islandsUnlocked!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(islandsUnlocked, writer);
		}
		int numberOfRollPacksPurchased = obj.NumberOfRollPacksPurchased;
		if (numberOfRollPacksPurchased!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(numberOfRollPacksPurchased, writer);
		}
		int numberOfTimesAlbumWasOpened = obj.NumberOfTimesAlbumWasOpened;
		if (numberOfTimesAlbumWasOpened!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(numberOfTimesAlbumWasOpened, writer);
		}
		global::System.Collections.Generic.Dictionary<string, int> numberOfTimesAlbumWasOpenedByLevel = obj.NumberOfTimesAlbumWasOpenedByLevel;
		if (numberOfTimesAlbumWasOpenedByLevel!=null) {
			foreach (global::System.Collections.Generic.KeyValuePair<string, int> item in numberOfTimesAlbumWasOpenedByLevel) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
				// null is passed as the instance because a KeyValuePair is a value type, not an
				// object the writer can register. The per-entry Write overload chosen here is the
				// string-to-int one.
				var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
	/// <summary>
	/// Counter fields overwrite the current values. Field 9 entries are added to the per-level
	/// dictionary, which is created only if it was null.
	/// </summary>
	private static global::PBGame.PBMuseumStat Read(global::PBGame.PBMuseumStat obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
			case 1:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.PicturesTaken = reader.ReadInt32();
				break;
			case 2:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.PicturesStored = reader.ReadInt32();
				break;
			case 3:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.PicturesSold = reader.ReadInt32();
				break;
			case 4:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.FriendsInvited = reader.ReadInt32();
				break;
			case 5:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.CoinsSpentDecorations = reader.ReadInt32();
				break;
			case 6:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.IslandsUnlocked = reader.ReadInt32();
				break;
			case 7:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.NumberOfRollPacksPurchased = reader.ReadInt32();
				break;
			case 8:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.NumberOfTimesAlbumWasOpened = reader.ReadInt32();
				break;
			case 9:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				var original = obj.NumberOfTimesAlbumWasOpenedByLevel;
				var numberOfTimesAlbumWasOpenedByLevel = original ?? new global::System.Collections.Generic.Dictionary<string, int>();
				// The captured field number lets the do-while consume a run of consecutive field-9
				// entries in one pass. A later, separate run re-enters this case and is added to
				// the same dictionary.
				var fieldNumber = reader.FieldNumber;
				do { 
					// Each entry is read into a default pair, so an entry lacking field 1 has a
					// null key and one lacking field 2 gets the value 0.
					global::System.Collections.Generic.KeyValuePair<string, int> emptyPair = (default(global::System.Collections.Generic.KeyValuePair<string, int>));
					var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// The entry is added through ICollection.Add. For a Dictionary this throws if
					// the key is null or already present, including a key that was present before
					// the read began.
					var entry = Read(emptyPair, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, int>>)numberOfTimesAlbumWasOpenedByLevel).Add(entry);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// Assigns the dictionary back only when it was freshly created. An existing
				// dictionary was filled in place.
				original = numberOfTimesAlbumWasOpenedByLevel == original ? null : numberOfTimesAlbumWasOpenedByLevel;
				if (original!=null) obj.NumberOfTimesAlbumWasOpenedByLevel = original;
				break;
			default:
				if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				reader.SkipField();
				break;
		}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
		return obj;
	}
	/// <summary>
	/// The key is optional, but the boolean value is always written, so a false value is explicit
	/// on the wire.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<string, bool> pair, global::ProtoBuf.ProtoWriter writer) {
		var key = pair.Key;
		if (key!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(key, writer);
		}
		var value = pair.Value;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
	}
	/// <summary>
	/// A missing field 2 leaves the value from the passed pair, which is false for a default pair.
	/// </summary>
	private static global::System.Collections.Generic.KeyValuePair<string, bool> Read(global::System.Collections.Generic.KeyValuePair<string, bool> pair, global::ProtoBuf.ProtoReader reader) {
		string key = pair.Key;
		bool value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
			case 1:
				var readKey = reader.ReadString();
				if (readKey!=null) key = readKey;
				break;
			case 2:
				value = reader.ReadBoolean();
				break;
			default:
				reader.SkipField();
				break;
		}
		pair = new global::System.Collections.Generic.KeyValuePair<string, bool>(key, value);
		return pair;
	}
	/// <summary>
	/// Nests a whole shuffle bag as the entry value. The bag's own Write writes its list inside the
	/// length-delimited sub-item opened here.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBLevelShuffleBag> pair, global::ProtoBuf.ProtoWriter writer) {
		var key = pair.Key;
		if (key!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(key, writer);
		}
		var value = pair.Value;
		if (value!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			var token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
			Write(value, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// The nested read goes to the PBLevelShuffleBag reader above. When the passed value is null it
	/// creates a new bag, which holds an empty list only when the sub-message is empty. Either way
	/// the result is non-null, so field 2 always replaces the value in the pair.
	/// </summary>
	private static global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBLevelShuffleBag> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBLevelShuffleBag> pair, global::ProtoBuf.ProtoReader reader) {
		string key = pair.Key;
		global::PBGame.PBLevelShuffleBag value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
			case 1:
				var readKey = reader.ReadString();
				if (readKey!=null) key = readKey;
				break;
			case 2:
				var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				var readValue = Read(value, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (readValue!=null) value = readValue;
				break;
			default:
				reader.SkipField();
				break;
		}
		pair = new global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBLevelShuffleBag>(key, value);
		return pair;
	}
}
