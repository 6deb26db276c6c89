public sealed partial class PBGameSerializer : ProtoBuf.Meta.TypeModel {
	private static void Write(global::PBGame.PBLevelShuffleBag obj, global::ProtoBuf.ProtoWriter writer) {
		// The type must match exactly, because a subclass's extra members have no field numbers
		// here and would be dropped silently.
		if ((object)obj.GetType() != (object)typeof(global::PBGame.PBLevelShuffleBag)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBLevelShuffleBag), obj.GetType());
		global::System.Collections.Generic.IList<int> values = (global::System.Collections.Generic.IList<int>)obj.TourShuffleBag;
		// A null list writes nothing, and so does an empty one. Either way, reading back leaves
		// the property as the constructor set it.
		if(values != null) {
			foreach (int item in values) {
				// Each element gets its own header (unpacked form). The reader also accepts the
				// packed form, so either layout reads back to the same list.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
			}
		}
	}
	private static global::PBGame.PBLevelShuffleBag Read(global::PBGame.PBLevelShuffleBag obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		// ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item. That is
		// what stops this loop for nested messages.
		while ((num = reader.ReadFieldHeader()) > 0) switch (num) {
			case 1:
				// The instance is created only when the first field arrives, and it is registered
				// with the reader before any of its fields are filled.
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBLevelShuffleBag(), reader);
				var field_a = obj.TourShuffleBag;
				var field_ = field_a ?? new global::System.Collections.Generic.List<int>();
				// A length-delimited wire type means the packed form: one header, then a run of
				// varints. Anything else means one header per element.
				if (reader.WireType != global::ProtoBuf.WireType.String) {
					var field_f = reader.FieldNumber;
					// The first value belongs to the header already read. TryReadFieldHeader then
					// consumes the following headers only while they repeat this field number.
					do { field_.Add(reader.ReadInt32()); }
					while (reader.TryReadFieldHeader(field_f));
				}
				else {
					var token_a = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) field_.Add(reader.ReadInt32());
					global::ProtoBuf.ProtoReader.EndSubItem(token_a, reader);
				}
				// If the property already held a list, it was appended to in place, so no
				// assignment is needed. Existing elements are kept, not replaced.
				field_a = field_ == field_a ? null : field_;
				if (field_a!=null) obj.TourShuffleBag = field_a;
				break;
			default:
				// Unknown field numbers are skipped, so data with extra fields still loads. Those
				// fields are not kept and will be gone after the next write.
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBLevelShuffleBag(), reader);
				reader.SkipField();
				break;
		}
		// An empty message has no fields at all, so the object is created here. This method
		// therefore never returns null.
		if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBLevelShuffleBag(), reader);
		return obj;
	}
	private static void Write(global::PBGame.PBIsland obj, global::ProtoBuf.ProtoWriter writer) {
		if ((object)obj.GetType() != (object)typeof(global::PBGame.PBIsland)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBIsland), obj.GetType());
		var field_a = obj.Status;
		// Zero is never written. On read, an absent field leaves the property at its constructor
		// value, so a constructor default other than zero would replace a stored zero.
		if (field_a!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field_a, writer);
		}
		var field_b = obj.WorkStartTime;
		// A stored -0.0 compares equal to 0 and is omitted. NaN compares unequal and is written.
		if (field_b!=((double)0)) {
			// A double always takes exactly 8 bytes on the wire, regardless of its value.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed64, writer);
			global::ProtoBuf.ProtoWriter.WriteDouble(field_b, writer);
		}
	}
	private static global::PBGame.PBIsland Read(global::PBGame.PBIsland obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) switch (num) {
			case 1:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBIsland(), reader);
				obj.Status = reader.ReadInt32();
				break;
			case 2:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBIsland(), reader);
				obj.WorkStartTime = reader.ReadDouble();
				break;
			default:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBIsland(), reader);
				reader.SkipField();
				break;
		}
		if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBIsland(), reader);
		return obj;
	}
	private static void Write(global::PBGame.PBGiftInfo obj, global::ProtoBuf.ProtoWriter writer) {
		if ((object)obj.GetType() != (object)typeof(global::PBGame.PBGiftInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBGiftInfo), obj.GetType());
		var field_a = obj.Amount;
		if (field_a!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field_a, writer);
		}
		var field_b = obj.Time;
		if (field_b!=((long)0)) {
			// The value is written as a plain varint, not zigzag. Negative times cost 10 bytes;
			// for example, -1 becomes ten bytes.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(field_b, writer);
		}
	}
	private static global::PBGame.PBGiftInfo Read(global::PBGame.PBGiftInfo obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) switch (num) {
			case 1:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBGiftInfo(), reader);
				obj.Amount = reader.ReadInt32();
				break;
			case 2:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBGiftInfo(), reader);
				obj.Time = reader.ReadInt64();
				break;
			default:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBGiftInfo(), reader);
				reader.SkipField();
				break;
		}
		if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBGiftInfo(), reader);
		return obj;
	}
	private static void Write(global::PBGame.PBPopcorn obj, global::ProtoBuf.ProtoWriter writer) {
		if ((object)obj.GetType() != (object)typeof(global::PBGame.PBPopcorn)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBPopcorn), obj.GetType());
		var field_a = obj.IsActive;
		// False is the default, so only true is written.
		if (field_a) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(field_a, writer);
		}
		var field_b = obj.CurrentStep;
		if (field_b!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field_b, writer);
		}
		var field_c = obj.AccumulatedGems;
		if (field_c!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field_c, writer);
		}
		var field_d = obj.StepsReward;
		// Like the shuffle bag list, this is written unpacked but read in either form. A null list
		// and an empty list look the same once stored.
		if (field_d!=null) {
			foreach (int item in field_d) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
			}
		}
		var field_e = obj.EndTime;
		if (field_e!=((double)0)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed64, writer);
			global::ProtoBuf.ProtoWriter.WriteDouble(field_e, writer);
		}
		var field_f = obj.Ended;
		if (field_f) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(field_f, writer);
		}
		var field_g = obj.FirstEventStarted;
		if (field_g) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(field_g, writer);
		}
		var field_h = obj.PayerPriorToFirstEvent;
		if (field_h) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(field_h, writer);
		}
	}
	private static global::PBGame.PBPopcorn Read(global::PBGame.PBPopcorn obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) switch (num) {
			case 1:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				obj.IsActive = reader.ReadBoolean();
				break;
			case 2:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				obj.CurrentStep = reader.ReadInt32();
				break;
			case 3:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				obj.AccumulatedGems = reader.ReadInt32();
				break;
			case 4:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				// Step rewards are appended to any list the object already holds. Reading into a
				// pre-filled object therefore lengthens the list rather than replacing it.
				var field_a = obj.StepsReward;
				var field_ = field_a ?? new global::System.Collections.Generic.List<int>();
				if (reader.WireType != global::ProtoBuf.WireType.String) {
					var field_f = reader.FieldNumber;
					do { field_.Add(reader.ReadInt32()); }
					while (reader.TryReadFieldHeader(field_f));
				}
				else {
					var token_a = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) field_.Add(reader.ReadInt32());
					global::ProtoBuf.ProtoReader.EndSubItem(token_a, reader);
				}
				field_a = field_ == field_a ? null : field_;
				if (field_a!=null) obj.StepsReward = field_a;
				break;
			case 5:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				obj.EndTime = reader.ReadDouble();
				break;
			case 6:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				obj.Ended = reader.ReadBoolean();
				break;
			case 7:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				obj.FirstEventStarted = reader.ReadBoolean();
				break;
			case 8:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				obj.PayerPriorToFirstEvent = reader.ReadBoolean();
				break;
			default:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
				reader.SkipField();
				break;
		}
		if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBPopcorn(), reader);
		return obj;
	}
	/// <summary>
	/// A map entry is its own sub-message: the key as field 1, the value as field 2. A null key or
	/// value is left out entirely.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBAchievementObjectiveProgress> pair, global::ProtoBuf.ProtoWriter writer) {
		var field_a = pair.Key;
		if (field_a!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(field_a, writer);
		}
		var field_b = pair.Value;
		if (field_b!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			// The value instance is handed to the writer along with its sub-item.
			var token = global::ProtoBuf.ProtoWriter.StartSubItem(field_b, writer);
			Write(field_b, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}
	private static global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBAchievementObjectiveProgress> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBAchievementObjectiveProgress> pair, global::ProtoBuf.ProtoReader reader) {
		string key = pair.Key;
		global::PBGame.PBAchievementObjectiveProgress val = pair.Value;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) switch (num) {
			case 1:
				// Only a non-null result replaces the key, so an entry without field 1 keeps the
				// key the pair came in with.
				var doNotInline_key_0_key = reader.ReadString();
				if (doNotInline_key_0_key!=null) key = doNotInline_key_0_key;
				break;
			case 2:
				var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				// The existing value, or null, is passed in so repeated field-2 data merges into
				// one object instead of replacing it.
				var doNotInline_val_1_key = Read(val, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (doNotInline_val_1_key!=null) val = doNotInline_val_1_key;
				break;
			default:
				reader.SkipField();
				break;
		}
		// KeyValuePair is immutable, so the result is rebuilt from the locals.
		pair = new global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBAchievementObjectiveProgress>(key, val);
		return pair;
	}
	private static void Write(global::System.Collections.Generic.KeyValuePair<string, string> pair, global::ProtoBuf.ProtoWriter writer) {
		var field_a = pair.Key;
		if (field_a!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(field_a, writer);
		}
		var field_b = pair.Value;
		if (field_b!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(field_b, writer);
		}
	}
	private static global::System.Collections.Generic.KeyValuePair<string, string> Read(global::System.Collections.Generic.KeyValuePair<string, string> pair, global::ProtoBuf.ProtoReader reader) {
		string key = pair.Key;
		string val = pair.Value;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) switch (num) {
			case 1:
				var doNotInline_key_0_key = reader.ReadString();
				if (doNotInline_key_0_key!=null) key = doNotInline_key_0_key;
				break;
			case 2:
				var doNotInline_val_1_key = reader.ReadString();
				if (doNotInline_val_1_key!=null) val = doNotInline_val_1_key;
				break;
			default:
				reader.SkipField();
				break;
		}
		pair = new global::System.Collections.Generic.KeyValuePair<string, string>(key, val);
		return pair;
	}
	private static void Write(global::System.Collections.Generic.KeyValuePair<string, int> pair, global::ProtoBuf.ProtoWriter writer) {
		var field_a = pair.Key;
		if (field_a!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(field_a, writer);
		}
		var field_b = pair.Value;
		// Unlike message fields, an int value is written even when it is 0, so every entry carries
		// an explicit value.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(field_b, writer);
	}
	private static global::System.Collections.Generic.KeyValuePair<string, int> Read(global::System.Collections.Generic.KeyValuePair<string, int> pair, global::ProtoBuf.ProtoReader reader) {
		string key = pair.Key;
		// When field 2 is absent, the value stays at the incoming pair's value, which is 0 for the
		// default pair used by the caller.
		int val = pair.Value;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) switch (num) {
			case 1:
				var doNotInline_key_0_key = reader.ReadString();
				if (doNotInline_key_0_key!=null) key = doNotInline_key_0_key;
				break;
			case 2:
				val = reader.ReadInt32();
				break;
			default:
				reader.SkipField();
				break;
		}
		pair = new global::System.Collections.Generic.KeyValuePair<string, int>(key, val);
		return pair;
	}
	private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBExhibitData> pair, global::ProtoBuf.ProtoWriter writer) {
		var field_a = pair.Key;
		if (field_a!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(field_a, writer);
		}
		var field_b = pair.Value;
		if (field_b!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			var token = global::ProtoBuf.ProtoWriter.StartSubItem(field_b, writer);
			Write(field_b, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}
	private static global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBExhibitData> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBExhibitData> pair, global::ProtoBuf.ProtoReader reader) {
		string key = pair.Key;
		global::PBGame.PBExhibitData val = pair.Value;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) switch (num) {
			case 1:
				var doNotInline_key_0_key = reader.ReadString();
				if (doNotInline_key_0_key!=null) key = doNotInline_key_0_key;
				break;
			case 2:
				var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				var doNotInline_val_1_key = Read(val, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (doNotInline_val_1_key!=null) val = doNotInline_val_1_key;
				break;
			default:
				reader.SkipField();
				break;
		}
		pair = new global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBExhibitData>(key, val);
		return pair;
	}
	private static void Write(global::PBGame.PBMuseumStat obj, global::ProtoBuf.ProtoWriter writer) {
		if ((object)obj.GetType() != (object)typeof(global::PBGame.PBMuseumStat)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBMuseumStat), obj.GetType());
		int field_a = obj.PicturesTaken;
		if (field_a!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field_a, writer);
		}
		int field_b = obj.PicturesStored;
		if (field_b!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field_b, writer);
		}
		int field_c = obj.PicturesSold;
		if (field_c!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field_c, writer);
		}
		int field_d = obj.FriendsInvited;
		if (field_d!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field_d, writer);
		}
		int field_e = obj.CoinsSpentDecorations;
		if (field_e!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field_e, writer);
		}
		int field_f = obj.IslandsUnlocked;
		if (field_f!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field_f, writer);
		}
		int field_g = obj.NumberOfRollPacksPurchased;
		if (field_g!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field_g, writer);
		}
		int field_h = obj.NumberOfTimesAlbumWasOpened;
		if (field_h!=0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(field_h, writer);
		}
		global::System.Collections.Generic.Dictionary<string, int> field_i = obj.NumberOfTimesAlbumWasOpenedByLevel;
		if (field_i!=null) {
			foreach (global::System.Collections.Generic.KeyValuePair<string, int> item in field_i) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
				// The pair is a struct, so no object instance goes to the writer here, unlike the
				// message-valued entries.
				var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
	private static global::PBGame.PBMuseumStat Read(global::PBGame.PBMuseumStat obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) switch (num) {
			case 1:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.PicturesTaken = reader.ReadInt32();
				break;
			case 2:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.PicturesStored = reader.ReadInt32();
				break;
			case 3:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.PicturesSold = reader.ReadInt32();
				break;
			case 4:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.FriendsInvited = reader.ReadInt32();
				break;
			case 5:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.CoinsSpentDecorations = reader.ReadInt32();
				break;
			case 6:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.IslandsUnlocked = reader.ReadInt32();
				break;
			case 7:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.NumberOfRollPacksPurchased = reader.ReadInt32();
				break;
			case 8:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				obj.NumberOfTimesAlbumWasOpened = reader.ReadInt32();
				break;
			case 9:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				var field_a = obj.NumberOfTimesAlbumWasOpenedByLevel;
				// Entries are added to a dictionary the object may already hold. Keys present
				// before reading will collide.
				var field_ = field_a ?? new global::System.Collections.Generic.Dictionary<string, int>();
				var field_b = reader.FieldNumber;
				do { 
					// Each entry starts from a default pair, so nothing carries over from the
					// previous entry. An entry with no key field yields a null key.
					global::System.Collections.Generic.KeyValuePair<string, int> obj_field_ = (default(global::System.Collections.Generic.KeyValuePair<string, int>));
					// Every map entry is a length-delimited sub-message. Unlike the int lists,
					// there is no packed alternative.
					var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					var obj_field__2 = Read(obj_field_, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, int>>)field_).Add(obj_field__2);
				}
				while (reader.TryReadFieldHeader(field_b));
				// Assignment is needed only when a new dictionary was created. Otherwise the
				// existing one was filled in place.
				field_a = field_ == field_a ? null : field_;
				if (field_a!=null) obj.NumberOfTimesAlbumWasOpenedByLevel = field_a;
				break;
			default:
				if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
				reader.SkipField();
				break;
		}
		if ((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBGame.PBMuseumStat(), reader);
		return obj;
	}
	private static void Write(global::System.Collections.Generic.KeyValuePair<string, bool> pair, global::ProtoBuf.ProtoWriter writer) {
		var field_a = pair.Key;
		if (field_a!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(field_a, writer);
		}
		var field_b = pair.Value;
		// As with the int pair, false is written explicitly so each entry records its flag.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteBoolean(field_b, writer);
	}
	private static global::System.Collections.Generic.KeyValuePair<string, bool> Read(global::System.Collections.Generic.KeyValuePair<string, bool> pair, global::ProtoBuf.ProtoReader reader) {
		string key = pair.Key;
		bool val = pair.Value;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) switch (num) {
			case 1:
				var doNotInline_key_0_key = reader.ReadString();
				if (doNotInline_key_0_key!=null) key = doNotInline_key_0_key;
				break;
			case 2:
				val = reader.ReadBoolean();
				break;
			default:
				reader.SkipField();
				break;
		}
		pair = new global::System.Collections.Generic.KeyValuePair<string, bool>(key, val);
		return pair;
	}
	private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBLevelShuffleBag> pair, global::ProtoBuf.ProtoWriter writer) {
		var field_a = pair.Key;
		if (field_a!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(field_a, writer);
		}
		var field_b = pair.Value;
		if (field_b!=null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			var token = global::ProtoBuf.ProtoWriter.StartSubItem(field_b, writer);
			Write(field_b, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}
	private static global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBLevelShuffleBag> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBLevelShuffleBag> pair, global::ProtoBuf.ProtoReader reader) {
		string key = pair.Key;
		global::PBGame.PBLevelShuffleBag val = pair.Value;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) switch (num) {
			case 1:
				var doNotInline_key_0_key = reader.ReadString();
				if (doNotInline_key_0_key!=null) key = doNotInline_key_0_key;
				break;
			case 2:
				var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				// The shuffle bag Read never returns null, so a present field 2 always yields a
				// value, even when the sub-message is empty.
				var doNotInline_val_1_key = Read(val, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (doNotInline_val_1_key!=null) val = doNotInline_val_1_key;
				break;
			default:
				reader.SkipField();
				break;
		}
		pair = new global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBLevelShuffleBag>(key, val);
		return pair;
	}
}
