/*
 * Converts PBGame.PBPicture to and from the protobuf wire format inside a TypeModel subclass.
 * Write emits each non-default property under a fixed field number from 1 to 11, and Read
 * dispatches on those same numbers, so both methods must keep identical numbers and wire types.
 * Score map entries are written and read through the KeyValuePair overloads of Write and Read.
 * Read either fills a supplied object or creates one lazily when the first field arrives or the
 * message ends.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBGameSerializer : TypeModel
{
    private static void Write(PBGame.PBPicture obj, ProtoWriter writer)
    {
        // Only the exact PBPicture type has this field layout, so an object of any derived type
        // throws instead of being written without its extra members.
        if (obj.GetType() != typeof(PBGame.PBPicture)) TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBPicture), obj.GetType());
        IDictionary<string, float> score = obj.Score;
        // A null or empty map writes nothing. Each entry becomes its own length-delimited field 1
        // record holding a key and a value.
        if (score != null) {
            foreach (System.Collections.Generic.KeyValuePair<string, float> item in score) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // The token must be handed back to EndSubItem, which completes the entry's
                // length-delimited record around what the nested Write produced.
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        string text = obj.ExhibitUid;
        // Only null is skipped; an empty string is still written as a zero-length field.
        if (text != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        text = obj.Level;
        if (text != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        IList<string> animals = obj.Animals;
        if (animals != null) {
            // Repeated strings are not packed: each element gets its own field 4 header, and list
            // order is kept.
            foreach (string item in animals) {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(item, writer);
            }
        }
        text = obj.Filename;
        if (text != null) {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        int intValue = obj.Slot;
        // Zero is omitted. Read only assigns Slot when field 6 appears, so reading a picture whose
        // Slot was 0 into an object holding Slot 5 leaves 5.
        if (intValue != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        text = obj.MainAnimal;
        if (text != null) {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        float averageScore = obj.AverageScore;
        // Fixed32 stores the float in four bytes. Both 0 and -0 compare equal to 0 and are
        // omitted, while NaN compares unequal and is written.
        if (averageScore != 0) {
            ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(averageScore, writer);
        }
        intValue = obj.TotalScore;
        if (intValue != 0) {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        bool boolValue = obj.Uploaded;
        // Only true is written; false is left for the default.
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
    /// Consumes fields until ReadFieldHeader returns 0, which marks the end of the current message
    /// or sub-item, then returns the filled object.
    /// </summary>
    private static PBGame.PBPicture Read(PBGame.PBPicture obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            System.Collections.Generic.IDictionary<string, float> score;
            IDictionary<string, float> originalScore;
            System.Collections.Generic.KeyValuePair<string, float> keyValuePair;
            SubItemToken token;
            switch (field)
            {
                case 1:
                    // The picture is created only when a field arrives and is registered with the
                    // reader through NoteObject before any property is stored.
                    if (obj == null) { PBGame.PBPicture newPicture = new PBGame.PBPicture(); ProtoReader.NoteObject(newPicture, reader); obj = newPicture; }
                    score = obj.Score;
                    originalScore = score;
                    if (score == null) score = new System.Collections.Generic.Dictionary<string, float>();
                    int fieldNumber = reader.FieldNumber;
                    // The first header is already consumed. TryReadFieldHeader then takes each
                    // directly following field 1 header, and later non-adjacent field 1 records
                    // land in the same map on a later pass of the outer loop.
                    do
                    {
                        keyValuePair = default(System.Collections.Generic.KeyValuePair<string, float>);
                        System.Collections.Generic.KeyValuePair<string, float> item = keyValuePair;
                        token = ProtoReader.StartSubItem(reader);
                        item = Read(item, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // With a Dictionary, a key already present makes Add throw
                        // ArgumentException instead of overwriting the value.
                        score.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // A map that already existed was filled in place and needs no setter call, so
                    // only a newly created dictionary is assigned back.
                    originalScore = (originalScore == score ? null : score);
                    if (originalScore != null) obj.Score = originalScore;
                    continue;
                case 2:
                    if (obj == null) { PBGame.PBPicture newPicture = new PBGame.PBPicture(); ProtoReader.NoteObject(newPicture, reader); obj = newPicture; }
                    string text = reader.ReadString();
                    if (text != null) obj.ExhibitUid = text;
                    continue;
                case 3:
                    if (obj == null) { PBGame.PBPicture newPicture = new PBGame.PBPicture(); ProtoReader.NoteObject(newPicture, reader); obj = newPicture; }
                    text = reader.ReadString();
                    if (text != null) obj.Level = text;
                    continue;
                case 4:
                    if (obj == null) { PBGame.PBPicture newPicture = new PBGame.PBPicture(); ProtoReader.NoteObject(newPicture, reader); obj = newPicture; }
                    System.Collections.Generic.IList<string> animals = obj.Animals;
                    IList<string> originalAnimals = animals;
                    if (animals == null) animals = new System.Collections.Generic.List<string>();
                    fieldNumber = reader.FieldNumber;
                    do
                    {
                        // Strings are appended, so reading ["dog"] into an object that already
                        // holds ["cat"] yields ["cat", "dog"].
                        animals.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    originalAnimals = (originalAnimals == animals ? null : animals);
                    if (originalAnimals != null) obj.Animals = originalAnimals;
                    continue;
                case 5:
                    if (obj == null) { PBGame.PBPicture newPicture = new PBGame.PBPicture(); ProtoReader.NoteObject(newPicture, reader); obj = newPicture; }
                    text = reader.ReadString();
                    if (text != null) obj.Filename = text;
                    continue;
                case 6:
                    if (obj == null) { PBGame.PBPicture newPicture = new PBGame.PBPicture(); ProtoReader.NoteObject(newPicture, reader); obj = newPicture; }
                    // fieldNumber is reused as a scratch int here. It is only used as a field number
                    // inside cases 1 and 4, where it is set again first.
                    fieldNumber = reader.ReadInt32();
                    obj.Slot = fieldNumber;
                    continue;
                case 7:
                    if (obj == null) { PBGame.PBPicture newPicture = new PBGame.PBPicture(); ProtoReader.NoteObject(newPicture, reader); obj = newPicture; }
                    text = reader.ReadString();
                    if (text != null) obj.MainAnimal = text;
                    continue;
                case 8:
                    if (obj == null) { PBGame.PBPicture newPicture = new PBGame.PBPicture(); ProtoReader.NoteObject(newPicture, reader); obj = newPicture; }
                    // Reads the four-byte Fixed32 value that Write emits for field 8.
                    float averageScore = reader.ReadSingle();
                    obj.AverageScore = averageScore;
                    continue;
                case 9:
                    if (obj == null) { PBGame.PBPicture newPicture = new PBGame.PBPicture(); ProtoReader.NoteObject(newPicture, reader); obj = newPicture; }
                    fieldNumber = reader.ReadInt32();
                    obj.TotalScore = fieldNumber;
                    continue;
                case 10:
                    if (obj == null) { PBGame.PBPicture newPicture = new PBGame.PBPicture(); ProtoReader.NoteObject(newPicture, reader); obj = newPicture; }
                    bool boolValue = reader.ReadBoolean();
                    obj.Uploaded = boolValue;
                    continue;
                case 11:
                    if (obj == null) { PBGame.PBPicture newPicture = new PBGame.PBPicture(); ProtoReader.NoteObject(newPicture, reader); obj = newPicture; }
                    boolValue = reader.ReadBoolean();
                    obj.Persist = boolValue;
                    continue;
                default:
                    if (obj == null) { PBGame.PBPicture newPicture = new PBGame.PBPicture(); ProtoReader.NoteObject(newPicture, reader); obj = newPicture; }
                    // Field numbers this method does not know are skipped, so data carrying extra
                    // fields still loads.
                    reader.SkipField();
                    break;
            }
        }
        // An empty message still returns a new default PBPicture, never null.
        if (obj == null) { PBGame.PBPicture newPicture = new PBGame.PBPicture(); ProtoReader.NoteObject(newPicture, reader); obj = newPicture; }
        return obj;
    }
}
