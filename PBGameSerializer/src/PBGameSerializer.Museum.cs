/*
 * Converts a PBGame.PBMuseum to and from the protobuf wire format by hand, using protobuf-net's
 * ProtoWriter and ProtoReader, as one part of the partial PBGameSerializer type model. Write emits
 * fields 1 to 18 in ascending order. It leaves out zero scalars and null references or
 * collections, and hands each nested message or map entry to another Write overload inside a
 * length-delimited sub-item. Read walks field headers in whatever order they arrive and creates
 * the museum the first time it needs one. It then merges scalars and nested messages into the
 * museum and appends repeated values to the museum's existing collections. Both methods depend on
 * the same field numbers and wire types, so a change on one side must be mirrored on the other.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class PBGameSerializer : TypeModel {
    
    /// <summary>
    /// Writes only the museum's own fields, with no length prefix around them; when a museum is
    /// nested, the caller wraps it in StartSubItem and EndSubItem, the same way this method wraps
    /// its own children. A null museum fails at the GetType call with a NullReferenceException, so
    /// callers must pass an instance.
    /// </summary>
    private static void Write(PBGame.PBMuseum museum, ProtoBuf.ProtoWriter writer) {
        // Only the exact PBMuseum type is handled here; for a derived instance,
        // ThrowUnexpectedSubtype throws, so the instance is rejected instead of being written as a
        // plain museum.
        if (museum.GetType() != typeof(PBGame.PBMuseum)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBMuseum), museum.GetType());
        }
        long value = default(long);
        value = museum.Value;
        // Zero is the default and is left out entirely, and the reader then leaves Value
        // untouched. Otherwise the tag is the single byte (1 << 3) | 0 = 0x08, followed by the
        // varint; for example, 300 is written as 08 AC 02.
        if ((value != 0L)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(value, writer);
        }
        System.Collections.Generic.IList<PBGame.PBBuilding> buildings = default(System.Collections.Generic.IList<PBGame.PBBuilding>);
        buildings = museum.Buildings;
        // A null list and an empty list both write nothing, so the reader cannot tell them apart.
        // Each building becomes its own field-2 record, not a packed block, in list order.
        if ((buildings != null)) {
            System.Collections.Generic.IList<PBGame.PBBuilding> items = buildings;
            // The using block disposes the enumerator even if a nested Write throws; for a
            // List<T>, changing the list during the loop makes MoveNext throw.
            using (System.Collections.Generic.IEnumerator<PBGame.PBBuilding> enumerator = items.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    PBGame.PBBuilding item = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    // StartSubItem opens a length-prefixed block and EndSubItem closes and sizes
                    // it. The two calls must be paired and properly nested, because the inner
                    // Write emits bare fields with no framing of its own. The item is passed in so
                    // the writer can track the object being nested.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        // Null children are omitted entirely; on read, a missing field 3 leaves the museum's Lobby
        // as it was.
        PBGame.PBLobby lobby = default(PBGame.PBLobby);
        lobby = museum.Lobby;
        if ((lobby != null)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(lobby, writer);
            // The cast selects the Write overload for the base type PBBuilding, so the lobby is
            // written through that overload; the reader expects to get a PBLobby back from the
            // matching Read.
            Write(((PBGame.PBBuilding)(lobby)), writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        PBGame.PBExplorerBuilding explorerBuilding = default(PBGame.PBExplorerBuilding);
        explorerBuilding = museum.ExplorerBuilding;
        if ((explorerBuilding != null)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(explorerBuilding, writer);
            // As with the lobby, the base-type overload writes the explorer building, and the
            // reader casts the result back to PBExplorerBuilding.
            Write(((PBGame.PBBuilding)(explorerBuilding)), writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        System.Collections.Generic.IDictionary<string, PBGame.PBExhibitData> exhibitsData = default(System.Collections.Generic.IDictionary<string, PBGame.PBExhibitData>);
        exhibitsData = museum.ExhibitsData;
        // Each dictionary entry becomes one field-5 record that holds a key/value pair. Entries
        // are written in the dictionary's enumeration order by the KeyValuePair overload of Write,
        // and a null or empty map writes nothing.
        if ((exhibitsData != null)) {
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, PBGame.PBExhibitData>> items = exhibitsData;
            using (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, PBGame.PBExhibitData>> enumerator = items.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBExhibitData> item = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                    // A KeyValuePair is a struct with no object identity, so null is passed
                    // instead of an instance.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        PBGame.PBBank bank = default(PBGame.PBBank);
        bank = museum.Bank;
        if ((bank != null)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(bank, writer);
            // Bank goes through the PBBuilding overload, like fields 3 and 4, and is read back
            // with a cast to PBBank.
            Write(((PBGame.PBBuilding)(bank)), writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        System.DateTime lastDecoPurchaseDate = default(System.DateTime);
        lastDecoPurchaseDate = museum.LastDecoPurchaseDate;
        // Unlike the other fields, the date has no default check: it is written even when it
        // equals default(DateTime). BclHelpers encodes it as a nested message of its own, which is
        // why the header uses WireType.String.
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
        ProtoBuf.BclHelpers.WriteDateTime(lastDecoPurchaseDate, writer);
        int totalNumberOfPlays = default(int);
        totalNumberOfPlays = museum.TotalNumberOfPlays;
        // Zero is skipped, as with Value. A negative count is still a varint, and as a protobuf
        // int32 it is sign-extended to 64 bits, so it takes ten bytes.
        if ((totalNumberOfPlays != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(totalNumberOfPlays, writer);
        }
        PBGame.PBMuseumStat stats = default(PBGame.PBMuseumStat);
        stats = museum.Stats;
        // Stats here, and WorldDrops below, are written with their own Write overloads and need no
        // cast.
        if ((stats != null)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(stats, writer);
            Write(stats, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        System.Collections.Generic.Dictionary<string, bool> miniLevelsUnlocked = default(System.Collections.Generic.Dictionary<string, bool>);
        miniLevelsUnlocked = museum.MiniLevelsUnlocked;
        // MiniLevelsUnlocked, Collections, NumPicturesPerAnimal, LevelTourShuffleBag and Islands
        // all follow the same map pattern as field 5: one sub-item per entry, opened with a null
        // token object.
        if ((miniLevelsUnlocked != null)) {
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, bool>> items = miniLevelsUnlocked;
            using (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, bool>> enumerator = items.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<string, bool> item = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        System.Collections.Generic.IList<string> unlockedIslands = default(System.Collections.Generic.IList<string>);
        unlockedIslands = museum.UnlockedIslands;
        // Strings need no sub-item, because WriteString already writes a length-delimited UTF-8
        // value; each element becomes its own field-11 record.
        if ((unlockedIslands != null)) {
            System.Collections.Generic.IList<string> items = unlockedIslands;
            using (System.Collections.Generic.IEnumerator<string> enumerator = items.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    string item = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(item, writer);
                }
            }
        }
        System.Collections.Generic.IList<PBGame.PBGift> gifts = default(System.Collections.Generic.IList<PBGame.PBGift>);
        gifts = museum.Gifts;
        // Gifts are written as nested messages, like the buildings in field 2, one field-12 record
        // per gift.
        if ((gifts != null)) {
            System.Collections.Generic.IList<PBGame.PBGift> items = gifts;
            using (System.Collections.Generic.IEnumerator<PBGame.PBGift> enumerator = items.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    PBGame.PBGift item = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        System.Collections.Generic.Dictionary<string, PBGame.PBCollection> collections = default(System.Collections.Generic.Dictionary<string, PBGame.PBCollection>);
        collections = museum.Collections;
        if ((collections != null)) {
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, PBGame.PBCollection>> items = collections;
            using (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, PBGame.PBCollection>> enumerator = items.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBCollection> item = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        System.Collections.Generic.Dictionary<string, int> numPicturesPerAnimal = default(System.Collections.Generic.Dictionary<string, int>);
        numPicturesPerAnimal = museum.NumPicturesPerAnimal;
        // Even a plain int value goes inside its pair's sub-item, because every map entry here is
        // framed as a nested message holding both key and value.
        if ((numPicturesPerAnimal != null)) {
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, int>> items = numPicturesPerAnimal;
            using (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, int>> enumerator = items.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<string, int> item = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        System.Collections.Generic.IList<int> tourShuffleBag = default(System.Collections.Generic.IList<int>);
        tourShuffleBag = museum.TourShuffleBag;
        // A null or empty bag writes nothing, but zeros inside the bag are still written, because
        // the zero check applies only to single scalars.
        if ((tourShuffleBag != null)) {
            System.Collections.Generic.IList<int> items = tourShuffleBag;
            using (System.Collections.Generic.IEnumerator<int> enumerator = items.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    int item = enumerator.Current;
                    // The ints are written unpacked, each with its own tag. Since 15 << 3 = 120
                    // fits in one byte, the list [4, 7] becomes 78 04 78 07. Read accepts both
                    // this form and the packed form.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(item, writer);
                }
            }
        }
        PBGame.PBWorldDrops worldDrops = default(PBGame.PBWorldDrops);
        worldDrops = museum.WorldDrops;
        if ((worldDrops != null)) {
            // Field numbers of 16 and above need a two-byte tag; here (16 << 3) | 2 = 130 is
            // encoded as 82 01.
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(worldDrops, writer);
            Write(worldDrops, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        System.Collections.Generic.Dictionary<string, PBGame.PBLevelShuffleBag> levelTourShuffleBag = default(System.Collections.Generic.Dictionary<string, PBGame.PBLevelShuffleBag>);
        levelTourShuffleBag = museum.LevelTourShuffleBag;
        // Per-level shuffle bags are written as map entries, like field 5, under field 17, whose
        // tag (17 << 3) | 2 = 138 is encoded as 8A 01.
        if ((levelTourShuffleBag != null)) {
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, PBGame.PBLevelShuffleBag>> items = levelTourShuffleBag;
            using (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, PBGame.PBLevelShuffleBag>> enumerator = items.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBLevelShuffleBag> item = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        System.Collections.Generic.Dictionary<string, PBGame.PBIsland> islands = default(System.Collections.Generic.Dictionary<string, PBGame.PBIsland>);
        islands = museum.Islands;
        if ((islands != null)) {
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, PBGame.PBIsland>> items = islands;
            using (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, PBGame.PBIsland>> enumerator = items.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBIsland> item = enumerator.Current;
                    // The last field, 18, has the tag (18 << 3) | 2 = 146, encoded as 92 01,
                    // followed by one framed pair per island.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
    
    /// <summary>
    /// Reads fields into museum, or into a new PBMuseum when museum is null, until the current
    /// message or sub-item ends, and returns the instance that received the data. Passing an
    /// existing museum merges into it: scalars are overwritten, nested messages are read into the
    /// current child, and repeated fields are appended to the existing collections.
    /// </summary>
    private static PBGame.PBMuseum Read(PBGame.PBMuseum museum, ProtoBuf.ProtoReader reader) {
        int field;
        // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
        // ends the loop. Each branch ends with continue, so exactly one branch handles each
        // header.
        while (((field = reader.ReadFieldHeader()) > 0)) {
            if ((field == 1)) {
                // The museum is created lazily when the first field of any kind arrives, and
                // NoteObject registers it with the reader right after construction, before any
                // field or child is read into it.
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                // If field 1 appears more than once, each occurrence overwrites Value, so the last
                // one wins.
                long value = reader.ReadInt64();
                museum.Value = value;
                continue;
            }
            if ((field == 2)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                // When the museum already has a list, elements are appended to that list in place;
                // a new List is created only when it has none.
                System.Collections.Generic.IList<PBGame.PBBuilding> buildings = museum.Buildings;
                System.Collections.Generic.IList<PBGame.PBBuilding> original = buildings;
                if ((buildings == null)) {
                    buildings = new System.Collections.Generic.List<PBGame.PBBuilding>();
                }
                // FieldNumber holds the field just read, and the do loop handles that first
                // element. TryReadFieldHeader then consumes the next header only if it carries the
                // same number, so a run of consecutive field-2 records is read in one pass, and
                // any other header is left for the outer loop.
                int fieldNumber = reader.FieldNumber;
                do {
                    System.Collections.Generic.IList<PBGame.PBBuilding> target = buildings;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing null gives the PBBuilding overload no existing building to merge
                    // into, so each element read here is appended as a separate entry.
                    PBGame.PBBuilding building = Read((PBGame.PBBuilding)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(building);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                // The ReferenceEquals test decides whether the setter runs. A list taken from the
                // museum has already been filled in place and is not reassigned; a newly created
                // one is assigned. For example, field-2 records split by a field-3 record arrive
                // in two passes, and the second pass finds the list set by the first and appends
                // to it.
                buildings = ((object.ReferenceEquals(original, buildings) ? null : buildings));
                if ((buildings != null)) {
                    museum.Buildings = buildings;
                }
                continue;
            }
            if ((field == 3)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                PBGame.PBLobby current = museum.Lobby;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // The current lobby, which may be null, is passed in as the target to merge into,
                // and the result is cast back to PBLobby; if the PBBuilding overload returns
                // another building type, the cast throws an InvalidCastException. A null result
                // leaves Lobby unchanged.
                PBGame.PBLobby merged = ((PBGame.PBLobby)(Read(((PBGame.PBBuilding)(current)), reader)));
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                PBGame.PBLobby result = merged;
                if ((result != null)) {
                    museum.Lobby = result;
                }
                continue;
            }
            if ((field == 4)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                PBGame.PBExplorerBuilding current = museum.ExplorerBuilding;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Same merge-and-cast pattern as the lobby, for PBExplorerBuilding.
                PBGame.PBExplorerBuilding merged = ((PBGame.PBExplorerBuilding)(Read(((PBGame.PBBuilding)(current)), reader)));
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                PBGame.PBExplorerBuilding result = merged;
                if ((result != null)) {
                    museum.ExplorerBuilding = result;
                }
                continue;
            }
            if ((field == 5)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                // Same in-place-or-new rule as the buildings list, applied to the exhibit map.
                System.Collections.Generic.IDictionary<string, PBGame.PBExhibitData> exhibitsData = museum.ExhibitsData;
                System.Collections.Generic.IDictionary<string, PBGame.PBExhibitData> original = exhibitsData;
                if ((exhibitsData == null)) {
                    exhibitsData = new System.Collections.Generic.Dictionary<string, PBGame.PBExhibitData>();
                }
                int fieldNumber = reader.FieldNumber;
                do {
                    System.Collections.Generic.IDictionary<string, PBGame.PBExhibitData> target = exhibitsData;
                    // The default pair is only a starting value; the pair that is actually added
                    // is the one the KeyValuePair overload returns.
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBExhibitData> emptyPair = default(System.Collections.Generic.KeyValuePair<string, PBGame.PBExhibitData>);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBExhibitData> entry = Read(emptyPair, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // For a Dictionary, Add throws an ArgumentException when the key is already
                    // present, whether it came from an earlier record or from a map the museum
                    // held before reading. A stream with a repeated map key therefore fails here
                    // instead of overwriting the entry.
                    target.Add(entry.Key, entry.Value);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                exhibitsData = ((object.ReferenceEquals(original, exhibitsData) ? null : exhibitsData));
                if ((exhibitsData != null)) {
                    museum.ExhibitsData = exhibitsData;
                }
                continue;
            }
            if ((field == 6)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                PBGame.PBBank current = museum.Bank;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Bank is merged and cast in the same way as the lobby, with a null result leaving
                // the property as it was.
                PBGame.PBBank merged = ((PBGame.PBBank)(Read(((PBGame.PBBuilding)(current)), reader)));
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                PBGame.PBBank result = merged;
                if ((result != null)) {
                    museum.Bank = result;
                }
                continue;
            }
            if ((field == 7)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                // ReadDateTime consumes the nested message that WriteDateTime produced, and the
                // value replaces any date the museum already had.
                System.DateTime lastDecoPurchaseDate = ProtoBuf.BclHelpers.ReadDateTime(reader);
                museum.LastDecoPurchaseDate = lastDecoPurchaseDate;
                continue;
            }
            if ((field == 8)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                // The count replaces any earlier value; ReadInt32 also accepts the ten-byte
                // sign-extended form written for negative counts.
                int totalNumberOfPlays = reader.ReadInt32();
                museum.TotalNumberOfPlays = totalNumberOfPlays;
                continue;
            }
            if ((field == 9)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                PBGame.PBMuseumStat current = museum.Stats;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Stats is merged into the museum's existing PBMuseumStat, if it has one, and a
                // null result leaves the property as it was.
                PBGame.PBMuseumStat merged = Read(current, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                PBGame.PBMuseumStat result = merged;
                if ((result != null)) {
                    museum.Stats = result;
                }
                continue;
            }
            if ((field == 10)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                System.Collections.Generic.Dictionary<string, bool> miniLevelsUnlocked = museum.MiniLevelsUnlocked;
                System.Collections.Generic.Dictionary<string, bool> original = miniLevelsUnlocked;
                if ((miniLevelsUnlocked == null)) {
                    miniLevelsUnlocked = new System.Collections.Generic.Dictionary<string, bool>();
                }
                int fieldNumber = reader.FieldNumber;
                do {
                    System.Collections.Generic.Dictionary<string, bool> target = miniLevelsUnlocked;
                    System.Collections.Generic.KeyValuePair<string, bool> emptyPair = default(System.Collections.Generic.KeyValuePair<string, bool>);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    System.Collections.Generic.KeyValuePair<string, bool> entry = Read(emptyPair, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // Same repeated-key rule as field 5: a key already in the map makes Add throw.
                    target.Add(entry.Key, entry.Value);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                miniLevelsUnlocked = ((object.ReferenceEquals(original, miniLevelsUnlocked) ? null : miniLevelsUnlocked));
                if ((miniLevelsUnlocked != null)) {
                    museum.MiniLevelsUnlocked = miniLevelsUnlocked;
                }
                continue;
            }
            if ((field == 11)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                System.Collections.Generic.IList<string> unlockedIslands = museum.UnlockedIslands;
                System.Collections.Generic.IList<string> original = unlockedIslands;
                if ((unlockedIslands == null)) {
                    unlockedIslands = new System.Collections.Generic.List<string>();
                }
                int fieldNumber = reader.FieldNumber;
                do {
                    // ReadString reads one length-delimited string per field-11 record; strings
                    // are never packed, so no other wire type is handled.
                    unlockedIslands.Add(reader.ReadString());
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                unlockedIslands = ((object.ReferenceEquals(original, unlockedIslands) ? null : unlockedIslands));
                if ((unlockedIslands != null)) {
                    museum.UnlockedIslands = unlockedIslands;
                }
                continue;
            }
            if ((field == 12)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                System.Collections.Generic.IList<PBGame.PBGift> gifts = museum.Gifts;
                System.Collections.Generic.IList<PBGame.PBGift> original = gifts;
                if ((gifts == null)) {
                    gifts = new System.Collections.Generic.List<PBGame.PBGift>();
                }
                int fieldNumber = reader.FieldNumber;
                do {
                    System.Collections.Generic.IList<PBGame.PBGift> target = gifts;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Each gift is read with no existing gift to merge into and is appended,
                    // keeping the stream's order.
                    PBGame.PBGift gift = Read((PBGame.PBGift)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(gift);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                gifts = ((object.ReferenceEquals(original, gifts) ? null : gifts));
                if ((gifts != null)) {
                    museum.Gifts = gifts;
                }
                continue;
            }
            if ((field == 13)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                System.Collections.Generic.Dictionary<string, PBGame.PBCollection> collections = museum.Collections;
                System.Collections.Generic.Dictionary<string, PBGame.PBCollection> original = collections;
                if ((collections == null)) {
                    collections = new System.Collections.Generic.Dictionary<string, PBGame.PBCollection>();
                }
                int fieldNumber = reader.FieldNumber;
                do {
                    System.Collections.Generic.Dictionary<string, PBGame.PBCollection> target = collections;
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBCollection> emptyPair = default(System.Collections.Generic.KeyValuePair<string, PBGame.PBCollection>);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBCollection> entry = Read(emptyPair, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // Collections follows the field-5 map pattern, so a repeated key throws here
                    // too.
                    target.Add(entry.Key, entry.Value);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                collections = ((object.ReferenceEquals(original, collections) ? null : collections));
                if ((collections != null)) {
                    museum.Collections = collections;
                }
                continue;
            }
            if ((field == 14)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                System.Collections.Generic.Dictionary<string, int> numPicturesPerAnimal = museum.NumPicturesPerAnimal;
                System.Collections.Generic.Dictionary<string, int> original = numPicturesPerAnimal;
                if ((numPicturesPerAnimal == null)) {
                    numPicturesPerAnimal = new System.Collections.Generic.Dictionary<string, int>();
                }
                int fieldNumber = reader.FieldNumber;
                do {
                    System.Collections.Generic.Dictionary<string, int> target = numPicturesPerAnimal;
                    System.Collections.Generic.KeyValuePair<string, int> emptyPair = default(System.Collections.Generic.KeyValuePair<string, int>);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    System.Collections.Generic.KeyValuePair<string, int> entry = Read(emptyPair, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // The int value of each pair comes from inside the entry's sub-item, matching
                    // the framed form that Write produces.
                    target.Add(entry.Key, entry.Value);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                numPicturesPerAnimal = ((object.ReferenceEquals(original, numPicturesPerAnimal) ? null : numPicturesPerAnimal));
                if ((numPicturesPerAnimal != null)) {
                    museum.NumPicturesPerAnimal = numPicturesPerAnimal;
                }
                continue;
            }
            if ((field == 15)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                // As with the other lists, an existing bag is extended rather than replaced, so
                // values the museum already held stay at the front.
                System.Collections.Generic.IList<int> tourShuffleBag = museum.TourShuffleBag;
                System.Collections.Generic.IList<int> original = tourShuffleBag;
                if ((tourShuffleBag == null)) {
                    tourShuffleBag = new System.Collections.Generic.List<int>();
                }
                // Field 15 is accepted in two encodings. With a varint wire type, each record
                // holds one int and runs are read as in the other repeated fields. With
                // WireType.String, the record is a packed block, and HasSubValue keeps reading
                // varints until the block's length is used up; for example, 7A 03 01 02 03 adds 1,
                // 2 and 3.
                if ((reader.WireType != ProtoBuf.WireType.String)) {
                    int fieldNumber = reader.FieldNumber;
                    do {
                        tourShuffleBag.Add(reader.ReadInt32());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                }
                else {
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
                        tourShuffleBag.Add(reader.ReadInt32());
                    }
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                }
                // Both encodings end with the same ReferenceEquals rule, so packed and unpacked
                // records arriving in separate passes all land in one list.
                tourShuffleBag = ((object.ReferenceEquals(original, tourShuffleBag) ? null : tourShuffleBag));
                if ((tourShuffleBag != null)) {
                    museum.TourShuffleBag = tourShuffleBag;
                }
                continue;
            }
            if ((field == 16)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                PBGame.PBWorldDrops current = museum.WorldDrops;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // WorldDrops is merged into the existing value, like Stats, and a null result is
                // not assigned.
                PBGame.PBWorldDrops merged = Read(current, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                PBGame.PBWorldDrops result = merged;
                if ((result != null)) {
                    museum.WorldDrops = result;
                }
                continue;
            }
            if ((field == 17)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                System.Collections.Generic.Dictionary<string, PBGame.PBLevelShuffleBag> levelTourShuffleBag = museum.LevelTourShuffleBag;
                System.Collections.Generic.Dictionary<string, PBGame.PBLevelShuffleBag> original = levelTourShuffleBag;
                if ((levelTourShuffleBag == null)) {
                    levelTourShuffleBag = new System.Collections.Generic.Dictionary<string, PBGame.PBLevelShuffleBag>();
                }
                int fieldNumber = reader.FieldNumber;
                do {
                    System.Collections.Generic.Dictionary<string, PBGame.PBLevelShuffleBag> target = levelTourShuffleBag;
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBLevelShuffleBag> emptyPair = default(System.Collections.Generic.KeyValuePair<string, PBGame.PBLevelShuffleBag>);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBLevelShuffleBag> entry = Read(emptyPair, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // The map of per-level bags follows the field-5 pattern, so a repeated level
                    // key throws.
                    target.Add(entry.Key, entry.Value);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                levelTourShuffleBag = ((object.ReferenceEquals(original, levelTourShuffleBag) ? null : levelTourShuffleBag));
                if ((levelTourShuffleBag != null)) {
                    museum.LevelTourShuffleBag = levelTourShuffleBag;
                }
                continue;
            }
            if ((field == 18)) {
                if ((museum == null)) {
                    PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                    museum = newMuseum;
                }
                System.Collections.Generic.Dictionary<string, PBGame.PBIsland> islands = museum.Islands;
                System.Collections.Generic.Dictionary<string, PBGame.PBIsland> original = islands;
                if ((islands == null)) {
                    islands = new System.Collections.Generic.Dictionary<string, PBGame.PBIsland>();
                }
                int fieldNumber = reader.FieldNumber;
                do {
                    System.Collections.Generic.Dictionary<string, PBGame.PBIsland> target = islands;
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBIsland> emptyPair = default(System.Collections.Generic.KeyValuePair<string, PBGame.PBIsland>);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBIsland> entry = Read(emptyPair, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // Islands is the last known field, and the same append and repeated-key rules
                    // apply.
                    target.Add(entry.Key, entry.Value);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                islands = ((object.ReferenceEquals(original, islands) ? null : islands));
                if ((islands != null)) {
                    museum.Islands = islands;
                }
                continue;
            }
            // Any other field number, such as 19, still creates the museum; SkipField then skips
            // the field's bytes according to its wire type, so the data is discarded and not kept
            // on the object.
            if ((museum == null)) {
                PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
                ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
                museum = newMuseum;
            }
            reader.SkipField();
        }
        // An empty message yields no field headers, so this ensures that a new, registered museum
        // is returned even then; the method never returns null.
        if ((museum == null)) {
            PBGame.PBMuseum newMuseum = new PBGame.PBMuseum();
            ProtoBuf.ProtoReader.NoteObject(newMuseum, reader);
            museum = newMuseum;
        }
        return museum;
    }
}
