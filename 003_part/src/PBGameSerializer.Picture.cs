using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBGameSerializer : TypeModel
{
    /// <summary>
    /// Writes a PBPicture as protobuf fields 1-11. Default values (null, 0, false) are omitted, so
    /// a reader sees them as absent and the object keeps whatever it already holds.
    /// </summary>
    private static void Write(PBGame.PBPicture obj, ProtoWriter writer)
    {
        // Only the exact type is written. A subclass would lose its extra members, so it is
        // rejected instead.
        if (obj.GetType() != typeof(PBGame.PBPicture)) TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBPicture), obj.GetType());
        IDictionary<string, float> dictValue = obj.Score;
        if (dictValue != null) {
            foreach (System.Collections.Generic.KeyValuePair<string, float> item in dictValue) {
                // Each Score entry is its own length-prefixed field 1 record holding one key and
                // value, so a dictionary with three judges emits three field 1 records.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        string strValue = obj.ExhibitUid;
        if (strValue != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(strValue, writer);
        }
        strValue = obj.Level;
        if (strValue != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(strValue, writer);
        }
        IList<string> listValue = obj.Animals;
        if (listValue != null) {
            // Each animal is a separate field 4 record. A null item inside the list is passed to
            // WriteString as it stands.
            foreach (string item in listValue) {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(item, writer);
            }
        }
        strValue = obj.Filename;
        if (strValue != null) {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(strValue, writer);
        }
        int intValue = obj.Slot;
        // A zero Slot is skipped, so slot 0 and no slot look the same on the wire.
        if (intValue != (int)0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        strValue = obj.MainAnimal;
        if (strValue != null) {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            ProtoWriter.WriteString(strValue, writer);
        }
        float floatValue = obj.AverageScore;
        // An AverageScore of 0 is not written. Negative zero compares equal to 0 and is dropped
        // too.
        if (floatValue != (float)0) {
            ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(floatValue, writer);
        }
        intValue = obj.TotalScore;
        if (intValue != (int)0) {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        bool boolValue = obj.Uploaded;
        if (boolValue) {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(boolValue, writer);
        }
        boolValue = obj.Persist;
        if (boolValue) {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(boolValue, writer);
        }
    }
    /// <summary>
    /// Reads fields until the header returns 0, at the end of the data or the enclosing sub-item.
    /// It merges into the given obj when there is one, otherwise it creates one lazily and
    /// registers it with NoteObject so object references resolve to this instance.
    /// </summary>
    private static PBGame.PBPicture Read(PBGame.PBPicture obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            System.Collections.Generic.IDictionary<string, float> dictValue;
            IDictionary<string, float> tmpDict;
            System.Collections.Generic.KeyValuePair<string, float> keyValuePair;
            SubItemToken token;
            switch (num)
            {
                case 1:
                    if (obj == null) { PBGame.PBPicture tmp = new PBGame.PBPicture(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                    dictValue = obj.Score;
                    tmpDict = dictValue;
                    // A fresh dictionary is only created when Score was null. Otherwise entries
                    // are added to the existing one, and a duplicate judge key makes Add throw.
                    if (dictValue == null) dictValue = new System.Collections.Generic.Dictionary<string, float>();
                    int field = reader.FieldNumber;
                    // Consecutive field 1 records are consumed in one pass. TryReadFieldHeader
                    // only advances when the next header has the same number.
                    do
                    {
                        keyValuePair = default(System.Collections.Generic.KeyValuePair<string, float>);
                        System.Collections.Generic.KeyValuePair<string, float> item = keyValuePair;
                        token = ProtoReader.StartSubItem(reader);
                        item = Read(item, reader);
                        ProtoReader.EndSubItem(token, reader);
                        dictValue.Add(item);
                    } while (reader.TryReadFieldHeader(field));
                    // The property is assigned only when a new collection was built. If the
                    // existing instance was filled in place, it is not set again.
                    tmpDict = (tmpDict == dictValue ? null : dictValue);
                    if (tmpDict != null) obj.Score = tmpDict;
                    continue;
                case 2:
                    if (obj == null) { PBGame.PBPicture tmp = new PBGame.PBPicture(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                    string primValue = reader.ReadString();
                    // A null string never overwrites the current value.
                    if (primValue != null) obj.ExhibitUid = primValue;
                    continue;
                case 3:
                    if (obj == null) { PBGame.PBPicture tmp = new PBGame.PBPicture(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                    primValue = reader.ReadString();
                    if (primValue != null) obj.Level = primValue;
                    continue;
                case 4:
                    if (obj == null) { PBGame.PBPicture tmp = new PBGame.PBPicture(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                    System.Collections.Generic.IList<string> listValue = obj.Animals;
                    IList<string> tmpList = listValue;
                    // Same merge rule as Score. Animals read from the stream are appended after
                    // any already in the list.
                    if (listValue == null) listValue = new System.Collections.Generic.List<string>();
                    field = reader.FieldNumber;
                    do
                    {
                        listValue.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(field));
                    tmpList = (tmpList == listValue ? null : listValue);
                    if (tmpList != null) obj.Animals = tmpList;
                    continue;
                case 5:
                    if (obj == null) { PBGame.PBPicture tmp = new PBGame.PBPicture(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                    primValue = reader.ReadString();
                    if (primValue != null) obj.Filename = primValue;
                    continue;
                case 6:
                    if (obj == null) { PBGame.PBPicture tmp = new PBGame.PBPicture(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                    // field is reused as a scratch int here. It is only used as a field number
                    // inside cases 1 and 4, where it is set again first.
                    field = reader.ReadInt32();
                    obj.Slot = field;
                    continue;
                case 7:
                    if (obj == null) { PBGame.PBPicture tmp = new PBGame.PBPicture(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                    primValue = reader.ReadString();
                    if (primValue != null) obj.MainAnimal = primValue;
                    continue;
                case 8:
                    if (obj == null) { PBGame.PBPicture tmp = new PBGame.PBPicture(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                    float floatValue = reader.ReadSingle();
                    obj.AverageScore = floatValue;
                    continue;
                case 9:
                    if (obj == null) { PBGame.PBPicture tmp = new PBGame.PBPicture(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                    field = reader.ReadInt32();
                    obj.TotalScore = field;
                    continue;
                case 10:
                    if (obj == null) { PBGame.PBPicture tmp = new PBGame.PBPicture(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                    bool boolValue = reader.ReadBoolean();
                    obj.Uploaded = boolValue;
                    continue;
                case 11:
                    if (obj == null) { PBGame.PBPicture tmp = new PBGame.PBPicture(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                    boolValue = reader.ReadBoolean();
                    obj.Persist = boolValue;
                    continue;
                // Unknown field numbers are skipped, so data written with more fields still loads.
                default:
                    if (obj == null) { PBGame.PBPicture tmp = new PBGame.PBPicture(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                    reader.SkipField();
                    break;
            }
        }
        // An empty message still yields a non-null PBPicture with default values.
        if (obj == null) { PBGame.PBPicture tmp = new PBGame.PBPicture(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
        return obj;
    }
}
