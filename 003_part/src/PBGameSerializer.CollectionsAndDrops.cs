using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PBGame;

public sealed partial class PBGameSerializer : TypeModel
{
	private static void Write(PBVehicle pblObject, ProtoWriter protowriter)
	{
		// Only the exact type is accepted; a derived instance throws, because this writer knows no
		// fields beyond the ones below.
		if ((object)pblObject.GetType() != (object)typeof(PBVehicle))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBVehicle), pblObject.GetType());
		}
		int engine = pblObject.Engine;
		// Zero is the default and is left off the wire; a reader that finds no field 1 keeps
		// Engine at its default.
		if (engine != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, protowriter);
			// A negative engine value still encodes as a 10-byte varint, since Int32 is
			// sign-extended to 64 bits; for example, -1 takes 10 bytes, not 1.
			ProtoWriter.WriteInt32(engine, protowriter);
		}
	}

	private static PBVehicle Read(PBVehicle pblObject, ProtoReader protoreader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
		// loop.
		while ((num = protoreader.ReadFieldHeader()) > 0)
		{
			Object obj;
			switch (num)
			{
			case 1:
			{
				// The instance is created only when the first field arrives, and NoteObject
				// registers it with the reader before any child data is read.
				if ((object)pblObject == null)
				{
					PBVehicle pBVehicle = new PBVehicle();
					ProtoReader.NoteObject(pBVehicle, protoreader);
					pblObject = pBVehicle;
				}
				int engine = protoreader.ReadInt32();
				pblObject.Engine = engine;
				break;
			}
			default:
			{
				// Unknown field numbers are skipped rather than rejected, so data written with
				// extra fields still loads.
				obj = pblObject;
				if (obj == null)
				{
					PBVehicle pBVehicle3 = new PBVehicle();
					ProtoReader.NoteObject(pBVehicle3, protoreader);
					pblObject = pBVehicle3;
				}
				protoreader.SkipField();
				break;
			}
			}
		}
		// A message with no fields at all still yields a fresh default object, so callers never
		// get null back.
		bool flag = (object)pblObject == null;
		if (flag)
		{
			PBVehicle pBVehicle4 = new PBVehicle();
			ProtoReader.NoteObject(pBVehicle4, protoreader);
			pblObject = pBVehicle4;
		}

		return pblObject;
	}

	private static void Write(PBWalletCurrency pblObject, ProtoWriter protowriter)
	{
		if ((object)pblObject.GetType() != (object)typeof(PBWalletCurrency))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBWalletCurrency), pblObject.GetType());
		}
		long bought = pblObject.Bought;
		// Each total is written only when non-zero, so a wallet with all three at zero serialises
		// to an empty message.
		if (bought != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, protowriter);
			// Field 1 holds Bought, 2 Earned and 3 Spent; the reader below maps the same numbers,
			// so renumbering one side alone would swap totals.
			ProtoWriter.WriteInt64(bought, protowriter);
		}
		long earned = pblObject.Earned;
		if (earned != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, protowriter);
			ProtoWriter.WriteInt64(earned, protowriter);
		}
		long spent = pblObject.Spent;
		if (spent != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, protowriter);
			ProtoWriter.WriteInt64(spent, protowriter);
		}
	}

	private static PBWalletCurrency Read(PBWalletCurrency pblObject, ProtoReader protoreader)
	{
		int num;
		while ((num = protoreader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if ((object)pblObject == null)
				{
					PBWalletCurrency pBWalletCurrency = new PBWalletCurrency();
					ProtoReader.NoteObject(pBWalletCurrency, protoreader);
					pblObject = pBWalletCurrency;
				}
				long bought = protoreader.ReadInt64();
				pblObject.Bought = bought;
				break;
			}
			case 2:
			{
				if ((object)pblObject == null)
				{
					PBWalletCurrency pBWalletCurrency3 = new PBWalletCurrency();
					ProtoReader.NoteObject(pBWalletCurrency3, protoreader);
					pblObject = pBWalletCurrency3;
				}
				long earned = protoreader.ReadInt64();
				pblObject.Earned = earned;
				break;
			}
			case 3:
			{
				if ((object)pblObject == null)
				{
					PBWalletCurrency pBWalletCurrency5 = new PBWalletCurrency();
					ProtoReader.NoteObject(pBWalletCurrency5, protoreader);
					pblObject = pBWalletCurrency5;
				}
				long spent = protoreader.ReadInt64();
				pblObject.Spent = spent;
				break;
			}
			default:
			{
				Object obj = pblObject;
				if (obj == null)
				{
					PBWalletCurrency pBWalletCurrency7 = new PBWalletCurrency();
					ProtoReader.NoteObject(pBWalletCurrency7, protoreader);
					pblObject = pBWalletCurrency7;
				}
				protoreader.SkipField();
				break;
			}
			}
		}
		bool flag = (object)pblObject == null;
		if (flag)
		{
			PBWalletCurrency pBWalletCurrency8 = new PBWalletCurrency();
			ProtoReader.NoteObject(pBWalletCurrency8, protoreader);
			pblObject = pBWalletCurrency8;
		}

		return pblObject;
	}

	private static void Write(PBCollection pblObject, ProtoWriter protowriter)
	{
		if ((object)pblObject.GetType() != (object)typeof(PBCollection))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBCollection), pblObject.GetType());
		}
		// Each dictionary entry becomes its own length-prefixed sub-message under field 1. The
		// order follows Dictionary enumeration, so byte output for equal data is not guaranteed to
		// match between runs.
		Dictionary<string, PBAnimalCollection> collectionData = pblObject.CollectionData;
		bool flag = collectionData != null;
		if (flag)
		{
			Dictionary<string, PBAnimalCollection> dictionary = collectionData;
			using (Dictionary<string, PBAnimalCollection>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, PBAnimalCollection> keyValuePair = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, protowriter);
					// A null object is passed because a key/value pair is a value type with no
					// reference identity to track.
					SubItemToken subItemToken = ProtoWriter.StartSubItem(null, protowriter);
					Write(keyValuePair, protowriter);
					ProtoWriter.EndSubItem(subItemToken, protowriter);
				}
			}
		}
		float totalScore = pblObject.TotalScore;
		// -0f compares equal to 0f and is dropped, while NaN never equals 0f and is written.
		if (totalScore != 0f)
		{
			// A float is Fixed32: 1 header byte plus 4 data bytes, 5 in all.
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, protowriter);
			ProtoWriter.WriteSingle(totalScore, protowriter);
		}
	}

	/// <summary>
	/// This method merges into an existing instance when one is passed in: scalars are overwritten
	/// and map entries are added to any dictionary already present.
	/// </summary>
	private static PBCollection Read(PBCollection pblObject, ProtoReader protoreader)
	{
		int num;
		while ((num = protoreader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if ((object)pblObject == null)
				{
					PBCollection pBCollection = new PBCollection();
					ProtoReader.NoteObject(pBCollection, protoreader);
					pblObject = pBCollection;
				}
				// The existing dictionary is filled in place; a new one is made only when the
				// property is null.
				Dictionary<string, PBAnimalCollection> dictionary = pblObject.CollectionData;
				Dictionary<string, PBAnimalCollection> dictionary2 = dictionary;
				bool flag2 = dictionary == null;
				if (flag2)
				{
					dictionary = new Dictionary<string, PBAnimalCollection>();
				}
				// Consecutive entries with the same field number are consumed in this one loop
				// through TryReadFieldHeader.
				int fieldNumber = protoreader.FieldNumber;
				do
				{
					ICollection<KeyValuePair<string, PBAnimalCollection>> target = dictionary;
					KeyValuePair<string, PBAnimalCollection> keyValuePair = default(KeyValuePair<string, PBAnimalCollection>);
					KeyValuePair<string, PBAnimalCollection> emptyPair = keyValuePair;
					SubItemToken token = ProtoReader.StartSubItem(protoreader);
					KeyValuePair<string, PBAnimalCollection> item = Read(emptyPair, protoreader);
					ProtoReader.EndSubItem(token, protoreader);
					// ICollection.Add on a Dictionary throws ArgumentException when the key is
					// already present, so a repeated key in the data, or a key already in a
					// dictionary being merged into, stops the read.
					target.Add(item);
				}
				while (protoreader.TryReadFieldHeader(fieldNumber));
				// The property is assigned only when a new dictionary was created; if the existing
				// one was filled in place, no assignment is needed.
				dictionary2 = ((dictionary2 != dictionary) ? dictionary : null);
				bool flag3 = dictionary2 != null;
				if (flag3)
				{
					pblObject.CollectionData = dictionary2;
				}
				break;
			}
			case 2:
			{
				if ((object)pblObject == null)
				{
					PBCollection pBCollection2 = new PBCollection();
					ProtoReader.NoteObject(pBCollection2, protoreader);
					pblObject = pBCollection2;
				}
				float totalScore = protoreader.ReadSingle();
				pblObject.TotalScore = totalScore;
				break;
			}
			default:
			{
				Object obj = pblObject;
				if (obj == null)
				{
					PBCollection pBCollection4 = new PBCollection();
					ProtoReader.NoteObject(pBCollection4, protoreader);
					pblObject = pBCollection4;
				}
				protoreader.SkipField();
				break;
			}
			}
		}
		bool flag = (object)pblObject == null;
		if (flag)
		{
			PBCollection pBCollection5 = new PBCollection();
			ProtoReader.NoteObject(pBCollection5, protoreader);
			pblObject = pBCollection5;
		}

		return pblObject;
	}

	private static void Write(PBAnimalCollection pblObject, ProtoWriter protowriter)
	{
		if ((object)pblObject.GetType() != (object)typeof(PBAnimalCollection))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBAnimalCollection), pblObject.GetType());
		}
		// Slots are keyed by int and written like CollectionData, one sub-message per pair under
		// field 1.
		Dictionary<int, PBCollectionSlot> slots = pblObject.Slots;
		bool flag = slots != null;
		if (flag)
		{
			Dictionary<int, PBCollectionSlot> dictionary = slots;
			using (Dictionary<int, PBCollectionSlot>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<int, PBCollectionSlot> keyValuePair = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, protowriter);
					SubItemToken subItemToken = ProtoWriter.StartSubItem(null, protowriter);
					Write(keyValuePair, protowriter);
					ProtoWriter.EndSubItem(subItemToken, protowriter);
				}
			}
		}
		string animalUid = pblObject.AnimalUid;
		// A null AnimalUid is omitted, but an empty string is still written as a header plus a
		// zero length.
		bool flag2 = animalUid != null;
		if (flag2)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, protowriter);
			ProtoWriter.WriteString(animalUid, protowriter);
		}
		int usedSlots = pblObject.UsedSlots;
		if (usedSlots != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, protowriter);
			ProtoWriter.WriteInt32(usedSlots, protowriter);
		}
		int state = pblObject.State;
		if (state != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, protowriter);
			ProtoWriter.WriteInt32(state, protowriter);
		}
	}

	private static PBAnimalCollection Read(PBAnimalCollection pblObject, ProtoReader protoreader)
	{
		int num;
		while ((num = protoreader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if ((object)pblObject == null)
				{
					PBAnimalCollection pBAnimalCollection = new PBAnimalCollection();
					ProtoReader.NoteObject(pBAnimalCollection, protoreader);
					pblObject = pBAnimalCollection;
				}
				// Same merge rule as CollectionData: new slots are added to an existing Slots
				// dictionary, and a duplicate slot number throws.
				Dictionary<int, PBCollectionSlot> dictionary = pblObject.Slots;
				Dictionary<int, PBCollectionSlot> dictionary2 = dictionary;
				bool flag2 = dictionary == null;
				if (flag2)
				{
					dictionary = new Dictionary<int, PBCollectionSlot>();
				}
				int fieldNumber = protoreader.FieldNumber;
				do
				{
					ICollection<KeyValuePair<int, PBCollectionSlot>> target = dictionary;
					KeyValuePair<int, PBCollectionSlot> keyValuePair = default(KeyValuePair<int, PBCollectionSlot>);
					KeyValuePair<int, PBCollectionSlot> emptyPair = keyValuePair;
					SubItemToken token = ProtoReader.StartSubItem(protoreader);
					KeyValuePair<int, PBCollectionSlot> item = Read(emptyPair, protoreader);
					ProtoReader.EndSubItem(token, protoreader);
					target.Add(item);
				}
				while (protoreader.TryReadFieldHeader(fieldNumber));
				dictionary2 = ((dictionary2 != dictionary) ? dictionary : null);
				bool flag3 = dictionary2 != null;
				if (flag3)
				{
					pblObject.Slots = dictionary2;
				}
				break;
			}
			case 2:
			{
				if ((object)pblObject == null)
				{
					PBAnimalCollection pBAnimalCollection2 = new PBAnimalCollection();
					ProtoReader.NoteObject(pBAnimalCollection2, protoreader);
					pblObject = pBAnimalCollection2;
				}
				string animalUid = protoreader.ReadString();
				// Only a non-null result replaces AnimalUid, so an existing value is otherwise
				// kept.
				bool flag6 = animalUid != null;
				if (flag6)
				{
					pblObject.AnimalUid = animalUid;
				}
				break;
			}
			case 3:
			{
				if ((object)pblObject == null)
				{
					PBAnimalCollection pBAnimalCollection4 = new PBAnimalCollection();
					ProtoReader.NoteObject(pBAnimalCollection4, protoreader);
					pblObject = pBAnimalCollection4;
				}
				int usedSlots = protoreader.ReadInt32();
				pblObject.UsedSlots = usedSlots;
				break;
			}
			case 4:
			{
				if ((object)pblObject == null)
				{
					PBAnimalCollection pBAnimalCollection6 = new PBAnimalCollection();
					ProtoReader.NoteObject(pBAnimalCollection6, protoreader);
					pblObject = pBAnimalCollection6;
				}
				int state = protoreader.ReadInt32();
				pblObject.State = state;
				break;
			}
			default:
			{
				Object obj = pblObject;
				if (obj == null)
				{
					PBAnimalCollection pBAnimalCollection9 = new PBAnimalCollection();
					ProtoReader.NoteObject(pBAnimalCollection9, protoreader);
					pblObject = pBAnimalCollection9;
				}
				protoreader.SkipField();
				break;
			}
			}
		}
		bool flag = (object)pblObject == null;
		if (flag)
		{
			PBAnimalCollection pBAnimalCollection10 = new PBAnimalCollection();
			ProtoReader.NoteObject(pBAnimalCollection10, protoreader);
			pblObject = pBAnimalCollection10;
		}

		return pblObject;
	}

	private static void Write(PBCollectionSlot pblObject, ProtoWriter protowriter)
	{
		if ((object)pblObject.GetType() != (object)typeof(PBCollectionSlot))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBCollectionSlot), pblObject.GetType());
		}
		PBPicture picture = pblObject.Picture;
		bool flag = picture != null;
		if (flag)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, protowriter);
			// Pictures are reference objects, so the instance itself is passed to StartSubItem,
			// unlike the key/value pairs.
			SubItemToken subItemToken = ProtoWriter.StartSubItem(picture, protowriter);
			Write(picture, protowriter);
			ProtoWriter.EndSubItem(subItemToken, protowriter);
		}
		int mastery = pblObject.Mastery;
		if (mastery != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, protowriter);
			ProtoWriter.WriteInt32(mastery, protowriter);
		}
		PBPicture previousPicture = pblObject.PreviousPicture;
		bool flag2 = previousPicture != null;
		if (flag2)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, protowriter);
			SubItemToken subItemToken2 = ProtoWriter.StartSubItem(previousPicture, protowriter);
			Write(previousPicture, protowriter);
			ProtoWriter.EndSubItem(subItemToken2, protowriter);
		}
		int state = pblObject.State;
		if (state != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, protowriter);
			ProtoWriter.WriteInt32(state, protowriter);
		}
	}

	private static PBCollectionSlot Read(PBCollectionSlot pblObject, ProtoReader protoreader)
	{
		int num;
		while ((num = protoreader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if ((object)pblObject == null)
				{
					PBCollectionSlot pBCollectionSlot = new PBCollectionSlot();
					ProtoReader.NoteObject(pBCollectionSlot, protoreader);
					pblObject = pBCollectionSlot;
				}
				// The current Picture is handed to the nested Read, so incoming picture fields
				// merge into it rather than replacing it wholesale.
				PBPicture picture = pblObject.Picture;
				SubItemToken token = ProtoReader.StartSubItem(protoreader);
				PBPicture collectionSlot = Read(picture, protoreader);
				ProtoReader.EndSubItem(token, protoreader);
				PBPicture pBPicture = collectionSlot;
				bool flag3 = pBPicture != null;
				if (flag3)
				{
					// The nested Read creates an instance when it is given null, so after the
					// first read the property holds that new object.
					pblObject.Picture = pBPicture;
				}
				break;
			}
			case 2:
			{
				if ((object)pblObject == null)
				{
					PBCollectionSlot pBCollectionSlot2 = new PBCollectionSlot();
					ProtoReader.NoteObject(pBCollectionSlot2, protoreader);
					pblObject = pBCollectionSlot2;
				}
				int mastery = protoreader.ReadInt32();
				pblObject.Mastery = mastery;
				break;
			}
			case 3:
			{
				if ((object)pblObject == null)
				{
					PBCollectionSlot pBCollectionSlot4 = new PBCollectionSlot();
					ProtoReader.NoteObject(pBCollectionSlot4, protoreader);
					pblObject = pBCollectionSlot4;
				}
				// PreviousPicture follows the same merge-into-existing rule as Picture.
				PBPicture previousPicture = pblObject.PreviousPicture;
				SubItemToken token2 = ProtoReader.StartSubItem(protoreader);
				PBPicture collectionSlot2 = Read(previousPicture, protoreader);
				ProtoReader.EndSubItem(token2, protoreader);
				PBPicture pBPicture = collectionSlot2;
				bool flag6 = pBPicture != null;
				if (flag6)
				{
					pblObject.PreviousPicture = pBPicture;
				}
				break;
			}
			case 4:
			{
				if ((object)pblObject == null)
				{
					PBCollectionSlot pBCollectionSlot6 = new PBCollectionSlot();
					ProtoReader.NoteObject(pBCollectionSlot6, protoreader);
					pblObject = pBCollectionSlot6;
				}
				int state = protoreader.ReadInt32();
				pblObject.State = state;
				break;
			}
			default:
			{
				Object obj = pblObject;
				if (obj == null)
				{
					PBCollectionSlot pBCollectionSlot9 = new PBCollectionSlot();
					ProtoReader.NoteObject(pBCollectionSlot9, protoreader);
					pblObject = pBCollectionSlot9;
				}
				protoreader.SkipField();
				break;
			}
			}
		}
		bool flag = (object)pblObject == null;
		if (flag)
		{
			PBCollectionSlot pBCollectionSlot10 = new PBCollectionSlot();
			ProtoReader.NoteObject(pBCollectionSlot10, protoreader);
			pblObject = pBCollectionSlot10;
		}

		return pblObject;
	}

	private static void Write(PBWorldDrop pblObject, ProtoWriter protowriter)
	{
		if ((object)pblObject.GetType() != (object)typeof(PBWorldDrop))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBWorldDrop), pblObject.GetType());
		}
		// Each coordinate is written as its own field 1 entry, not packed; three floats cost 3 ×
		// (1 + 4) = 15 bytes.
		List<float> position = pblObject.Position;
		bool flag = position != null;
		if (flag)
		{
			List<float> list = position;
			using (List<float>.Enumerator enumerator = list.GetEnumerator())
			{

				while (enumerator.MoveNext())
				{
					float num = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, protowriter);
					ProtoWriter.WriteSingle(num, protowriter);
				}
			}
		}
		int type = pblObject.Type;
		bool flag2 = type != 0;
		if (flag2)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, protowriter);
			ProtoWriter.WriteInt32(type, protowriter);
		}
		string islandUId = pblObject.IslandUId;
		bool flag3 = islandUId != null;
		if (flag3)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, protowriter);
			ProtoWriter.WriteString(islandUId, protowriter);
		}
		Dictionary<string, string> data = pblObject.Data;
		bool flag4 = data != null;
		if (flag4)
		{
			Dictionary<string, string> dictionary = data;
			using (Dictionary<string, string>.Enumerator enumerator2 = dictionary.GetEnumerator())
			{

				while (enumerator2.MoveNext())
				{
					KeyValuePair<string, string> keyValuePair = enumerator2.Current;
					ProtoWriter.WriteFieldHeader(4, WireType.String, protowriter);
					SubItemToken subItemToken = ProtoWriter.StartSubItem(null, protowriter);
					Write(keyValuePair, protowriter);
					ProtoWriter.EndSubItem(subItemToken, protowriter);
				}
			}
		}
	}

	private static PBWorldDrop Read(PBWorldDrop pblObject, ProtoReader protoreader)
	{
		int num;
		while ((num = protoreader.ReadFieldHeader()) > 0)
		{
			Dictionary<string, string> dictionary;
			switch (num)
			{
			case 1:
			{
				if ((object)pblObject == null)
				{
					PBWorldDrop pBWorldDrop = new PBWorldDrop();
					ProtoReader.NoteObject(pBWorldDrop, protoreader);
					pblObject = pBWorldDrop;
				}
				List<float> list = pblObject.Position;
				List<float> list2 = list;
				bool flag2 = list == null;
				if (flag2)
				{
					list = new List<float>();
				}
				// Both encodings are accepted: repeated Fixed32 fields, or one length-delimited
				// packed block. Data written by either form reads into the same list.
				bool flag3 = protoreader.WireType != WireType.String;
				if (flag3)
				{
					int fieldNumber = protoreader.FieldNumber;
					do
					{
						list.Add(protoreader.ReadSingle());
					}
					while (protoreader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					SubItemToken token = ProtoReader.StartSubItem(protoreader);
					// In the packed form, values are read until the block's length is used up.
					while (ProtoReader.HasSubValue(WireType.Fixed32, protoreader))
					{
						list.Add(protoreader.ReadSingle());
					}
					ProtoReader.EndSubItem(token, protoreader);
				}
				// Values are appended to any existing Position list, so reading into a populated
				// object extends it instead of replacing it.
				list2 = ((list2 != list) ? list : null);
				bool flag4 = list2 != null;
				if (flag4)
				{
					pblObject.Position = list2;
				}
				break;
			}
			case 2:
			{
				if ((object)pblObject == null)
				{
					PBWorldDrop pBWorldDrop3 = new PBWorldDrop();
					ProtoReader.NoteObject(pBWorldDrop3, protoreader);
					pblObject = pBWorldDrop3;
				}
				int type = protoreader.ReadInt32();
				pblObject.Type = type;
				break;
			}
			case 3:
			{
				if ((object)pblObject == null)
				{
					PBWorldDrop pBWorldDrop5 = new PBWorldDrop();
					ProtoReader.NoteObject(pBWorldDrop5, protoreader);
					pblObject = pBWorldDrop5;
				}
				string islandUId = protoreader.ReadString();
				bool flag7 = islandUId != null;
				if (flag7)
				{
					pblObject.IslandUId = islandUId;
				}
				break;
			}
			case 4:
			{
				if ((object)pblObject == null)
				{
					PBWorldDrop pBWorldDrop7 = new PBWorldDrop();
					ProtoReader.NoteObject(pBWorldDrop7, protoreader);
					pblObject = pBWorldDrop7;
				}
				// Data is a string-to-string map with the same add rule: a repeated key throws.
				dictionary = pblObject.Data;
				Dictionary<string, string> dictionary2 = dictionary;
				bool flag9 = dictionary == null;
				if (flag9)
				{
					dictionary = new Dictionary<string, string>();
				}
				int fieldNumber2 = protoreader.FieldNumber;
				do
				{
					ICollection<KeyValuePair<string, string>> target = dictionary;
					KeyValuePair<string, string> keyValuePair = default(KeyValuePair<string, string>);
					KeyValuePair<string, string> emptyPair = keyValuePair;
					SubItemToken token2 = ProtoReader.StartSubItem(protoreader);
					KeyValuePair<string, string> item = Read(emptyPair, protoreader);
					ProtoReader.EndSubItem(token2, protoreader);
					target.Add(item);
				}
				while (protoreader.TryReadFieldHeader(fieldNumber2));
				dictionary2 = ((dictionary2 != dictionary) ? dictionary : null);
				bool flag10 = dictionary2 != null;
				if (flag10)
				{
					pblObject.Data = dictionary2;
				}
				break;
			}
			default:
			{
				Object obj = pblObject;
				if (obj == null)
				{
					PBWorldDrop pBWorldDrop9 = new PBWorldDrop();
					ProtoReader.NoteObject(pBWorldDrop9, protoreader);
					pblObject = pBWorldDrop9;
				}
				protoreader.SkipField();
				break;
			}
			}
		}
		bool flag11 = (object)pblObject == null;
		if (flag11)
		{
			PBWorldDrop pBWorldDrop10 = new PBWorldDrop();
			ProtoReader.NoteObject(pBWorldDrop10, protoreader);
			pblObject = pBWorldDrop10;
		}

		return pblObject;
	}

	private static void Write(PBWorldDrops pblObject, ProtoWriter protowriter)
	{
		if ((object)pblObject.GetType() != (object)typeof(PBWorldDrops))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBWorldDrops), pblObject.GetType());
		}
		// Each drop is its own sub-message under field 1, with the instance passed for reference
		// tracking.
		List<PBWorldDrop> drops = pblObject.Drops;
		bool flag = drops != null;
		if (flag)
		{
			List<PBWorldDrop> list = drops;
			using (List<PBWorldDrop>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PBWorldDrop pblObject2 = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, protowriter);
					SubItemToken subItemToken = ProtoWriter.StartSubItem(pblObject2, protowriter);
					Write(pblObject2, protowriter);
					ProtoWriter.EndSubItem(subItemToken, protowriter);
				}
			}
		}
		// Times are written unpacked as Fixed64; three values cost 3 × (1 + 8) = 27 bytes.
		List<double> lastDropTime = pblObject.LastDropTime;
		bool flag2 = lastDropTime != null;
		if (flag2)
		{
			List<double> list2 = lastDropTime;
			using (List<double>.Enumerator enumerator2 = list2.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					double num = enumerator2.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, protowriter);
					ProtoWriter.WriteDouble(num, protowriter);
				}
			}
		}
	}

	private static PBWorldDrops Read(PBWorldDrops pblObject, ProtoReader protoreader)
	{
		int num;
		while ((num = protoreader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if ((object)pblObject == null)
				{
					PBWorldDrops pBWorldDrops = new PBWorldDrops();
					ProtoReader.NoteObject(pBWorldDrops, protoreader);
					pblObject = pBWorldDrops;
				}
				List<PBWorldDrop> list = pblObject.Drops;
				List<PBWorldDrop> originalDrops = list;
				bool flag4 = list == null;
				if (flag4)
				{
					list = new List<PBWorldDrop>();
				}
				int fieldNumber = protoreader.FieldNumber;
				do
				{
					List<PBWorldDrop> list2 = list;
					SubItemToken token = ProtoReader.StartSubItem(protoreader);
					// Every drop is read into a fresh object, because null is passed, and
					// appended; existing drops are never merged with incoming ones.
					PBWorldDrop item = Read((PBWorldDrop)null, protoreader);
					ProtoReader.EndSubItem(token, protoreader);
					list2.Add(item);
				}
				while (protoreader.TryReadFieldHeader(fieldNumber));
				// The list property is set only when a new list was created; an existing list was
				// already appended to.
				List<PBWorldDrop> list3 = (list == originalDrops) ? null : list;
				bool flag5 = list3 != null;
				if (flag5)
				{
					pblObject.Drops = list3;
				}
				break;
			}
			case 2:
			{
				if ((object)pblObject == null)
				{
					PBWorldDrops pBWorldDrops3 = new PBWorldDrops();
					ProtoReader.NoteObject(pBWorldDrops3, protoreader);
					pblObject = pBWorldDrops3;
				}
				List<double> list4 = pblObject.LastDropTime;
				List<double> originalTimes = list4;
				bool flag7 = list4 == null;
				if (flag7)
				{
					list4 = new List<double>();
				}
				// LastDropTime accepts both the unpacked Fixed64 form and a packed
				// length-delimited block.
				bool flag8 = protoreader.WireType != WireType.String;
				if (flag8)
				{
					int fieldNumber2 = protoreader.FieldNumber;
					do
					{
						list4.Add(protoreader.ReadDouble());
					}
					while (protoreader.TryReadFieldHeader(fieldNumber2));
				}
				else
				{
					SubItemToken token2 = ProtoReader.StartSubItem(protoreader);
					while (ProtoReader.HasSubValue(WireType.Fixed64, protoreader))
					{
						list4.Add(protoreader.ReadDouble());
					}
					ProtoReader.EndSubItem(token2, protoreader);
				}
				// The reader does not tie Drops and LastDropTime together in count or order; each
				// list is filled on its own.
				List<double> list5 = (list4 == originalTimes) ? null : list4;
				bool flag9 = list5 != null;
				if (flag9)
				{
					pblObject.LastDropTime = list5;
				}
				break;
			}
			default:
			{
				Object obj = pblObject;
				if (obj == null)
				{
					PBWorldDrops pBWorldDrops7 = new PBWorldDrops();
					ProtoReader.NoteObject(pBWorldDrops7, protoreader);
					pblObject = pBWorldDrops7;
				}
				protoreader.SkipField();
				break;
			}
			}
		}
		bool flag = (object)pblObject == null;
		if (flag)
		{
			PBWorldDrops pBWorldDrops8 = new PBWorldDrops();
			ProtoReader.NoteObject(pBWorldDrops8, protoreader);
			pblObject = pBWorldDrops8;
		}

		return pblObject;
	}

	private static void Write(PBIAPRecord pblObject, ProtoWriter protowriter)
	{
		if ((object)pblObject.GetType() != (object)typeof(PBIAPRecord))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBIAPRecord), pblObject.GetType());
		}
		string uid = pblObject.Uid;
		bool flag = uid != null;
		if (flag)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, protowriter);
			ProtoWriter.WriteString(uid, protowriter);
		}
		double priceUSD = pblObject.PriceUSD;
		// A zero price and a zero timestamp are both omitted, so on reading they cannot be told
		// apart from fields that were never set.
		if (priceUSD != 0.0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, protowriter);
			// Doubles use Fixed64, so each stored value takes 1 header byte plus 8 data bytes.
			ProtoWriter.WriteDouble(priceUSD, protowriter);
		}
		double timestamp = pblObject.Timestamp;
		if (timestamp != 0.0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed64, protowriter);
			ProtoWriter.WriteDouble(timestamp, protowriter);
		}
	}

	private static PBIAPRecord Read(PBIAPRecord pblObject, ProtoReader protoreader)
	{
		int num;
		while ((num = protoreader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if ((object)pblObject == null)
				{
					PBIAPRecord pBIAPRecord = new PBIAPRecord();
					ProtoReader.NoteObject(pBIAPRecord, protoreader);
					pblObject = pBIAPRecord;
				}
				string uid = protoreader.ReadString();
				// Only a non-null result replaces Uid; an absent field leaves any existing Uid as
				// it was.
				bool flag2 = uid != null;
				if (flag2)
				{
					pblObject.Uid = uid;
				}
				break;
			}
			case 2:
			{
				if ((object)pblObject == null)
				{
					PBIAPRecord pBIAPRecord2 = new PBIAPRecord();
					ProtoReader.NoteObject(pBIAPRecord2, protoreader);
					pblObject = pBIAPRecord2;
				}
				double priceUSD = protoreader.ReadDouble();
				pblObject.PriceUSD = priceUSD;
				break;
			}
			case 3:
			{
				if ((object)pblObject == null)
				{
					PBIAPRecord pBIAPRecord4 = new PBIAPRecord();
					ProtoReader.NoteObject(pBIAPRecord4, protoreader);
					pblObject = pBIAPRecord4;
				}
				double timestamp = protoreader.ReadDouble();
				pblObject.Timestamp = timestamp;
				break;
			}
			default:
			{
				Object obj = pblObject;
				if (obj == null)
				{
					PBIAPRecord pBIAPRecord7 = new PBIAPRecord();
					ProtoReader.NoteObject(pBIAPRecord7, protoreader);
					pblObject = pBIAPRecord7;
				}
				protoreader.SkipField();
				break;
			}
			}
		}
		bool flag = (object)pblObject == null;
		if (flag)
		{
			PBIAPRecord pBIAPRecord8 = new PBIAPRecord();
			ProtoReader.NoteObject(pBIAPRecord8, protoreader);
			pblObject = pBIAPRecord8;
		}

		return pblObject;
	}
}
