using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class PBGameSerializer : TypeModel {
    
    /// <summary>
    /// Fields are emitted in ascending field-number order. Null references and null collections are
    /// omitted entirely, and an empty collection writes nothing, so on read it is indistinguishable
    /// from null.
    /// </summary>
    private static void Write(PBGame.PBMuseum museum, ProtoBuf.ProtoWriter writer) {
        // Only an exact PBMuseum is accepted. A derived type would need its own field layout, so
        // any subtype is rejected here rather than being written as its base type and losing its
        // extra members.
        if (((object)(museum.GetType())) != typeof(PBGame.PBMuseum)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBMuseum), museum.GetType());
        }
        long fval = default(long);
        fval = museum.Value;
        // Zero is not written. On read an absent field leaves the property untouched, so a zero
        // value round-trips only if a new PBMuseum starts with Value equal to 0.
        if ((fval != 0L)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            // The value is written as a plain varint, not zigzag. A negative Value therefore
            // always occupies 10 bytes after its header.
            ProtoBuf.ProtoWriter.WriteInt64(fval, writer);
        }
        System.Collections.Generic.IList<PBGame.PBBuilding> sval = default(System.Collections.Generic.IList<PBGame.PBBuilding>);
        sval = museum.Buildings;
        // Null elements inside the list are handed to StartSubItem and the building writer just as
        // they are. Nothing here filters them out.
        if ((sval != null)) {
            System.Collections.Generic.IList<PBGame.PBBuilding> lst = sval;
            using (System.Collections.Generic.IEnumerator<PBGame.PBBuilding> en = lst.GetEnumerator()) {
                while (en.MoveNext()) {
                    PBGame.PBBuilding val = en.Current;
                    // Each building is its own field-2 entry, a repeated, unpacked list. The
                    // element order in the stream follows the list's enumeration order.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoWriter.StartSubItem(val, writer);
                    Write(val, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(tk, writer);
                }
            }
        }
        PBGame.PBLobby sval2 = default(PBGame.PBLobby);
        sval2 = museum.Lobby;
        if ((sval2 != null)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken tk = ProtoBuf.ProtoWriter.StartSubItem(sval2, writer);
            // Lobby, ExplorerBuilding and Bank go through the PBBuilding writer, so all three
            // share the building field layout inside their own sub-messages. The subtype itself is
            // not recorded in the stream.
            Write(((PBGame.PBBuilding)(sval2)), writer);
            ProtoBuf.ProtoWriter.EndSubItem(tk, writer);
        }
        PBGame.PBExplorerBuilding sval3 = default(PBGame.PBExplorerBuilding);
        sval3 = museum.ExplorerBuilding;
        if ((sval3 != null)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken tk = ProtoBuf.ProtoWriter.StartSubItem(sval3, writer);
            Write(((PBGame.PBBuilding)(sval3)), writer);
            ProtoBuf.ProtoWriter.EndSubItem(tk, writer);
        }
        System.Collections.Generic.IDictionary<string, PBGame.PBExhibitData> sval4 = default(System.Collections.Generic.IDictionary<string, PBGame.PBExhibitData>);
        sval4 = museum.ExhibitsData;
        // Dictionary entries follow the dictionary's enumeration order. The stream order carries
        // no meaning for the reader, which rebuilds entries by key.
        if ((sval4 != null)) {
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, PBGame.PBExhibitData>> lst = sval4;
            using (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, PBGame.PBExhibitData>> en = lst.GetEnumerator()) {
                while (en.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBExhibitData> val = en.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                    // Map entries are written as key/value sub-messages. They are KeyValuePair
                    // structs with no object identity, so no instance is passed to StartSubItem
                    // for reference tracking.
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(val, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(tk, writer);
                }
            }
        }
        PBGame.PBBank sval5 = default(PBGame.PBBank);
        sval5 = museum.Bank;
        if ((sval5 != null)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken tk = ProtoBuf.ProtoWriter.StartSubItem(sval5, writer);
            Write(((PBGame.PBBuilding)(sval5)), writer);
            ProtoBuf.ProtoWriter.EndSubItem(tk, writer);
        }
        System.DateTime uval = default(System.DateTime);
        uval = museum.LastDecoPurchaseDate;
        // Unlike the other scalars, the date is written even when it holds the default value. Its
        // header uses the String wire type because BclHelpers encodes a DateTime as a nested
        // length-prefixed message, not a plain varint.
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
        ProtoBuf.BclHelpers.WriteDateTime(uval, writer);
        int uval2 = default(int);
        uval2 = museum.TotalNumberOfPlays;
        // As with Value, a play count of 0 is left out of the stream and comes back as whatever
        // the target museum already holds.
        if ((uval2 != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(uval2, writer);
        }
        PBGame.PBMuseumStat sval6 = default(PBGame.PBMuseumStat);
        sval6 = museum.Stats;
        if ((sval6 != null)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken tk = ProtoBuf.ProtoWriter.StartSubItem(sval6, writer);
            Write(sval6, writer);
            ProtoBuf.ProtoWriter.EndSubItem(tk, writer);
        }
        // The concrete Dictionary type is exposed here. A newly decoded map is always a plain
        // Dictionary with the default string comparer, so any custom comparer is lost unless the
        // museum already held the instance.
        System.Collections.Generic.Dictionary<string, bool> sval7 = default(System.Collections.Generic.Dictionary<string, bool>);
        sval7 = museum.MiniLevelsUnlocked;
        if ((sval7 != null)) {
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, bool>> lst = sval7;
            using (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, bool>> en = lst.GetEnumerator()) {
                while (en.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<string, bool> val = en.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                    // Each mini-level flag is a key/bool entry message. Reading a repeated key
                    // into the same dictionary throws, as described for the exhibits.
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(val, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(tk, writer);
                }
            }
        }
        System.Collections.Generic.IList<string> sval8 = default(System.Collections.Generic.IList<string>);
        sval8 = museum.UnlockedIslands;
        if ((sval8 != null)) {
            System.Collections.Generic.IList<string> lst = sval8;
            using (System.Collections.Generic.IEnumerator<string> en = lst.GetEnumerator()) {
                while (en.MoveNext()) {
                    string val = en.Current;
                    // Every island name is a separate field-11 string.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(val, writer);
                }
            }
        }
        System.Collections.Generic.IList<PBGame.PBGift> sval9 = default(System.Collections.Generic.IList<PBGame.PBGift>);
        sval9 = museum.Gifts;
        if ((sval9 != null)) {
            System.Collections.Generic.IList<PBGame.PBGift> lst = sval9;
            using (System.Collections.Generic.IEnumerator<PBGame.PBGift> en = lst.GetEnumerator()) {
                while (en.MoveNext()) {
                    PBGame.PBGift val = en.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoWriter.StartSubItem(val, writer);
                    Write(val, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(tk, writer);
                }
            }
        }
        System.Collections.Generic.Dictionary<string, PBGame.PBCollection> sval10 = default(System.Collections.Generic.Dictionary<string, PBGame.PBCollection>);
        sval10 = museum.Collections;
        if ((sval10 != null)) {
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, PBGame.PBCollection>> lst = sval10;
            using (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, PBGame.PBCollection>> en = lst.GetEnumerator()) {
                while (en.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBCollection> val = en.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(val, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(tk, writer);
                }
            }
        }
        System.Collections.Generic.Dictionary<string, int> sval11 = default(System.Collections.Generic.Dictionary<string, int>);
        sval11 = museum.NumPicturesPerAnimal;
        if ((sval11 != null)) {
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, int>> lst = sval11;
            using (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, int>> en = lst.GetEnumerator()) {
                while (en.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<string, int> val = en.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(val, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(tk, writer);
                }
            }
        }
        System.Collections.Generic.IList<int> sval12 = default(System.Collections.Generic.IList<int>);
        sval12 = museum.TourShuffleBag;
        if ((sval12 != null)) {
            System.Collections.Generic.IList<int> lst = sval12;
            using (System.Collections.Generic.IEnumerator<int> en = lst.GetEnumerator()) {
                while (en.MoveNext()) {
                    int val = en.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
                    // Each value costs its own one-byte header plus a varint. For example, 5 takes
                    // 2 bytes, while a negative int is sign-extended to a 10-byte varint, 11 bytes
                    // in total with its header.
                    ProtoBuf.ProtoWriter.WriteInt32(val, writer);
                }
            }
        }
        PBGame.PBWorldDrops sval13 = default(PBGame.PBWorldDrops);
        sval13 = museum.WorldDrops;
        if ((sval13 != null)) {
            // World drops form a single optional sub-message. Omitting it on write leaves the
            // reader's current value untouched.
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken tk = ProtoBuf.ProtoWriter.StartSubItem(sval13, writer);
            Write(sval13, writer);
            ProtoBuf.ProtoWriter.EndSubItem(tk, writer);
        }
        System.Collections.Generic.Dictionary<string, PBGame.PBLevelShuffleBag> sval14 = default(System.Collections.Generic.Dictionary<string, PBGame.PBLevelShuffleBag>);
        sval14 = museum.LevelTourShuffleBag;
        if ((sval14 != null)) {
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, PBGame.PBLevelShuffleBag>> lst = sval14;
            using (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, PBGame.PBLevelShuffleBag>> en = lst.GetEnumerator()) {
                while (en.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBLevelShuffleBag> val = en.Current;
                    // Per-level shuffle bags are key/value entries under field 17, distinct from
                    // the flat field-15 tour bag.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(val, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(tk, writer);
                }
            }
        }
        System.Collections.Generic.Dictionary<string, PBGame.PBIsland> sval15 = default(System.Collections.Generic.Dictionary<string, PBGame.PBIsland>);
        sval15 = museum.Islands;
        if ((sval15 != null)) {
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, PBGame.PBIsland>> lst = sval15;
            using (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, PBGame.PBIsland>> en = lst.GetEnumerator()) {
                while (en.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBIsland> val = en.Current;
                    // Islands are written as key/value entries. UnlockedIslands, field 11, is a
                    // separate list of names and is not derived from this map.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(val, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(tk, writer);
                }
            }
        }
    }
    
    /// <summary>
    /// Museum may be null, in which case a new one is built. When an instance is passed in, the
    /// decoded fields are merged into it, and properties absent from the stream keep their current
    /// values.
    /// </summary>
    private static PBGame.PBMuseum Read(PBGame.PBMuseum museum, ProtoBuf.ProtoReader reader) {
        int num;
        while (((num = reader.ReadFieldHeader()) > 0)) {
            if ((num == 1)) {
                // The museum is created only when the first field is met, and NoteObject registers
                // it with the reader before any children are decoded. Each field branch repeats
                // this step because any field may come first.
                if ((museum == null)) {
                    PBGame.PBMuseum tmp = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp, reader);
                    museum = tmp;
                }
                long jtmp2 = reader.ReadInt64();
                museum.Value = jtmp2;
                continue;
            }
            if ((num == 2)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp3 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp3, reader);
                    museum = tmp3;
                }
                // Reading merges rather than replaces. Buildings already in the museum's list are
                // kept, and the decoded ones are added after them.
                System.Collections.Generic.IList<PBGame.PBBuilding> tmp5 = museum.Buildings;
                System.Collections.Generic.IList<PBGame.PBBuilding> oldVal = tmp5;
                if ((tmp5 == null)) {
                    tmp5 = new System.Collections.Generic.List<PBGame.PBBuilding>();
                }
                int num2 = reader.FieldNumber;
                // The first header of this field was already read by the outer loop, hence
                // do/while. TryReadFieldHeader only consumes further headers that carry the same
                // field number and stops at any other field. If entries of this field are
                // interleaved with other fields, this branch runs again, and the collection
                // assigned earlier is reused and appended to.
                do {
                    System.Collections.Generic.IList<PBGame.PBBuilding> tmp6 = tmp5;
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoReader.StartSubItem(reader);
                    PBGame.PBBuilding jtmp = Read((PBGame.PBBuilding)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                    tmp6.Add(jtmp);
                }
                while (reader.TryReadFieldHeader(num2));
                // The new collection is assigned only when this branch had to create it. If the
                // museum already held a list, the items were appended to that list in place, so
                // calling the setter again is unnecessary. The same applies to every list and
                // dictionary branch below.
                tmp5 = ((object.ReferenceEquals(oldVal, tmp5) ? null : tmp5));
                if ((tmp5 != null)) {
                    museum.Buildings = tmp5;
                }
                continue;
            }
            if ((num == 3)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp7 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp7, reader);
                    museum = tmp7;
                }
                PBGame.PBLobby tmp9 = museum.Lobby;
                ProtoBuf.SubItemToken tk = ProtoBuf.ProtoReader.StartSubItem(reader);
                // The existing Lobby is passed in so that its fields are merged. The cast back to
                // PBLobby requires that Read(PBBuilding) returns a PBLobby for this call. Any
                // other building type would throw InvalidCastException here.
                PBGame.PBLobby jtmp3 = ((PBGame.PBLobby)(Read(((PBGame.PBBuilding)(tmp9)), reader)));
                ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                PBGame.PBLobby tmp4 = jtmp3;
                // A null result leaves the current lobby in place rather than clearing it.
                if ((tmp4 != null)) {
                    museum.Lobby = tmp4;
                }
                continue;
            }
            if ((num == 4)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp10 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp10, reader);
                    museum = tmp10;
                }
                PBGame.PBExplorerBuilding tmp12 = museum.ExplorerBuilding;
                ProtoBuf.SubItemToken tk = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Same rule as the lobby. The returned building must be a PBExplorerBuilding or
                // the cast throws.
                PBGame.PBExplorerBuilding jtmp4 = ((PBGame.PBExplorerBuilding)(Read(((PBGame.PBBuilding)(tmp12)), reader)));
                ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                PBGame.PBExplorerBuilding tmp8 = jtmp4;
                if ((tmp8 != null)) {
                    museum.ExplorerBuilding = tmp8;
                }
                continue;
            }
            if ((num == 5)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp13 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp13, reader);
                    museum = tmp13;
                }
                // When the museum has no map, a Dictionary is created. An existing IDictionary of
                // another implementation is filled in place through its own Add.
                System.Collections.Generic.IDictionary<string, PBGame.PBExhibitData> tmp15 = museum.ExhibitsData;
                System.Collections.Generic.IDictionary<string, PBGame.PBExhibitData> oldVal2 = tmp15;
                if ((tmp15 == null)) {
                    tmp15 = new System.Collections.Generic.Dictionary<string, PBGame.PBExhibitData>();
                }
                int num3 = reader.FieldNumber;
                do {
                    System.Collections.Generic.IDictionary<string, PBGame.PBExhibitData> tmp16 = tmp15;
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBExhibitData> kvp = default(System.Collections.Generic.KeyValuePair<string, PBGame.PBExhibitData>);
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoReader.StartSubItem(reader);
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBExhibitData> jtkmp = Read(kvp, reader);
                    ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                    // A Dictionary's Add throws ArgumentException on a key it already holds. A
                    // stream that repeats a key, or a merge into a museum that already has that
                    // key, fails here instead of overwriting the entry.
                    tmp16.Add(jtkmp.Key, jtkmp.Value);
                }
                while (reader.TryReadFieldHeader(num3));
                tmp15 = ((object.ReferenceEquals(oldVal2, tmp15) ? null : tmp15));
                if ((tmp15 != null)) {
                    museum.ExhibitsData = tmp15;
                }
                continue;
            }
            if ((num == 6)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp17 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp17, reader);
                    museum = tmp17;
                }
                PBGame.PBBank tmp19 = museum.Bank;
                ProtoBuf.SubItemToken tk = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Same rule again. The returned building must be a PBBank or the cast throws.
                PBGame.PBBank jtmp5 = ((PBGame.PBBank)(Read(((PBGame.PBBuilding)(tmp19)), reader)));
                ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                PBGame.PBBank tmp14 = jtmp5;
                if ((tmp14 != null)) {
                    museum.Bank = tmp14;
                }
                continue;
            }
            if ((num == 7)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp20 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp20, reader);
                    museum = tmp20;
                }
                // BclHelpers reads the same nested layout that WriteDateTime produces. The
                // DateTimeKind may not survive the round trip, so comparisons should not rely on
                // it.
                System.DateTime jtmp6 = ProtoBuf.BclHelpers.ReadDateTime(reader);
                museum.LastDecoPurchaseDate = jtmp6;
                continue;
            }
            if ((num == 8)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp21 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp21, reader);
                    museum = tmp21;
                }
                // A varint wider than 32 bits in this field makes ReadInt32 throw an overflow
                // error rather than truncate the value.
                int jtmp7 = reader.ReadInt32();
                museum.TotalNumberOfPlays = jtmp7;
                continue;
            }
            if ((num == 9)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp22 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp22, reader);
                    museum = tmp22;
                }
                // The current Stats object is passed in and merged into, as with the buildings. A
                // null return keeps the old value.
                PBGame.PBMuseumStat tmp24 = museum.Stats;
                ProtoBuf.SubItemToken tk = ProtoBuf.ProtoReader.StartSubItem(reader);
                PBGame.PBMuseumStat jtmp8 = Read(tmp24, reader);
                ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                PBGame.PBMuseumStat tmp18 = jtmp8;
                if ((tmp18 != null)) {
                    museum.Stats = tmp18;
                }
                continue;
            }
            if ((num == 10)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp25 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp25, reader);
                    museum = tmp25;
                }
                System.Collections.Generic.Dictionary<string, bool> tmp27 = museum.MiniLevelsUnlocked;
                System.Collections.Generic.Dictionary<string, bool> oldVal3 = tmp27;
                if ((tmp27 == null)) {
                    tmp27 = new System.Collections.Generic.Dictionary<string, bool>();
                }
                int num4 = reader.FieldNumber;
                do {
                    System.Collections.Generic.Dictionary<string, bool> tmp28 = tmp27;
                    System.Collections.Generic.KeyValuePair<string, bool> kvp2 = default(System.Collections.Generic.KeyValuePair<string, bool>);
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoReader.StartSubItem(reader);
                    System.Collections.Generic.KeyValuePair<string, bool> jtkmp2 = Read(kvp2, reader);
                    ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                    tmp28.Add(jtkmp2.Key, jtkmp2.Value);
                }
                while (reader.TryReadFieldHeader(num4));
                tmp27 = ((object.ReferenceEquals(oldVal3, tmp27) ? null : tmp27));
                if ((tmp27 != null)) {
                    museum.MiniLevelsUnlocked = tmp27;
                }
                continue;
            }
            if ((num == 11)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp29 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp29, reader);
                    museum = tmp29;
                }
                System.Collections.Generic.IList<string> tmp31 = museum.UnlockedIslands;
                System.Collections.Generic.IList<string> oldVal4 = tmp31;
                if ((tmp31 == null)) {
                    tmp31 = new System.Collections.Generic.List<string>();
                }
                int num5 = reader.FieldNumber;
                do {
                    // Strings are added in stream order. Duplicates are kept, since this is a
                    // list, not a set.
                    tmp31.Add(reader.ReadString());
                }
                while (reader.TryReadFieldHeader(num5));
                tmp31 = ((object.ReferenceEquals(oldVal4, tmp31) ? null : tmp31));
                if ((tmp31 != null)) {
                    museum.UnlockedIslands = tmp31;
                }
                continue;
            }
            if ((num == 12)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp32 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp32, reader);
                    museum = tmp32;
                }
                System.Collections.Generic.IList<PBGame.PBGift> tmp34 = museum.Gifts;
                System.Collections.Generic.IList<PBGame.PBGift> oldVal5 = tmp34;
                if ((tmp34 == null)) {
                    tmp34 = new System.Collections.Generic.List<PBGame.PBGift>();
                }
                int num6 = reader.FieldNumber;
                do {
                    System.Collections.Generic.IList<PBGame.PBGift> tmp35 = tmp34;
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Each gift is decoded into a new instance, never merged into an existing
                    // gift.
                    PBGame.PBGift jtmp9 = Read((PBGame.PBGift)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                    tmp35.Add(jtmp9);
                }
                while (reader.TryReadFieldHeader(num6));
                tmp34 = ((object.ReferenceEquals(oldVal5, tmp34) ? null : tmp34));
                if ((tmp34 != null)) {
                    museum.Gifts = tmp34;
                }
                continue;
            }
            if ((num == 13)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp36 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp36, reader);
                    museum = tmp36;
                }
                System.Collections.Generic.Dictionary<string, PBGame.PBCollection> tmp38 = museum.Collections;
                System.Collections.Generic.Dictionary<string, PBGame.PBCollection> oldVal6 = tmp38;
                if ((tmp38 == null)) {
                    tmp38 = new System.Collections.Generic.Dictionary<string, PBGame.PBCollection>();
                }
                int num7 = reader.FieldNumber;
                do {
                    System.Collections.Generic.Dictionary<string, PBGame.PBCollection> tmp39 = tmp38;
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBCollection> kvp3 = default(System.Collections.Generic.KeyValuePair<string, PBGame.PBCollection>);
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoReader.StartSubItem(reader);
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBCollection> jtkmp3 = Read(kvp3, reader);
                    ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                    tmp39.Add(jtkmp3.Key, jtkmp3.Value);
                }
                while (reader.TryReadFieldHeader(num7));
                tmp38 = ((object.ReferenceEquals(oldVal6, tmp38) ? null : tmp38));
                if ((tmp38 != null)) {
                    museum.Collections = tmp38;
                }
                continue;
            }
            if ((num == 14)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp40 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp40, reader);
                    museum = tmp40;
                }
                System.Collections.Generic.Dictionary<string, int> tmp42 = museum.NumPicturesPerAnimal;
                System.Collections.Generic.Dictionary<string, int> oldVal7 = tmp42;
                if ((tmp42 == null)) {
                    tmp42 = new System.Collections.Generic.Dictionary<string, int>();
                }
                int num8 = reader.FieldNumber;
                do {
                    System.Collections.Generic.Dictionary<string, int> tmp43 = tmp42;
                    System.Collections.Generic.KeyValuePair<string, int> kvp4 = default(System.Collections.Generic.KeyValuePair<string, int>);
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoReader.StartSubItem(reader);
                    System.Collections.Generic.KeyValuePair<string, int> jtkmp4 = Read(kvp4, reader);
                    ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                    tmp43.Add(jtkmp4.Key, jtkmp4.Value);
                }
                while (reader.TryReadFieldHeader(num8));
                tmp42 = ((object.ReferenceEquals(oldVal7, tmp42) ? null : tmp42));
                if ((tmp42 != null)) {
                    museum.NumPicturesPerAnimal = tmp42;
                }
                continue;
            }
            if ((num == 15)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp44 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp44, reader);
                    museum = tmp44;
                }
                System.Collections.Generic.IList<int> tmp46 = museum.TourShuffleBag;
                System.Collections.Generic.IList<int> oldVal8 = tmp46;
                if ((tmp46 == null)) {
                    tmp46 = new System.Collections.Generic.List<int>();
                }
                // The writer always emits field 15 unpacked, one header per value. The reader
                // still accepts the packed form, a single length-delimited block of varints, so
                // both encodings of the same list decode the same way.
                if ((reader.WireType != ProtoBuf.WireType.String)) {
                    int num9 = reader.FieldNumber;
                    do {
                        tmp46.Add(reader.ReadInt32());
                    }
                    while (reader.TryReadFieldHeader(num9));
                }
                else {
                    // In the packed form, values are read until the block's length is used up. An
                    // empty block adds nothing but still counts as a read, so a newly created list
                    // is assigned even when it is empty.
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoReader.StartSubItem(reader);
                    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
                        tmp46.Add(reader.ReadInt32());
                    }
                    ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                }
                tmp46 = ((object.ReferenceEquals(oldVal8, tmp46) ? null : tmp46));
                if ((tmp46 != null)) {
                    museum.TourShuffleBag = tmp46;
                }
                continue;
            }
            if ((num == 16)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp47 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp47, reader);
                    museum = tmp47;
                }
                PBGame.PBWorldDrops tmp49 = museum.WorldDrops;
                ProtoBuf.SubItemToken tk = ProtoBuf.ProtoReader.StartSubItem(reader);
                // WorldDrops merges into the existing instance when one is present.
                PBGame.PBWorldDrops jtmp10 = Read(tmp49, reader);
                ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                PBGame.PBWorldDrops tmp37 = jtmp10;
                if ((tmp37 != null)) {
                    museum.WorldDrops = tmp37;
                }
                continue;
            }
            if ((num == 17)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp50 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp50, reader);
                    museum = tmp50;
                }
                System.Collections.Generic.Dictionary<string, PBGame.PBLevelShuffleBag> tmp52 = museum.LevelTourShuffleBag;
                System.Collections.Generic.Dictionary<string, PBGame.PBLevelShuffleBag> oldVal9 = tmp52;
                if ((tmp52 == null)) {
                    tmp52 = new System.Collections.Generic.Dictionary<string, PBGame.PBLevelShuffleBag>();
                }
                int num10 = reader.FieldNumber;
                do {
                    System.Collections.Generic.Dictionary<string, PBGame.PBLevelShuffleBag> tmp53 = tmp52;
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBLevelShuffleBag> kvp5 = default(System.Collections.Generic.KeyValuePair<string, PBGame.PBLevelShuffleBag>);
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoReader.StartSubItem(reader);
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBLevelShuffleBag> jtkmp5 = Read(kvp5, reader);
                    ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                    tmp53.Add(jtkmp5.Key, jtkmp5.Value);
                }
                while (reader.TryReadFieldHeader(num10));
                tmp52 = ((object.ReferenceEquals(oldVal9, tmp52) ? null : tmp52));
                if ((tmp52 != null)) {
                    museum.LevelTourShuffleBag = tmp52;
                }
                continue;
            }
            if ((num == 18)) {
                if ((museum == null)) {
                    PBGame.PBMuseum tmp54 = new PBGame.PBMuseum();
                    ProtoBuf.ProtoReader.NoteObject(tmp54, reader);
                    museum = tmp54;
                }
                System.Collections.Generic.Dictionary<string, PBGame.PBIsland> tmp56 = museum.Islands;
                System.Collections.Generic.Dictionary<string, PBGame.PBIsland> oldVal10 = tmp56;
                if ((tmp56 == null)) {
                    tmp56 = new System.Collections.Generic.Dictionary<string, PBGame.PBIsland>();
                }
                int num11 = reader.FieldNumber;
                do {
                    System.Collections.Generic.Dictionary<string, PBGame.PBIsland> tmp57 = tmp56;
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBIsland> kvp6 = default(System.Collections.Generic.KeyValuePair<string, PBGame.PBIsland>);
                    ProtoBuf.SubItemToken tk = ProtoBuf.ProtoReader.StartSubItem(reader);
                    System.Collections.Generic.KeyValuePair<string, PBGame.PBIsland> jtkmp6 = Read(kvp6, reader);
                    ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                    tmp57.Add(jtkmp6.Key, jtkmp6.Value);
                }
                while (reader.TryReadFieldHeader(num11));
                tmp56 = ((object.ReferenceEquals(oldVal10, tmp56) ? null : tmp56));
                if ((tmp56 != null)) {
                    museum.Islands = tmp56;
                }
                continue;
            }
            // Unknown field numbers are skipped, not rejected, so a stream that carries extra
            // fields still loads. The museum is still created, so such a stream never yields null.
            if ((museum == null)) {
                PBGame.PBMuseum tmp58 = new PBGame.PBMuseum();
                ProtoBuf.ProtoReader.NoteObject(tmp58, reader);
                museum = tmp58;
            }
            reader.SkipField();
        }
        // An empty stream, or one with only an end marker, still returns a new, empty museum. The
        // caller never receives null from this method.
        if ((museum == null)) {
            PBGame.PBMuseum tmp59 = new PBGame.PBMuseum();
            ProtoBuf.ProtoReader.NoteObject(tmp59, reader);
            museum = tmp59;
        }
        return museum;
    }
}
