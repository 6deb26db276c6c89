/*
 * Converts several game data classes to and from the protobuf wire format, using protobuf-net's
 * low-level ProtoReader and ProtoWriter, with one Write and one Read overload per class inside a
 * larger TypeModel. Each Write first rejects derived runtime types. It then emits properties in
 * ascending field-number order, skipping zero integers, null strings and null collections. Each
 * Read loops over field headers until the current message or sub-item ends: it creates and
 * registers the target instance on first need, assigns known fields and skips unknown ones.
 * Repeated values and map entries are appended to any collection the object already holds, and map
 * entries go through the KeyValuePair overloads of Write and Read inside length-prefixed
 * sub-items.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PBGame;
public sealed partial class PBGameSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills obj from the current message, or builds a new instance when obj is null. Fields 1 to 3
    /// map to NumberOfVisits, VisitsAccumated and LastInvitationTime, and any other field number is
    /// skipped, so data with extra fields still loads.
    /// </summary>
    private static PBGame.PBExplorerBuilding Read(PBGame.PBExplorerBuilding obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
        // the loop. Fields may arrive in any order, and a repeated single-valued field simply
        // overwrites the earlier value.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            int value;
            switch (field)
            {
                case 1:
                    // Creation waits until a field is actually seen, and NoteObject registers the
                    // new instance with the reader as soon as it exists. The same guard is
                    // repeated in every branch because any of them may hold the first field.
                    if (obj == null)
                    {
                        obj = new PBGame.PBExplorerBuilding();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    value = reader.ReadInt32();
                    obj.NumberOfVisits = value;
                    break;

                case 2:
                    if (obj == null)
                    {
                        obj = new PBGame.PBExplorerBuilding();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    {
                        // An existing list is reused, so new values are appended after those
                        // already present rather than replacing them.
                        IList<long> list = obj.VisitsAccumated;
                        IList<long> original = list;
                        if (list == null)
                            list = new List<long>();
                        // A repeated long can arrive unpacked, one varint per header, or packed as
                        // a single length-delimited block. The wire type of the current header
                        // tells which.
                        if (reader.WireType != ProtoBuf.WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            // TryReadFieldHeader consumes the next header only when it carries the
                            // same field number, so consecutive field 2 records are read in one
                            // pass. For example, three headers carrying 5, 7 and 9 give three list
                            // items. A field 2 record that appears later, after another field,
                            // re-enters this case and appends again.
                            do
                                list.Add(reader.ReadInt64());
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            // Inside the packed block, HasSubValue keeps returning true while
                            // bytes remain, and each read takes one varint.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                                list.Add(reader.ReadInt64());
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        // The property is assigned only when a new list was created here. When the
                        // existing list was used, it already holds the appended values.
                        original = original == list ? null : list;
                        if (original != null)
                            obj.VisitsAccumated = original;
                    }
                    break;

                case 3:
                    if (obj == null)
                    {
                        obj = new PBGame.PBExplorerBuilding();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Read as a 64-bit varint, so the full long range written for field 3 is kept.
                    long time = reader.ReadInt64();
                    obj.LastInvitationTime = time;
                    break;

                // Unknown field numbers still cause the instance to be created; their payload is
                // then skipped according to its wire type.
                default:
                    if (obj == null)
                    {
                        obj = new PBGame.PBExplorerBuilding();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        // With no fields at all, for example an empty sub-item, a null obj still becomes a fresh
        // registered instance, so callers never get null back.
        if (obj == null)
        {
            obj = new PBGame.PBExplorerBuilding();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes no fields for PBLobby, so after the runtime type check any instance serializes as an
    /// empty message.
    /// </summary>
    private static void Write(PBGame.PBLobby obj, ProtoBuf.ProtoWriter writer)
    {
        // An instance whose runtime type is a subclass is rejected here instead of being written
        // as the base type.
        if (obj.GetType() != typeof(PBGame.PBLobby))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBLobby), obj.GetType());
    }
    /// <summary>
    /// Consumes every field in the message without assigning any, so obj, or a new instance, comes
    /// back untouched by the input.
    /// </summary>
    private static PBGame.PBLobby Read(PBGame.PBLobby obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new PBGame.PBLobby();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            obj = new PBGame.PBLobby();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes Zoom, Stability and Capacity as varint fields 1 to 3. A property equal to zero emits
    /// nothing, so an all-zero camera produces an empty message.
    /// </summary>
    private static void Write(PBGame.PBCamera obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PBGame.PBCamera))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBCamera), obj.GetType());
        int zoom = obj.Zoom;
        // Read relies on this skip. An absent field leaves the property as the instance already
        // holds it; for example, Zoom 0 writes no bytes and is never assigned on read.
        if (zoom != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            // WriteInt32 takes the full ten-byte varint form for a negative value, so Stability
            // -1, for example, costs more bytes than a small positive value.
            ProtoBuf.ProtoWriter.WriteInt32(zoom, writer);
        }
        int stability = obj.Stability;
        if (stability != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(stability, writer);
        }
        int capacity = obj.Capacity;
        if (capacity != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(capacity, writer);
        }
    }
    /// <summary>
    /// Mirrors the camera Write. Fields 1 to 3 go to Zoom, Stability and Capacity, other fields are
    /// skipped, and a missing obj is created lazily.
    /// </summary>
    private static PBGame.PBCamera Read(PBGame.PBCamera obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            int value;
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new PBGame.PBCamera();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    value = reader.ReadInt32();
                    obj.Zoom = value;
                    break;

                case 2:
                    if (obj == null)
                    {
                        obj = new PBGame.PBCamera();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    value = reader.ReadInt32();
                    obj.Stability = value;
                    break;

                case 3:
                    if (obj == null)
                    {
                        obj = new PBGame.PBCamera();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    value = reader.ReadInt32();
                    obj.Capacity = value;
                    break;

                default:
                    if (obj == null)
                    {
                        obj = new PBGame.PBCamera();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new PBGame.PBCamera();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Emits the four counters as varint fields 1 to 4, then the string-to-int map
    /// NumberOfPlaysPerLevel as field 5, the string lists GiftShopItems and Artifacts as fields 6
    /// and 7, and the map MaxTourOnLevel as field 8.
    /// </summary>
    private static void Write(PBGame.PBExhibitData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PBGame.PBExhibitData))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBExhibitData), obj.GetType());
        int currentLevel = obj.CurrentLevel;
        if (currentLevel != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(currentLevel, writer);
        }
        int totalPicSlots = obj.TotalPicSlots;
        if (totalPicSlots != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(totalPicSlots, writer);
        }
        int usedPicSlots = obj.UsedPicSlots;
        if (usedPicSlots != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(usedPicSlots, writer);
        }
        int numberOfPlays = obj.NumberOfPlays;
        if (numberOfPlays != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(numberOfPlays, writer);
        }
        {
            // Each map entry becomes its own field 5 record, a length-prefixed sub-item whose body
            // comes from the KeyValuePair overload of Write. A null map and an empty map both
            // write nothing, so both read back the same way.
            Dictionary<string,int> playsPerLevel = obj.NumberOfPlaysPerLevel;
            if (playsPerLevel != null)
            {
                var map = playsPerLevel;
                // Entries are written in the dictionary's enumeration order, which is not a
                // defined sort order, so byte output for maps with equal contents may differ.
                foreach (var pair in map)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                    // StartSubItem opens the length-prefixed body and EndSubItem closes it once
                    // the entry is written. The two calls must stay paired around Write.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(pair, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        {
            // Strings are written one header each, unpacked; for example, two items give two field
            // 6 records.
            List<string> giftShopItems = obj.GiftShopItems;
            if (giftShopItems != null)
            {
                var list = giftShopItems;
                foreach (var item in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(item, writer);
                }
            }
        }
        {
            List<string> artifacts = obj.Artifacts;
            if (artifacts != null)
            {
                var list = artifacts;
                foreach (var artifact in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(artifact, writer);
                }
            }
        }
        {
            // Uses the same entry layout as field 5, so the reader handles both maps with
            // identical steps.
            Dictionary<string,int> maxTourOnLevel = obj.MaxTourOnLevel;
            if (maxTourOnLevel != null)
            {
                var map = maxTourOnLevel;
                foreach (var pair in map)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(pair, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
    /// <summary>
    /// Reads the exhibit fields, appending list items and map entries to any collections obj
    /// already has instead of replacing them.
    /// </summary>
    private static PBGame.PBExhibitData Read(PBGame.PBExhibitData obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            int value;
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new PBGame.PBExhibitData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    value = reader.ReadInt32();
                    obj.CurrentLevel = value;
                    break;

                case 2:
                    if (obj == null)
                    {
                        obj = new PBGame.PBExhibitData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    value = reader.ReadInt32();
                    obj.TotalPicSlots = value;
                    break;

                case 3:
                    if (obj == null)
                    {
                        obj = new PBGame.PBExhibitData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    value = reader.ReadInt32();
                    obj.UsedPicSlots = value;
                    break;

                case 4:
                    if (obj == null)
                    {
                        obj = new PBGame.PBExhibitData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    value = reader.ReadInt32();
                    obj.NumberOfPlays = value;
                    break;

                case 5:
                    if (obj == null)
                    {
                        obj = new PBGame.PBExhibitData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    {
                        Dictionary<string,int> map = obj.NumberOfPlaysPerLevel;
                        Dictionary<string,int> original = map;
                        if (map == null)
                            map = new Dictionary<string, int>();
                        // The outer loop has already read the header of the first entry, so the
                        // do-while reads its body before looking for further field 5 headers.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            Dictionary<string,int> target = map;
                            // The KeyValuePair overload of Read receives a default pair as its
                            // starting value and returns the entry it decodes from the sub-item.
                            KeyValuePair<string,int> empty = default(KeyValuePair<string,int>);
                            KeyValuePair<string,int> seed = empty;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            KeyValuePair<string,int> pair = Read(seed, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            // Dictionary.Add throws on a key already present. A stream carrying
                            // the same key twice, or a key already in an existing map being merged
                            // into, therefore fails the read instead of overwriting.
                            target.Add(pair.Key, pair.Value);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // Only a newly created dictionary needs assigning back, because an
                        // existing one was filled in place.
                        original = original == map ? null : map;
                        if (original != null)
                            obj.NumberOfPlaysPerLevel = original;
                    }
                    break;

                case 6:
                    if (obj == null)
                    {
                        obj = new PBGame.PBExhibitData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    {
                        List<string> list = obj.GiftShopItems;
                        List<string> original = list;
                        if (list == null)
                            list = new List<string>();
                        // Strings only take the unpacked path here, so unlike the numeric lists
                        // there is no wire-type branch.
                        int fieldNumber = reader.FieldNumber;
                        do
                            list.Add(reader.ReadString());
                        while (reader.TryReadFieldHeader(fieldNumber));
                        original = original == list ? null : list;
                        if (original != null)
                            obj.GiftShopItems = original;
                    }
                    break;

                case 7:
                    if (obj == null)
                    {
                        obj = new PBGame.PBExhibitData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    {
                        List<string> list = obj.Artifacts;
                        List<string> original = list;
                        if (list == null)
                            list = new List<string>();
                        int fieldNumber = reader.FieldNumber;
                        do
                            list.Add(reader.ReadString());
                        while (reader.TryReadFieldHeader(fieldNumber));
                        original = original == list ? null : list;
                        if (original != null)
                            obj.Artifacts = original;
                    }
                    break;

                case 8:
                    if (obj == null)
                    {
                        obj = new PBGame.PBExhibitData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    {
                        // Same steps as field 5, applied to MaxTourOnLevel, including the
                        // duplicate-key behaviour of Add.
                        Dictionary<string,int> map = obj.MaxTourOnLevel;
                        Dictionary<string,int> original = map;
                        if (map == null)
                            map = new Dictionary<string, int>();
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            Dictionary<string,int> target = map;
                            KeyValuePair<string,int> empty = default(KeyValuePair<string,int>);
                            KeyValuePair<string,int> seed = empty;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            KeyValuePair<string,int> pair = Read(seed, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            target.Add(pair.Key, pair.Value);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        original = original == map ? null : map;
                        if (original != null)
                            obj.MaxTourOnLevel = original;
                    }
                    break;

                default:
                    if (obj == null)
                    {
                        obj = new PBGame.PBExhibitData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new PBGame.PBExhibitData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes Id, Name and Thumbnail as string fields 1 to 3. A null string is omitted, while an
    /// empty string is still written with a zero length.
    /// </summary>
    private static void Write(PBGame.PBFBFriendsData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PBGame.PBFBFriendsData))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBFBFriendsData), obj.GetType());
        string id = obj.Id;
        if (id != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(id, writer);
        }
        string name = obj.Name;
        if (name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        string thumbnail = obj.Thumbnail;
        if (thumbnail != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(thumbnail, writer);
        }
    }
    /// <summary>
    /// Reads the three string fields. The null check before each assignment leaves a property
    /// unchanged when ReadString yields null.
    /// </summary>
    private static PBGame.PBFBFriendsData Read(PBGame.PBFBFriendsData obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            string text;
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new PBGame.PBFBFriendsData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                        obj.Id = text;
                    break;

                case 2:
                    if (obj == null)
                    {
                        obj = new PBGame.PBFBFriendsData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                        obj.Name = text;
                    break;

                case 3:
                    if (obj == null)
                    {
                        obj = new PBGame.PBFBFriendsData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                        obj.Thumbnail = text;
                    break;

                default:
                    if (obj == null)
                    {
                        obj = new PBGame.PBFBFriendsData();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new PBGame.PBFBFriendsData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes five strings as fields 1 to 5, Type and State as varint fields 6 and 7, each Position
    /// element as its own Fixed32 field 8 record, and Reward as field 9.
    /// </summary>
    private static void Write(PBGame.PBGift obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PBGame.PBGift))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBGift), obj.GetType());
        string uid = obj.Uid;
        if (uid != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(uid, writer);
        }
        string name = obj.Name;
        if (name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        string thumbnail = obj.Thumbnail;
        if (thumbnail != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(thumbnail, writer);
        }
        string userId = obj.UserId;
        if (userId != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(userId, writer);
        }
        string fbId = obj.FbId;
        if (fbId != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(fbId, writer);
        }
        // Type and State are plain ints on the wire, and zero is treated as the default and
        // omitted.
        int type = obj.Type;
        if (type != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(type, writer);
        }
        int state = obj.State;
        if (state != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(state, writer);
        }
        {
            List<float> position = obj.Position;
            if (position != null)
            {
                var list = position;
                // Each float takes a header plus four bytes, unpacked. For example, Position {1.5,
                // 2, 0} gives three field 8 records with twelve payload bytes in total. Zero
                // elements are still written, because the zero skip applies only to single-valued
                // fields.
                foreach (var coordinate in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Fixed32, writer);
                    ProtoBuf.ProtoWriter.WriteSingle(coordinate, writer);
                }
            }
        }
        string reward = obj.Reward;
        if (reward != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(reward, writer);
        }
    }
    /// <summary>
    /// Reads a gift, accepting Position both in the unpacked form Write produces and in the packed
    /// form.
    /// </summary>
    private static PBGame.PBGift Read(PBGame.PBGift obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            string text;
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new PBGame.PBGift();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                        obj.Uid = text;
                    break;

                case 2:
                    if (obj == null)
                    {
                        obj = new PBGame.PBGift();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                        obj.Name = text;
                    break;

                case 3:
                    if (obj == null)
                    {
                        obj = new PBGame.PBGift();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                        obj.Thumbnail = text;
                    break;

                case 4:
                    if (obj == null)
                    {
                        obj = new PBGame.PBGift();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                        obj.UserId = text;
                    break;

                case 5:
                    if (obj == null)
                    {
                        obj = new PBGame.PBGift();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                        obj.FbId = text;
                    break;

                case 6:
                    if (obj == null)
                    {
                        obj = new PBGame.PBGift();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    {
                        int value = reader.ReadInt32();
                        obj.Type = value;
                    }
                    break;

                case 7:
                    if (obj == null)
                    {
                        obj = new PBGame.PBGift();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    {
                        int value = reader.ReadInt32();
                        obj.State = value;
                    }
                    break;

                case 8:
                    if (obj == null)
                    {
                        obj = new PBGame.PBGift();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    {
                        List<float> list = obj.Position;
                        List<float> original = list;
                        if (list == null)
                            list = new List<float>();
                        // Unpacked floats arrive with wire type Fixed32 and packed ones as one
                        // length-delimited block. Either way, each ReadSingle consumes four bytes.
                        if (reader.WireType != ProtoBuf.WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                                list.Add(reader.ReadSingle());
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // In the packed block, a 12-byte payload, for example, yields three
                            // floats before HasSubValue reports no more data.
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Fixed32, reader))
                                list.Add(reader.ReadSingle());
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        // As with the other lists, existing Position values are kept and the new
                        // ones are appended after them.
                        original = original == list ? null : list;
                        if (original != null)
                            obj.Position = original;
                    }
                    break;

                case 9:
                    if (obj == null)
                    {
                        obj = new PBGame.PBGift();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                        obj.Reward = text;
                    break;

                default:
                    if (obj == null)
                    {
                        obj = new PBGame.PBGift();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        // An empty gift message still yields a non-null PBGift with no properties assigned from
        // the input.
        if (obj == null)
        {
            obj = new PBGame.PBGift();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
}
