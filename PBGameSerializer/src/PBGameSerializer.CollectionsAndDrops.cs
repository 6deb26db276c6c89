/*
 * Converts several game data types (vehicle, wallet currency, animal collections and their slots,
 * world drops, purchase records) to and from the protocol buffer wire format using protobuf-net's
 * ProtoWriter and ProtoReader. Each type has a Write method that emits its non-default members
 * under fixed field numbers, and a Read method that loops over field headers until the reader
 * reports the end of the message. Read merges values into the instance it is given, or into a new
 * one it creates on first need. Nested messages and map entries are bracketed by
 * StartSubItem/EndSubItem around exactly one nested Write or Read, so the length prefix and end
 * position stay in step. Every Read returns a non-null instance, even for an empty message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PBGame;

public sealed partial class PBGameSerializer : TypeModel
{
	/// <summary>
	/// Writes only the engine value, as field 1 varint, and omits it when it is zero. A reader then
	/// falls back to the engine value the target object already holds.
	/// </summary>
	private static void Write(PBVehicle vehicle, ProtoWriter writer)
	{
		// The exact-type check means a subclass instance throws instead of being written with only
		// the base fields.
		if (vehicle.GetType() != typeof(PBVehicle))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBVehicle), vehicle.GetType());
		}
		// Example: an engine value of 3 becomes header byte 0x08 (field 1, varint) followed by
		// 0x03. A negative int32 is sign-extended and takes ten varint bytes.
		int engine = vehicle.Engine;
		if (engine != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(engine, writer);
		}
	}

	/// <summary>
	/// Merges into the given vehicle, or creates one lazily. ReadFieldHeader returns 0 at the end
	/// of the current message or sub-item, which ends the loop.
	/// </summary>
	private static PBVehicle Read(PBVehicle vehicle, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			Object obj;
			switch (field)
			{
			case 1:
			{
				// A new object is registered with NoteObject before any of its fields are set, so
				// the reader's object tracking sees it the moment it exists.
				if (vehicle == null)
				{
					PBVehicle newVehicle = new PBVehicle();
					ProtoReader.NoteObject(newVehicle, reader);
					vehicle = newVehicle;
				}
				int engine = reader.ReadInt32();
				vehicle.Engine = engine;
				break;
			}
			default:
			{
				// Unknown field numbers still force the object to exist, then their payload is
				// skipped. This lets data written with newer fields still load.
				obj = vehicle;
				if (obj == null)
				{
					PBVehicle newVehicle = new PBVehicle();
					ProtoReader.NoteObject(newVehicle, reader);
					vehicle = newVehicle;
				}
				reader.SkipField();
				break;
			}
			}
		}
		// A message with no fields never enters the loop, so an instance is created here. Callers
		// therefore never receive null.
		bool isNull = vehicle == null;
		if (isNull)
		{
			PBVehicle newVehicle = new PBVehicle();
			ProtoReader.NoteObject(newVehicle, reader);
			vehicle = newVehicle;
		}

		return vehicle;
	}

	/// <summary>
	/// Writes three int64 counters as varint fields 1, 2 and 3, skipping any that are zero.
	/// Example: Bought=5, Earned=0, Spent=2 emits only fields 1 and 3.
	/// </summary>
	private static void Write(PBWalletCurrency currency, ProtoWriter writer)
	{
		if (currency.GetType() != typeof(PBWalletCurrency))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBWalletCurrency), currency.GetType());
		}
		long bought = currency.Bought;
		if (bought != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(bought, writer);
		}
		long earned = currency.Earned;
		if (earned != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(earned, writer);
		}
		long spent = currency.Spent;
		if (spent != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(spent, writer);
		}
	}

	/// <summary>
	/// Each case creates the currency on first need, then overwrites one counter. A counter that is
	/// absent from the stream keeps the value already on the object, or the value the constructor
	/// gave a new object.
	/// </summary>
	private static PBWalletCurrency Read(PBWalletCurrency currency, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (currency == null)
				{
					PBWalletCurrency newCurrency = new PBWalletCurrency();
					ProtoReader.NoteObject(newCurrency, reader);
					currency = newCurrency;
				}
				long bought = reader.ReadInt64();
				currency.Bought = bought;
				break;
			}
			case 2:
			{
				if (currency == null)
				{
					PBWalletCurrency newCurrency = new PBWalletCurrency();
					ProtoReader.NoteObject(newCurrency, reader);
					currency = newCurrency;
				}
				long earned = reader.ReadInt64();
				currency.Earned = earned;
				break;
			}
			case 3:
			{
				if (currency == null)
				{
					PBWalletCurrency newCurrency = new PBWalletCurrency();
					ProtoReader.NoteObject(newCurrency, reader);
					currency = newCurrency;
				}
				long spent = reader.ReadInt64();
				currency.Spent = spent;
				break;
			}
			default:
			{
				Object obj = currency;
				if (obj == null)
				{
					PBWalletCurrency newCurrency = new PBWalletCurrency();
					ProtoReader.NoteObject(newCurrency, reader);
					currency = newCurrency;
				}
				reader.SkipField();
				break;
			}
			}
		}
		bool isNull = currency == null;
		if (isNull)
		{
			PBWalletCurrency newCurrency = new PBWalletCurrency();
			ProtoReader.NoteObject(newCurrency, reader);
			currency = newCurrency;
		}

		return currency;
	}

	/// <summary>
	/// Writes each dictionary entry as its own length-delimited field 1 record, followed by the
	/// total score as a fixed32 float. A null dictionary writes nothing for field 1, so on read it
	/// is not distinguished from an empty one.
	/// </summary>
	private static void Write(PBCollection collection, ProtoWriter writer)
	{
		if (collection.GetType() != typeof(PBCollection))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBCollection), collection.GetType());
		}
		Dictionary<string, PBAnimalCollection> collectionData = collection.CollectionData;
		bool hasCollectionData = collectionData != null;
		if (hasCollectionData)
		{
			Dictionary<string, PBAnimalCollection> dictionary = collectionData;
			using (Dictionary<string, PBAnimalCollection>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, PBAnimalCollection> keyValuePair = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					// Passing null to StartSubItem gives the entry no object for reference
					// tracking. The KeyValuePair overload writes the key and value inside this
					// length-prefixed block.
					SubItemToken subItemToken = ProtoWriter.StartSubItem(null, writer);
					Write(keyValuePair, writer);
					ProtoWriter.EndSubItem(subItemToken, writer);
				}
			}
		}
		// The comparison with 0f is also true for -0f, so negative zero is not written. NaN
		// compares unequal to zero and is written.
		float totalScore = collection.TotalScore;
		if (totalScore != 0f)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(totalScore, writer);
		}
	}

	/// <summary>
	/// Field 1 records are added to the existing CollectionData dictionary. If there is none, they
	/// go into a new dictionary that is assigned back afterwards.
	/// </summary>
	private static PBCollection Read(PBCollection collection, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (collection == null)
				{
					PBCollection newCollection = new PBCollection();
					ProtoReader.NoteObject(newCollection, reader);
					collection = newCollection;
				}
				// Keeping the original reference lets the code tell, after the loop, whether the
				// property must be replaced or was filled in place.
				Dictionary<string, PBAnimalCollection> collectionData = collection.CollectionData;
				Dictionary<string, PBAnimalCollection> original = collectionData;
				bool createNew = collectionData == null;
				if (createNew)
				{
					collectionData = new Dictionary<string, PBAnimalCollection>();
				}
				// Consecutive records with the same field number are read in one pass.
				// TryReadFieldHeader consumes the next header only when it matches, otherwise it
				// leaves it for the outer loop.
				int fieldNumber = reader.FieldNumber;
				do
				{
					ICollection<KeyValuePair<string, PBAnimalCollection>> target = collectionData;
					KeyValuePair<string, PBAnimalCollection> keyValuePair = default(KeyValuePair<string, PBAnimalCollection>);
					KeyValuePair<string, PBAnimalCollection> emptyPair = keyValuePair;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Each entry starts from a default pair, so entries are never merged into
					// existing values; each record produces a whole new pair.
					KeyValuePair<string, PBAnimalCollection> item = Read(emptyPair, reader);
					ProtoReader.EndSubItem(token, reader);
					// Adding through ICollection calls Dictionary's Add. A key already present,
					// from the existing data or repeated in the stream, throws ArgumentException.
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// Non-null only when a new dictionary was created. An existing dictionary was
				// changed in place and needs no reassignment.
				original = ((original != collectionData) ? collectionData : null);
				bool isNew = original != null;
				if (isNew)
				{
					collection.CollectionData = original;
				}
				break;
			}
			case 2:
			{
				if (collection == null)
				{
					PBCollection newCollection = new PBCollection();
					ProtoReader.NoteObject(newCollection, reader);
					collection = newCollection;
				}
				float totalScore = reader.ReadSingle();
				collection.TotalScore = totalScore;
				break;
			}
			default:
			{
				Object obj = collection;
				if (obj == null)
				{
					PBCollection newCollection = new PBCollection();
					ProtoReader.NoteObject(newCollection, reader);
					collection = newCollection;
				}
				reader.SkipField();
				break;
			}
			}
		}
		bool isNull = collection == null;
		if (isNull)
		{
			PBCollection newCollection = new PBCollection();
			ProtoReader.NoteObject(newCollection, reader);
			collection = newCollection;
		}

		return collection;
	}

	/// <summary>
	/// Writes the slot map as repeated field 1 entries, then the animal id string as field 2, and
	/// the used-slot count and state as varint fields 3 and 4. Null strings and zero integers are
	/// omitted.
	/// </summary>
	private static void Write(PBAnimalCollection animalCollection, ProtoWriter writer)
	{
		if (animalCollection.GetType() != typeof(PBAnimalCollection))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBAnimalCollection), animalCollection.GetType());
		}
		// Slots keyed by int are written in the dictionary's enumeration order. On read they are
		// added back with Add, so keys must be unique within one message.
		Dictionary<int, PBCollectionSlot> slots = animalCollection.Slots;
		bool hasSlots = slots != null;
		if (hasSlots)
		{
			Dictionary<int, PBCollectionSlot> dictionary = slots;
			using (Dictionary<int, PBCollectionSlot>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<int, PBCollectionSlot> keyValuePair = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken subItemToken = ProtoWriter.StartSubItem(null, writer);
					Write(keyValuePair, writer);
					ProtoWriter.EndSubItem(subItemToken, writer);
				}
			}
		}
		// Only null is skipped, so an empty string is still written, as a zero length, and reads
		// back as an empty string.
		string animalUid = animalCollection.AnimalUid;
		bool hasAnimalUid = animalUid != null;
		if (hasAnimalUid)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(animalUid, writer);
		}
		int usedSlots = animalCollection.UsedSlots;
		if (usedSlots != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(usedSlots, writer);
		}
		int state = animalCollection.State;
		if (state != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(state, writer);
		}
	}

	/// <summary>
	/// Reads slot map entries and three scalars into the given or newly created animal collection,
	/// with the same lazy-creation and skip rules as the other readers.
	/// </summary>
	private static PBAnimalCollection Read(PBAnimalCollection animalCollection, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (animalCollection == null)
				{
					PBAnimalCollection newAnimalCollection = new PBAnimalCollection();
					ProtoReader.NoteObject(newAnimalCollection, reader);
					animalCollection = newAnimalCollection;
				}
				// Same merge pattern as CollectionData: entries are appended to an existing Slots
				// dictionary, and a newly built one is assigned only when Slots was null.
				Dictionary<int, PBCollectionSlot> slots = animalCollection.Slots;
				Dictionary<int, PBCollectionSlot> original = slots;
				bool createNew = slots == null;
				if (createNew)
				{
					slots = new Dictionary<int, PBCollectionSlot>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					ICollection<KeyValuePair<int, PBCollectionSlot>> target = slots;
					KeyValuePair<int, PBCollectionSlot> keyValuePair = default(KeyValuePair<int, PBCollectionSlot>);
					KeyValuePair<int, PBCollectionSlot> emptyPair = keyValuePair;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					KeyValuePair<int, PBCollectionSlot> item = Read(emptyPair, reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				original = ((original != slots) ? slots : null);
				bool isNew = original != null;
				if (isNew)
				{
					animalCollection.Slots = original;
				}
				break;
			}
			case 2:
			{
				if (animalCollection == null)
				{
					PBAnimalCollection newAnimalCollection = new PBAnimalCollection();
					ProtoReader.NoteObject(newAnimalCollection, reader);
					animalCollection = newAnimalCollection;
				}
				// The string is assigned only when ReadString returns non-null. Otherwise the
				// property keeps its current value.
				string animalUid = reader.ReadString();
				bool hasAnimalUid = animalUid != null;
				if (hasAnimalUid)
				{
					animalCollection.AnimalUid = animalUid;
				}
				break;
			}
			case 3:
			{
				if (animalCollection == null)
				{
					PBAnimalCollection newAnimalCollection = new PBAnimalCollection();
					ProtoReader.NoteObject(newAnimalCollection, reader);
					animalCollection = newAnimalCollection;
				}
				int usedSlots = reader.ReadInt32();
				animalCollection.UsedSlots = usedSlots;
				break;
			}
			case 4:
			{
				if (animalCollection == null)
				{
					PBAnimalCollection newAnimalCollection = new PBAnimalCollection();
					ProtoReader.NoteObject(newAnimalCollection, reader);
					animalCollection = newAnimalCollection;
				}
				int state = reader.ReadInt32();
				animalCollection.State = state;
				break;
			}
			default:
			{
				Object obj = animalCollection;
				if (obj == null)
				{
					PBAnimalCollection newAnimalCollection = new PBAnimalCollection();
					ProtoReader.NoteObject(newAnimalCollection, reader);
					animalCollection = newAnimalCollection;
				}
				reader.SkipField();
				break;
			}
			}
		}
		bool isNull = animalCollection == null;
		if (isNull)
		{
			PBAnimalCollection newAnimalCollection = new PBAnimalCollection();
			ProtoReader.NoteObject(newAnimalCollection, reader);
			animalCollection = newAnimalCollection;
		}

		return animalCollection;
	}

	/// <summary>
	/// Writes two optional nested pictures as length-delimited fields 1 and 3, and mastery and
	/// state as varint fields 2 and 4.
	/// </summary>
	private static void Write(PBCollectionSlot slot, ProtoWriter writer)
	{
		if (slot.GetType() != typeof(PBCollectionSlot))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBCollectionSlot), slot.GetType());
		}
		PBPicture picture = slot.Picture;
		bool hasPicture = picture != null;
		if (hasPicture)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			// Unlike map entries, the picture object itself is passed to StartSubItem, so the
			// writer can use it for its object tracking.
			SubItemToken subItemToken = ProtoWriter.StartSubItem(picture, writer);
			Write(picture, writer);
			ProtoWriter.EndSubItem(subItemToken, writer);
		}
		int mastery = slot.Mastery;
		if (mastery != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(mastery, writer);
		}
		PBPicture previousPicture = slot.PreviousPicture;
		bool hasPreviousPicture = previousPicture != null;
		if (hasPreviousPicture)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(previousPicture, writer);
			Write(previousPicture, writer);
			ProtoWriter.EndSubItem(subItemToken, writer);
		}
		int state = slot.State;
		if (state != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(state, writer);
		}
	}

	/// <summary>
	/// Reads fields 1–4 in any order. Picture fields merge into whatever picture the slot already
	/// holds rather than replacing it outright.
	/// </summary>
	private static PBCollectionSlot Read(PBCollectionSlot slot, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (slot == null)
				{
					PBCollectionSlot newSlot = new PBCollectionSlot();
					ProtoReader.NoteObject(newSlot, reader);
					slot = newSlot;
				}
				// The existing picture, possibly null, is handed to the PBPicture reader. Its
				// fields are then updated from the stream or a new picture is returned.
				PBPicture picture = slot.Picture;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				PBPicture merged = Read(picture, reader);
				ProtoReader.EndSubItem(token, reader);
				PBPicture result = merged;
				// Assignment happens only for a non-null result, so a slot's picture is never
				// cleared by reading.
				bool hasResult = result != null;
				if (hasResult)
				{
					slot.Picture = result;
				}
				break;
			}
			case 2:
			{
				if (slot == null)
				{
					PBCollectionSlot newSlot = new PBCollectionSlot();
					ProtoReader.NoteObject(newSlot, reader);
					slot = newSlot;
				}
				int mastery = reader.ReadInt32();
				slot.Mastery = mastery;
				break;
			}
			case 3:
			{
				if (slot == null)
				{
					PBCollectionSlot newSlot = new PBCollectionSlot();
					ProtoReader.NoteObject(newSlot, reader);
					slot = newSlot;
				}
				// PreviousPicture follows the same merge-then-assign steps as Picture, but under
				// field number 3.
				PBPicture previousPicture = slot.PreviousPicture;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				PBPicture merged = Read(previousPicture, reader);
				ProtoReader.EndSubItem(token, reader);
				PBPicture result = merged;
				bool hasResult = result != null;
				if (hasResult)
				{
					slot.PreviousPicture = result;
				}
				break;
			}
			case 4:
			{
				if (slot == null)
				{
					PBCollectionSlot newSlot = new PBCollectionSlot();
					ProtoReader.NoteObject(newSlot, reader);
					slot = newSlot;
				}
				int state = reader.ReadInt32();
				slot.State = state;
				break;
			}
			default:
			{
				Object obj = slot;
				if (obj == null)
				{
					PBCollectionSlot newSlot = new PBCollectionSlot();
					ProtoReader.NoteObject(newSlot, reader);
					slot = newSlot;
				}
				reader.SkipField();
				break;
			}
			}
		}
		bool isNull = slot == null;
		if (isNull)
		{
			PBCollectionSlot newSlot = new PBCollectionSlot();
			ProtoReader.NoteObject(newSlot, reader);
			slot = newSlot;
		}

		return slot;
	}

	/// <summary>
	/// Writes coordinates, type, island id and a string map. Each coordinate is its own field 1
	/// entry rather than one packed block.
	/// </summary>
	private static void Write(PBWorldDrop drop, ProtoWriter writer)
	{
		if (drop.GetType() != typeof(PBWorldDrop))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBWorldDrop), drop.GetType());
		}
		List<float> position = drop.Position;
		bool hasPosition = position != null;
		if (hasPosition)
		{
			List<float> list = position;
			using (List<float>.Enumerator enumerator = list.GetEnumerator())
			{

				while (enumerator.MoveNext())
				{
					float coordinate = enumerator.Current;
					// Example: three coordinates produce three records of header 0x0D (field 1,
					// fixed32) plus 4 bytes each, 15 bytes in all.
					ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
					ProtoWriter.WriteSingle(coordinate, writer);
				}
			}
		}
		int type = drop.Type;
		bool hasType = type != 0;
		if (hasType)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(type, writer);
		}
		string islandUId = drop.IslandUId;
		bool hasIslandUId = islandUId != null;
		if (hasIslandUId)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(islandUId, writer);
		}
		// Each string pair goes in its own field 4 sub-message. The KeyValuePair<string, string>
		// overload writes the two strings inside it.
		Dictionary<string, string> data = drop.Data;
		bool hasData = data != null;
		if (hasData)
		{
			Dictionary<string, string> dictionary = data;
			using (Dictionary<string, string>.Enumerator enumerator = dictionary.GetEnumerator())
			{

				while (enumerator.MoveNext())
				{
					KeyValuePair<string, string> keyValuePair = enumerator.Current;
					ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
					SubItemToken subItemToken = ProtoWriter.StartSubItem(null, writer);
					Write(keyValuePair, writer);
					ProtoWriter.EndSubItem(subItemToken, writer);
				}
			}
		}
	}

	/// <summary>
	/// Reads one drop, accepting coordinates in both packed and unpacked form. Every collection
	/// merges into the drop's existing list or dictionary.
	/// </summary>
	private static PBWorldDrop Read(PBWorldDrop drop, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			Dictionary<string, string> data;
			switch (field)
			{
			case 1:
			{
				if (drop == null)
				{
					PBWorldDrop newDrop = new PBWorldDrop();
					ProtoReader.NoteObject(newDrop, reader);
					drop = newDrop;
				}
				// Coordinates are appended, so reading into a drop that already has a position
				// list extends it instead of replacing it.
				List<float> position = drop.Position;
				List<float> original = position;
				bool createNew = position == null;
				if (createNew)
				{
					position = new List<float>();
				}
				// Packed repeated floats arrive as a single length-delimited field
				// (WireType.String). Any other wire type means one value per header, so both
				// encodings of field 1 are read.
				bool unpacked = reader.WireType != WireType.String;
				if (unpacked)
				{
					int fieldNumber = reader.FieldNumber;
					do
					{
						position.Add(reader.ReadSingle());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					// In packed form, values are read until HasSubValue reports the sub-item's
					// length is used up. Example: an 8-byte block yields two floats.
					SubItemToken token = ProtoReader.StartSubItem(reader);
					while (ProtoReader.HasSubValue(WireType.Fixed32, reader))
					{
						position.Add(reader.ReadSingle());
					}
					ProtoReader.EndSubItem(token, reader);
				}
				// Non-null only when this call created the list, which then has to be stored on
				// the drop.
				original = ((original != position) ? position : null);
				bool isNew = original != null;
				if (isNew)
				{
					drop.Position = original;
				}
				break;
			}
			case 2:
			{
				if (drop == null)
				{
					PBWorldDrop newDrop = new PBWorldDrop();
					ProtoReader.NoteObject(newDrop, reader);
					drop = newDrop;
				}
				int type = reader.ReadInt32();
				drop.Type = type;
				break;
			}
			case 3:
			{
				if (drop == null)
				{
					PBWorldDrop newDrop = new PBWorldDrop();
					ProtoReader.NoteObject(newDrop, reader);
					drop = newDrop;
				}
				string islandUId = reader.ReadString();
				bool hasIslandUId = islandUId != null;
				if (hasIslandUId)
				{
					drop.IslandUId = islandUId;
				}
				break;
			}
			case 4:
			{
				if (drop == null)
				{
					PBWorldDrop newDrop = new PBWorldDrop();
					ProtoReader.NoteObject(newDrop, reader);
					drop = newDrop;
				}
				// Drop data pairs are added with Dictionary's Add. A key repeated in the stream,
				// or already present on the drop, throws ArgumentException.
				data = drop.Data;
				Dictionary<string, string> original = data;
				bool createNew = data == null;
				if (createNew)
				{
					data = new Dictionary<string, string>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					ICollection<KeyValuePair<string, string>> target = data;
					KeyValuePair<string, string> keyValuePair = default(KeyValuePair<string, string>);
					KeyValuePair<string, string> emptyPair = keyValuePair;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					KeyValuePair<string, string> item = Read(emptyPair, reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				original = ((original != data) ? data : null);
				bool isNew = original != null;
				if (isNew)
				{
					drop.Data = original;
				}
				break;
			}
			default:
			{
				Object obj = drop;
				if (obj == null)
				{
					PBWorldDrop newDrop = new PBWorldDrop();
					ProtoReader.NoteObject(newDrop, reader);
					drop = newDrop;
				}
				reader.SkipField();
				break;
			}
			}
		}
		bool isNull = drop == null;
		if (isNull)
		{
			PBWorldDrop newDrop = new PBWorldDrop();
			ProtoReader.NoteObject(newDrop, reader);
			drop = newDrop;
		}

		return drop;
	}

	/// <summary>
	/// Writes each drop as a length-delimited field 2 entry — no, field 1 entry — and then each
	/// time value as its own fixed64 field 2.
	/// </summary>
	private static void Write(PBWorldDrops worldDrops, ProtoWriter writer)
	{
		if (worldDrops.GetType() != typeof(PBWorldDrops))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBWorldDrops), worldDrops.GetType());
		}
		// Each list element is dereferenced by GetType in the PBWorldDrop writer, so elements must
		// be non-null.
		List<PBWorldDrop> drops = worldDrops.Drops;
		bool hasDrops = drops != null;
		if (hasDrops)
		{
			List<PBWorldDrop> list = drops;
			using (List<PBWorldDrop>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PBWorldDrop drop = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken subItemToken = ProtoWriter.StartSubItem(drop, writer);
					Write(drop, writer);
					ProtoWriter.EndSubItem(subItemToken, writer);
				}
			}
		}
		// Example: two times produce two records of header 0x11 (field 2, fixed64) plus 8 bytes,
		// 18 bytes in all.
		List<double> lastDropTime = worldDrops.LastDropTime;
		bool hasLastDropTime = lastDropTime != null;
		if (hasLastDropTime)
		{
			List<double> dropTimes = lastDropTime;
			using (List<double>.Enumerator enumerator = dropTimes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					double dropTime = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, writer);
					ProtoWriter.WriteDouble(dropTime, writer);
				}
			}
		}
	}

	/// <summary>
	/// Reads drops and drop times, appending to existing lists or creating new ones that are stored
	/// on the object only when they were created here.
	/// </summary>
	private static PBWorldDrops Read(PBWorldDrops worldDrops, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (worldDrops == null)
				{
					PBWorldDrops newWorldDrops = new PBWorldDrops();
					ProtoReader.NoteObject(newWorldDrops, reader);
					worldDrops = newWorldDrops;
				}
				List<PBWorldDrop> drops = worldDrops.Drops;
				List<PBWorldDrop> originalDrops = drops;
				bool createNew = drops == null;
				if (createNew)
				{
					drops = new List<PBWorldDrop>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<PBWorldDrop> target = drops;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Passing null makes the drop reader build a fresh drop for every record, so
					// existing drops are never merged into. The cast selects the PBWorldDrop
					// overload.
					PBWorldDrop item = Read((PBWorldDrop)null, reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// Reference equality with the original list tells whether the property needs
				// replacing. An existing list was already filled in place.
				List<PBWorldDrop> newDrops = (drops == originalDrops) ? null : drops;
				bool isNew = newDrops != null;
				if (isNew)
				{
					worldDrops.Drops = newDrops;
				}
				break;
			}
			case 2:
			{
				if (worldDrops == null)
				{
					PBWorldDrops newWorldDrops = new PBWorldDrops();
					ProtoReader.NoteObject(newWorldDrops, reader);
					worldDrops = newWorldDrops;
				}
				List<double> lastDropTime = worldDrops.LastDropTime;
				List<double> originalTimes = lastDropTime;
				bool createNew = lastDropTime == null;
				if (createNew)
				{
					lastDropTime = new List<double>();
				}
				// As with drop positions, both packed (one length-delimited block) and unpacked
				// (one header per double) encodings of field 2 are accepted.
				bool unpacked = reader.WireType != WireType.String;
				if (unpacked)
				{
					int fieldNumber = reader.FieldNumber;
					do
					{
						lastDropTime.Add(reader.ReadDouble());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Each value consumes 8 bytes of the packed block. Example: a 24-byte block
					// yields three doubles.
					while (ProtoReader.HasSubValue(WireType.Fixed64, reader))
					{
						lastDropTime.Add(reader.ReadDouble());
					}
					ProtoReader.EndSubItem(token, reader);
				}
				List<double> newTimes = (lastDropTime == originalTimes) ? null : lastDropTime;
				bool isNew = newTimes != null;
				if (isNew)
				{
					worldDrops.LastDropTime = newTimes;
				}
				break;
			}
			default:
			{
				Object obj = worldDrops;
				if (obj == null)
				{
					PBWorldDrops newWorldDrops = new PBWorldDrops();
					ProtoReader.NoteObject(newWorldDrops, reader);
					worldDrops = newWorldDrops;
				}
				reader.SkipField();
				break;
			}
			}
		}
		bool isNull = worldDrops == null;
		if (isNull)
		{
			PBWorldDrops newWorldDrops = new PBWorldDrops();
			ProtoReader.NoteObject(newWorldDrops, reader);
			worldDrops = newWorldDrops;
		}

		return worldDrops;
	}

	/// <summary>
	/// Writes the id as a string field 1 and the price and timestamp as fixed64 doubles in fields 2
	/// and 3. Doubles equal to zero, including -0.0, are omitted.
	/// </summary>
	private static void Write(PBIAPRecord record, ProtoWriter writer)
	{
		if (record.GetType() != typeof(PBIAPRecord))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBIAPRecord), record.GetType());
		}
		string uid = record.Uid;
		bool hasUid = uid != null;
		if (hasUid)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(uid, writer);
		}
		double priceUSD = record.PriceUSD;
		if (priceUSD != 0.0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, writer);
			ProtoWriter.WriteDouble(priceUSD, writer);
		}
		double timestamp = record.Timestamp;
		if (timestamp != 0.0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed64, writer);
			ProtoWriter.WriteDouble(timestamp, writer);
		}
	}

	/// <summary>
	/// Reads a record, merging fields into the given instance. Absent fields keep their existing
	/// value, and a null id from the reader leaves Uid unchanged.
	/// </summary>
	private static PBIAPRecord Read(PBIAPRecord record, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (record == null)
				{
					PBIAPRecord newRecord = new PBIAPRecord();
					ProtoReader.NoteObject(newRecord, reader);
					record = newRecord;
				}
				string uid = reader.ReadString();
				bool hasUid = uid != null;
				if (hasUid)
				{
					record.Uid = uid;
				}
				break;
			}
			case 2:
			{
				if (record == null)
				{
					PBIAPRecord newRecord = new PBIAPRecord();
					ProtoReader.NoteObject(newRecord, reader);
					record = newRecord;
				}
				double priceUSD = reader.ReadDouble();
				record.PriceUSD = priceUSD;
				break;
			}
			case 3:
			{
				if (record == null)
				{
					PBIAPRecord newRecord = new PBIAPRecord();
					ProtoReader.NoteObject(newRecord, reader);
					record = newRecord;
				}
				double timestamp = reader.ReadDouble();
				record.Timestamp = timestamp;
				break;
			}
			default:
			{
				Object obj = record;
				if (obj == null)
				{
					PBIAPRecord newRecord = new PBIAPRecord();
					ProtoReader.NoteObject(newRecord, reader);
					record = newRecord;
				}
				reader.SkipField();
				break;
			}
			}
		}
		// An empty record message still produces a new, registered PBIAPRecord rather than null.
		bool isNull = record == null;
		if (isNull)
		{
			PBIAPRecord newRecord = new PBIAPRecord();
			ProtoReader.NoteObject(newRecord, reader);
			record = newRecord;
		}

		return record;
	}
}
