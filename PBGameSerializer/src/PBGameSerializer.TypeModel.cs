/*
 * Serializes and deserializes the PBGame data types in protocol buffer format by extending
 * protobuf-net's TypeModel. GetKeyImpl maps a CLR type to an integer key through the knownTypes
 * table. Serialize and Deserialize switch on that key to call the matching static Write or Read
 * overload, so key numbers and switch cases have to stay in step. The Write methods here check the
 * exact runtime type, then emit only fields that differ from their default, nesting sub-messages
 * between StartSubItem and EndSubItem. The Read methods loop over field headers, create their
 * target only when none was passed in, register it with NoteObject, merge known fields into it and
 * skip unknown ones.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PBGame;

public sealed partial class PBGameSerializer : TypeModel
{
	/// <summary>
	/// Reads a PBLocalNotification message, merging into obj when one is given and otherwise
	/// creating it. Fields 1 and 3 are strings, 2 is a float, 4 is an int, and 5 is a
	/// string-to-string map sent as repeated entry sub-messages. Any other field number is skipped.
	/// The result is never null: even a message with no fields yields a new instance.
	/// </summary>
	static PBLocalNotification Read(PBLocalNotification obj, ProtoReader reader)
	{
		// ReadFieldHeader returns 0 once the current message or sub-message has no more fields,
		// which is what ends this loop.
		for (int field; (field = reader.ReadFieldHeader()) > 0;)
		{
			if (field == 1)
			{
				// The instance is created only when the first field arrives, so a caller-supplied
				// obj is reused. NoteObject registers the new instance with the reader before any
				// field is filled in, and every branch below repeats this same step.
				if (object.ReferenceEquals(obj, null))
				{
					PBLocalNotification created = new PBLocalNotification();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				string notificationId = reader.ReadString();
				// A null result leaves the current NotificationId untouched instead of clearing
				// it.
				if (notificationId != null)
				{
					obj.NotificationId = notificationId;
				}
			}
			else if (field == 2)
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBLocalNotification created = new PBLocalNotification();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// Unlike the string fields, the float is assigned unconditionally, so a 0 on the
				// wire overwrites any earlier Time.
				float time = reader.ReadSingle();
				obj.Time = time;
			}
			else if (field == 3)
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBLocalNotification created = new PBLocalNotification();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				string message = reader.ReadString();
				if (message != null)
				{
					obj.Message = message;
				}
			}
			else if (field == 4)
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBLocalNotification created = new PBLocalNotification();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int notificationType = reader.ReadInt32();
				obj.NotificationType = notificationType;
			}
			else if (field == 5)
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBLocalNotification created = new PBLocalNotification();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// Field 5 merges into the existing UserInfo dictionary when there is one, so
				// entries already present are kept and the incoming ones are added beside them.
				Dictionary<string,string> userInfo = obj.UserInfo;
				Dictionary<string,string> original = userInfo;
				if (userInfo == null)
				{
					// A fresh dictionary is made only when UserInfo was null; original still holds
					// the old null reference so the step after the loop can tell the two cases
					// apart.
					userInfo = new Dictionary<string,string>();
				}
				// The field number is kept so the loop can go on consuming consecutive entries
				// that carry the same number, which is how a map's entries arrive on the wire.
				int fieldNumber = reader.FieldNumber;
				do
				{
					Dictionary<string,string> target = userInfo;
					KeyValuePair<string,string> emptyPair = new KeyValuePair<string,string>();
					// Each entry is a length-delimited sub-message. StartSubItem and EndSubItem
					// confine the reader to it while the KeyValuePair Read parses key and value
					// starting from a default pair.
					SubItemToken token = ProtoReader.StartSubItem(reader);
					KeyValuePair<string,string> pair = Read(emptyPair, reader);
					ProtoReader.EndSubItem(token, reader);
					// Dictionary.Add throws ArgumentException when the key is already present,
					// whether it came from an earlier entry in this message or from entries the
					// dictionary held before the read.
					target.Add(pair.Key, pair.Value);
				} while (reader.TryReadFieldHeader(fieldNumber));
				// original ends up null when the dictionary was filled in place and holds the new
				// dictionary when one was created. Example: UserInfo null, a new dictionary is
				// made, the references differ, and the new dictionary is assigned. With UserInfo
				// already set, the references match and nothing is assigned, because the entries
				// were added to it directly.
				original = object.ReferenceEquals(original, userInfo) ? null : userInfo;
				if (original != null)
				{
					obj.UserInfo = original;
				}
			}
			else
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBLocalNotification created = new PBLocalNotification();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// Unknown field numbers are skipped according to their wire type, so data with
				// extra fields still reads; those values are dropped.
				reader.SkipField();
			}
		}
		// Reached when the message had no fields and no obj was passed in; creating the instance
		// here keeps the result non-null.
		if (object.ReferenceEquals(obj, null))
		{
			PBLocalNotification created = new PBLocalNotification();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes PBPromotionInfo as a single optional field after checking the object's exact type.
	/// </summary>
	static void Write(PBPromotionInfo obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PBPromotionInfo))
		{
			// Any subclass instance makes ThrowUnexpectedSubtype throw, so only PBPromotionInfo
			// itself gets past this point.
			TypeModel.ThrowUnexpectedSubtype(typeof(PBPromotionInfo), obj.GetType());
		}
		double start = obj.Start;
		// A Start equal to 0 is not written at all, and -0.0 compares equal to 0, so it is left
		// out too. Example: Start 0 writes zero bytes. Start 12.5 writes a header for field 1 with
		// wire type Fixed64, followed by the 8 bytes of the double.
		if (start != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed64, writer);
			ProtoWriter.WriteDouble(start, writer);
		}
	}

	/// <summary>
	/// Reads PBPromotionInfo in the same pattern: field 1 as a double and anything else skipped. A
	/// new instance is created and noted only if obj was null.
	/// </summary>
	static PBPromotionInfo Read(PBPromotionInfo obj, ProtoReader reader)
	{
		for (int field; (field = reader.ReadFieldHeader()) > 0;)
		{
			if (field == 1)
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBPromotionInfo created = new PBPromotionInfo();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// Each occurrence of field 1 overwrites Start, so when the field repeats the last
				// value wins.
				double start = reader.ReadDouble();
				obj.Start = start;
			}
			else
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBPromotionInfo created = new PBPromotionInfo();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				reader.SkipField();
			}
		}
		if (object.ReferenceEquals(obj, null))
		{
			PBPromotionInfo created = new PBPromotionInfo();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes the six PBDailySnapSil fields in field-number order after the exact-type check. Each
	/// field is left out when it is null, zero or false.
	/// </summary>
	static void Write(PBDailySnapSil obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PBDailySnapSil))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBDailySnapSil), obj.GetType());
		}
		string exhibitUid = obj.ExhibitUid;
		// Only null strings are left out; an empty string is still written, as a header followed
		// by length 0.
		if (exhibitUid != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(exhibitUid, writer);
		}
		string animalUid = obj.AnimalUid;
		if (animalUid != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(animalUid, writer);
		}
		int slotIndex = obj.SlotIndex;
		if (slotIndex != 0)
		{
			// SlotIndex goes out as a varint; through WriteInt32 a negative index takes ten bytes
			// on the wire.
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(slotIndex, writer);
		}
		PBPicture picture = obj.Picture;
		if (picture != null)
		{
			// Picture is nested as a length-delimited sub-message. StartSubItem and EndSubItem
			// frame the bytes that the PBPicture Write produces, and the two calls must stay
			// paired.
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(picture, writer);
			Write(picture, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		char keywordLetter = obj.KeywordLetter;
		// The char is sent as its UInt16 code, and the '\0' character, which is the default, is
		// omitted. Example: 'A' is code 65 and fits in one varint byte.
		if (keywordLetter != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteUInt16(keywordLetter, writer);
		}
		bool unveiled = obj.Unveiled;
		// Only true is written; false is the default and is left out.
		if (unveiled)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(unveiled, writer);
		}
	}

	/// <summary>
	/// Reads PBDailySnapSil, mirroring the writer field for field. It returns a non-null instance
	/// even for an empty message.
	/// </summary>
	static PBDailySnapSil Read(PBDailySnapSil obj, ProtoReader reader)
	{
		for (int field; (field = reader.ReadFieldHeader()) > 0;)
		{
			if (field == 1)
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBDailySnapSil created = new PBDailySnapSil();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				string exhibitUid = reader.ReadString();
				if (exhibitUid != null)
				{
					obj.ExhibitUid = exhibitUid;
				}
			}
			else if (field == 2)
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBDailySnapSil created = new PBDailySnapSil();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				string animalUid = reader.ReadString();
				if (animalUid != null)
				{
					obj.AnimalUid = animalUid;
				}
			}
			else if (field == 3)
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBDailySnapSil created = new PBDailySnapSil();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// Like the other scalar fields, SlotIndex is overwritten on every occurrence,
				// including by an explicit 0.
				int slotIndex = reader.ReadInt32();
				obj.SlotIndex = slotIndex;
			}
			else if (field == 4)
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBDailySnapSil created = new PBDailySnapSil();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// The current Picture is handed to the nested Read inside its sub-message bounds,
				// and only a non-null result is assigned back.
				PBPicture existing = obj.Picture;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				PBPicture readPicture = Read(existing, reader);
				ProtoReader.EndSubItem(token, reader);
				PBPicture picture = readPicture;
				if (picture != null)
				{
					obj.Picture = picture;
				}
			}
			else if (field == 5)
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBDailySnapSil created = new PBDailySnapSil();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// Read back as UInt16 and cast to char, matching how Write stores the letter.
				char keywordLetter = (char)reader.ReadUInt16();
				obj.KeywordLetter = keywordLetter;
			}
			else if (field == 6)
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBDailySnapSil created = new PBDailySnapSil();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				bool unveiled = reader.ReadBoolean();
				obj.Unveiled = unveiled;
			}
			else
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBDailySnapSil created = new PBDailySnapSil();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				reader.SkipField();
			}
		}
		if (object.ReferenceEquals(obj, null))
		{
			PBDailySnapSil created = new PBDailySnapSil();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes PBDailySnapPrize: Type as string field 1 when not null, and Amount as varint field 2
	/// when not 0.
	/// </summary>
	static void Write(PBDailySnapPrize obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PBDailySnapPrize))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBDailySnapPrize), obj.GetType());
		}
		string type = obj.Type;
		if (type != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(type, writer);
		}
		int amount = obj.Amount;
		if (amount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(amount, writer);
		}
	}

	/// <summary>
	/// Reads PBDailySnapPrize. A null Type string keeps the current value, and unknown fields are
	/// skipped.
	/// </summary>
	static PBDailySnapPrize Read(PBDailySnapPrize obj, ProtoReader reader)
	{
		for (int field; (field = reader.ReadFieldHeader()) > 0;)
		{
			if (field == 1)
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBDailySnapPrize created = new PBDailySnapPrize();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				string type = reader.ReadString();
				if (type != null)
				{
					obj.Type = type;
				}
			}
			else if (field == 2)
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBDailySnapPrize created = new PBDailySnapPrize();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int amount = reader.ReadInt32();
				obj.Amount = amount;
			}
			else
			{
				if (object.ReferenceEquals(obj, null))
				{
					PBDailySnapPrize created = new PBDailySnapPrize();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				reader.SkipField();
			}
		}
		if (object.ReferenceEquals(obj, null))
		{
			PBDailySnapPrize created = new PBDailySnapPrize();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	protected override int GetKeyImpl(Type type)
	{
		int key;
		// A type missing from knownTypes gets -1, the value this model returns for a type it has
		// no key for.
		return knownTypes.TryGetValue(type, out key)?key:-1;
	}
	/// <summary>
	/// Casts value to the type bound to key and passes it to the matching Write. The case numbers
	/// must equal the keys GetKeyImpl returns for those types, and an unknown key writes nothing.
	/// Example: key 53 casts to PBPromotionInfo and writes at most its Start field.
	/// </summary>
	protected override void Serialize(int key, object value, ProtoWriter writer)
	{
		switch (key)
		{
			default:
				return;
			case 0:
				Write((PBGame.PBBank)value, writer);
				break;
			case 1:
				Write((PBGame.PBExplorerBuilding)value, writer);
				break;
			case 2:
				Write((PBGame.PBLobby)value, writer);
				break;
			case 3:
				Write((PBGame.PBAchievementObjectiveProgress)value, writer);
				break;
			case 4:
				Write((PBGame.PBAchievementProgress)value, writer);
				break;
			case 5:
				Write((PBGame.PBBuilding)value, writer);
				break;
			case 6:
				Write((PBGame.PBCamera)value, writer);
				break;
			case 7:
				Write((PBGame.PBExhibitData)value, writer);
				break;
			case 8:
				Write((PBGame.PBFBFriendsData)value, writer);
				break;
			case 9:
				Write((PBGame.PBGift)value, writer);
				break;
			case 10:
				Write((PBGame.PBMuseum)value, writer);
				break;
			case 11:
				Write((PBGame.PBPicture)value, writer);
				break;
			case 12:
				Write((PBGame.PBPlayer)value, writer);
				break;
			case 13:
				Write((PBGame.PBVehicle)value, writer);
				break;
			case 14:
				Write((PBGame.PBWalletCurrency)value, writer);
				break;
			case 15:
				Write((PBGame.PBCollection)value, writer);
				break;
			case 16:
				Write((PBGame.PBAnimalCollection)value, writer);
				break;
			case 17:
				Write((PBGame.PBCollectionSlot)value, writer);
				break;
			case 18:
				Write((PBGame.PBWorldDrop)value, writer);
				break;
			case 19:
				Write((PBGame.PBWorldDrops)value, writer);
				break;
			case 20:
				Write((PBGame.PBIAPRecord)value, writer);
				break;
			case 21:
				Write((PBGame.PBLevelShuffleBag)value, writer);
				break;
			case 22:
				Write((PBGame.PBIsland)value, writer);
				break;
			case 23:
				Write((PBGame.PBGiftInfo)value, writer);
				break;
			case 24:
				Write((PBGame.PBPopcorn)value, writer);
				break;
			case 25:
				// Keys 25 to 28, 30 to 42, 44, 45, 49 and 50 are map entries cast to KeyValuePair
				// structs; the rest are message classes.
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBAchievementObjectiveProgress>)value, writer);
				break;
			case 26:
				Write((System.Collections.Generic.KeyValuePair<string,string>)value, writer);
				break;
			case 27:
				Write((System.Collections.Generic.KeyValuePair<string,int>)value, writer);
				break;
			case 28:
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBExhibitData>)value, writer);
				break;
			case 29:
				Write((PBGame.PBMuseumStat)value, writer);
				break;
			case 30:
				Write((System.Collections.Generic.KeyValuePair<string,bool>)value, writer);
				break;
			case 31:
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBLevelShuffleBag>)value, writer);
				break;
			case 32:
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBIsland>)value, writer);
				break;
			case 33:
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBCollection>)value, writer);
				break;
			case 34:
				Write((System.Collections.Generic.KeyValuePair<string,float>)value, writer);
				break;
			case 35:
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBFBFriendsData>)value, writer);
				break;
			case 36:
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBCamera>)value, writer);
				break;
			case 37:
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBVehicle>)value, writer);
				break;
			case 38:
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBWalletCurrency>)value, writer);
				break;
			case 39:
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBAchievementProgress>)value, writer);
				break;
			case 40:
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBResource>)value, writer);
				break;
			case 41:
				Write((System.Collections.Generic.KeyValuePair<int,PBGame.PBLocalNotification>)value, writer);
				break;
			case 42:
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBObjectiveProgress>)value, writer);
				break;
			case 43:
				Write((PBGame.PBObjectiveProgress)value, writer);
				break;
			case 44:
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBGiftInfo>)value, writer);
				break;
			case 45:
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBPromotionInfo>)value, writer);
				break;
			case 46:
				Write((PBGame.PBDailySnap)value, writer);
				break;
			case 47:
				Write((PBGame.PBFerrisWheel)value, writer);
				break;
			case 48:
				Write((PBGame.PBLeaderboard)value, writer);
				break;
			case 49:
				Write((System.Collections.Generic.KeyValuePair<string,PBGame.PBAnimalCollection>)value, writer);
				break;
			case 50:
				Write((System.Collections.Generic.KeyValuePair<int,PBGame.PBCollectionSlot>)value, writer);
				break;
			case 51:
				Write((PBGame.PBResource)value, writer);
				break;
			case 52:
				Write((PBGame.PBLocalNotification)value, writer);
				break;
			case 53:
				Write((PBGame.PBPromotionInfo)value, writer);
				break;
			case 54:
				Write((PBGame.PBDailySnapSil)value, writer);
				break;
			case 55:
				Write((PBGame.PBDailySnapPrize)value, writer);
				break;
		}
	}

	/// <summary>
	/// Hands value to the Read selected by key and returns the result as object. An unknown key
	/// returns null without reading anything.
	/// </summary>
	protected override object Deserialize(int key, object value, ProtoReader reader)
	{
		switch (key)
		{
			default:
				return null;
			case 0:
				return Read((PBGame.PBBank)value, reader);
			case 1:
				return Read((PBGame.PBExplorerBuilding)value, reader);
			case 2:
				return Read((PBGame.PBLobby)value, reader);
			case 3:
				return Read((PBGame.PBAchievementObjectiveProgress)value, reader);
			case 4:
				return Read((PBGame.PBAchievementProgress)value, reader);
			case 5:
				return Read((PBGame.PBBuilding)value, reader);
			case 6:
				return Read((PBGame.PBCamera)value, reader);
			case 7:
				return Read((PBGame.PBExhibitData)value, reader);
			case 8:
				return Read((PBGame.PBFBFriendsData)value, reader);
			case 9:
				return Read((PBGame.PBGift)value, reader);
			case 10:
				return Read((PBGame.PBMuseum)value, reader);
			case 11:
				return Read((PBGame.PBPicture)value, reader);
			case 12:
				return Read((PBGame.PBPlayer)value, reader);
			case 13:
				return Read((PBGame.PBVehicle)value, reader);
			case 14:
				return Read((PBGame.PBWalletCurrency)value, reader);
			case 15:
				return Read((PBGame.PBCollection)value, reader);
			case 16:
				return Read((PBGame.PBAnimalCollection)value, reader);
			case 17:
				return Read((PBGame.PBCollectionSlot)value, reader);
			case 18:
				return Read((PBGame.PBWorldDrop)value, reader);
			case 19:
				return Read((PBGame.PBWorldDrops)value, reader);
			case 20:
				return Read((PBGame.PBIAPRecord)value, reader);
			case 21:
				return Read((PBGame.PBLevelShuffleBag)value, reader);
			case 22:
				return Read((PBGame.PBIsland)value, reader);
			case 23:
				return Read((PBGame.PBGiftInfo)value, reader);
			case 24:
				return Read((PBGame.PBPopcorn)value, reader);
			// Keys for KeyValuePair types go through the Read...Entry helpers rather than a direct cast,
			// because the incoming value may be null and a struct cannot be unboxed from null.
			// Class types cast null without error and reach Read directly.
			case 25:
				return ReadAchievementObjectiveProgressEntry(value, reader);
			case 26:
				return ReadStringEntry(value, reader);
			case 27:
				return ReadIntEntry(value, reader);
			case 28:
				return ReadExhibitDataEntry(value, reader);
			case 29:
				return Read((PBGame.PBMuseumStat)value, reader);
			case 30:
				return ReadBoolEntry(value, reader);
			case 31:
				return ReadLevelShuffleBagEntry(value, reader);
			case 32:
				return ReadIslandEntry(value, reader);
			case 33:
				return ReadCollectionEntry(value, reader);
			case 34:
				return ReadFloatEntry(value, reader);
			case 35:
				return ReadFBFriendsDataEntry(value, reader);
			case 36:
				return ReadCameraEntry(value, reader);
			case 37:
				return ReadVehicleEntry(value, reader);
			case 38:
				return ReadWalletCurrencyEntry(value, reader);
			case 39:
				return ReadAchievementProgressEntry(value, reader);
			case 40:
				return ReadResourceEntry(value, reader);
			case 41:
				return ReadLocalNotificationEntry(value, reader);
			case 42:
				return ReadObjectiveProgressEntry(value, reader);
			case 43:
				return Read((PBGame.PBObjectiveProgress)value, reader);
			case 44:
				return ReadGiftInfoEntry(value, reader);
			case 45:
				return ReadPromotionInfoEntry(value, reader);
			case 46:
				return Read((PBGame.PBDailySnap)value, reader);
			case 47:
				return Read((PBGame.PBFerrisWheel)value, reader);
			case 48:
				return Read((PBGame.PBLeaderboard)value, reader);
			case 49:
				return ReadAnimalCollectionEntry(value, reader);
			case 50:
				return ReadCollectionSlotEntry(value, reader);
			case 51:
				return Read((PBGame.PBResource)value, reader);
			case 52:
				// Key 52 reaches the PBLocalNotification Read above, which returns a new noted
				// instance when value is null.
				return Read((PBGame.PBLocalNotification)value, reader);
			case 53:
				return Read((PBGame.PBPromotionInfo)value, reader);
			case 54:
				return Read((PBGame.PBDailySnapSil)value, reader);
			case 55:
				// Keys 53 to 55 use the Read methods defined in this file, each of which returns a
				// non-null instance for a null value.
				return Read((PBGame.PBDailySnapPrize)value, reader);
		}
	}
	/// <summary>
	/// Unboxing a null object to a KeyValuePair struct would throw NullReferenceException, so a
	/// null value is replaced by a default pair whose key and value are null or zero. The same
	/// holds for every Read...Entry helper below.
	/// </summary>
	internal static object ReadAchievementObjectiveProgressEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBAchievementObjectiveProgress>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBAchievementObjectiveProgress>(), reader);
	}
	internal static object ReadStringEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,string>)value, reader);
		}
		return Read(new KeyValuePair<string,string>(), reader);
	}
	internal static object ReadIntEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,int>)value, reader);
		}
		// The default pair here has a null string key and an int value of 0.
		return Read(new KeyValuePair<string,int>(), reader);
	}
	internal static object ReadExhibitDataEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBExhibitData>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBExhibitData>(), reader);
	}
	internal static object ReadBoolEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,bool>)value, reader);
		}
		return Read(new KeyValuePair<string,bool>(), reader);
	}
	internal static object ReadLevelShuffleBagEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBLevelShuffleBag>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBLevelShuffleBag>(), reader);
	}
	internal static object ReadIslandEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBIsland>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBIsland>(), reader);
	}
	internal static object ReadCollectionEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBCollection>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBCollection>(), reader);
	}
	internal static object ReadFloatEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,float>)value, reader);
		}
		return Read(new KeyValuePair<string,float>(), reader);
	}
	internal static object ReadFBFriendsDataEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBFBFriendsData>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBFBFriendsData>(), reader);
	}
	internal static object ReadCameraEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBCamera>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBCamera>(), reader);
	}
	internal static object ReadVehicleEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBVehicle>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBVehicle>(), reader);
	}
	internal static object ReadWalletCurrencyEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBWalletCurrency>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBWalletCurrency>(), reader);
	}
	internal static object ReadAchievementProgressEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBAchievementProgress>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBAchievementProgress>(), reader);
	}
	internal static object ReadResourceEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBResource>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBResource>(), reader);
	}
	internal static object ReadLocalNotificationEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<int,PBGame.PBLocalNotification>)value, reader);
		}
		// This pair has an int key, so the default starts with key 0 rather than a null key.
		return Read(new KeyValuePair<int,PBGame.PBLocalNotification>(), reader);
	}
	internal static object ReadObjectiveProgressEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBObjectiveProgress>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBObjectiveProgress>(), reader);
	}
	internal static object ReadGiftInfoEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBGiftInfo>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBGiftInfo>(), reader);
	}
	internal static object ReadPromotionInfoEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBPromotionInfo>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBPromotionInfo>(), reader);
	}
	internal static object ReadAnimalCollectionEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<string,PBGame.PBAnimalCollection>)value, reader);
		}
		return Read(new KeyValuePair<string,PBGame.PBAnimalCollection>(), reader);
	}
	internal static object ReadCollectionSlotEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((System.Collections.Generic.KeyValuePair<int,PBGame.PBCollectionSlot>)value, reader);
		}
		// As with key 41, the int key of the default pair is 0, and the PBCollectionSlot value is
		// null.
		return Read(new KeyValuePair<int,PBGame.PBCollectionSlot>(), reader);
	}
}
