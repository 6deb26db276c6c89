/*
 * Serializes and deserializes game dictionary entries as protobuf map entries, each a small nested
 * message with the key in field 1 and the value in field 2. Each pair Write overload emits both
 * fields, and for message-typed values it wraps the value in StartSubItem and EndSubItem around
 * the Write overload for that value type. Each pair Read overload works inside a sub-item its
 * caller has already opened and takes the current pair. It returns a new pair, so data on the wire
 * replaces or merges into what was there. Objective progress is the one non-pair type here: it is
 * written field by field and created lazily while reading.
 */
using System.Collections.Generic;
using  PBGame;

using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class PBGameSerializer : TypeModel {
    /// <summary>
    /// Writes one entry whose value is an island message. A null key or a null value is left out
    /// rather than written empty, so a reader sees that field as absent and keeps its prior key or
    /// value. The key header is (1&lt;&lt;3)|2 = 0x0A and the value header is (2&lt;&lt;3)|2 =
    /// 0x12, both length-delimited. The StartSubItem token goes back to EndSubItem after the nested
    /// Write so the value's length prefix can be completed.
    /// </summary>
    private static void Write(KeyValuePair<string,PBGame.PBIsland> pair,ProtoWriter writer){string key;key=pair.Key;if(!object.ReferenceEquals(key,null)){ProtoWriter.WriteFieldHeader(1,WireType.String,writer);ProtoWriter.WriteString(key,writer);}PBGame.PBIsland value;value=pair.Value;if(!(object.ReferenceEquals(value,null))){ProtoWriter.WriteFieldHeader(2,WireType.String,writer);SubItemToken token=ProtoWriter.StartSubItem(value,writer);Write(value,writer);ProtoWriter.EndSubItem(token,writer);}}
    /// <summary>
    /// Reads one island entry, starting from the incoming pair's key and value so that absent
    /// fields keep their old contents. KeyValuePair cannot be changed in place, which is why the
    /// key and value are held in locals and a new pair is built at the end.
    /// </summary>
    private static KeyValuePair<string,PBGame.PBIsland> Read(KeyValuePair<string,PBGame.PBIsland> pair,ProtoReader reader){ string key;key=pair.Key;PBGame.PBIsland value;value=pair.Value;int field;
        // Loops until ReadFieldHeader returns zero or less, which ends the enclosing sub-item. A
        // null string read leaves the key alone. The value is read inside its own sub-item, and
        // the existing value is passed in so its Read overload can merge into it. A repeated field
        // 2 therefore merges again into the same object, while a repeated field 1 lets the last
        // key win. Unknown field numbers are skipped.
        while((field=reader.ReadFieldHeader())>0){switch(field){case 1:string readKey;readKey=reader.ReadString();if(!object.ReferenceEquals(readKey,null)){key=readKey;}break;case 2:PBGame.PBIsland existing;existing=value;SubItemToken token=ProtoReader.StartSubItem(reader);PBGame.PBIsland readValue;readValue=Read(existing,reader);ProtoReader.EndSubItem(token,reader);if(!object.ReferenceEquals(readValue,null)){value=readValue;}break;default:reader.SkipField();break;}}
        // This pair is built even when no field arrived, in which case it equals the pair passed
        // in.
        pair=new KeyValuePair<string,PBGame.PBIsland>(key,value);return pair;}
    /// <summary>
    /// Collection entries use the island layout: field 1 is the string key and field 2 the nested
    /// collection message, and either is omitted when null.
    /// </summary>
    private static void Write(KeyValuePair<string,PBGame.PBCollection> pair,ProtoWriter writer){string key;key=pair.Key;if(!object.ReferenceEquals(key,null)){ProtoWriter.WriteFieldHeader(1,WireType.String,writer);ProtoWriter.WriteString(key,writer);}PBGame.PBCollection value;value=pair.Value;if(!(object.ReferenceEquals(value,null))){ProtoWriter.WriteFieldHeader(2,WireType.String,writer);SubItemToken token=ProtoWriter.StartSubItem(value,writer);Write(value,writer);ProtoWriter.EndSubItem(token,writer);}}
    /// <summary>
    /// Reads a collection entry with the same merge rules, so the given pair's key and value
    /// survive when their fields are absent.
    /// </summary>
    private static KeyValuePair<string,PBGame.PBCollection> Read(KeyValuePair<string,PBGame.PBCollection> pair,ProtoReader reader){ string key;key=pair.Key;PBGame.PBCollection value;value=pair.Value;int field;
        // Null keys are ignored, field 2 merges into the existing collection through its Read
        // overload, and other fields are skipped.
        while((field=reader.ReadFieldHeader())>0){switch(field){case 1:string readKey;readKey=reader.ReadString();if(!object.ReferenceEquals(readKey,null)){key=readKey;}break;case 2:PBGame.PBCollection existing;existing=value;SubItemToken token=ProtoReader.StartSubItem(reader);PBGame.PBCollection readValue;readValue=Read(existing,reader);ProtoReader.EndSubItem(token,reader);if(!object.ReferenceEquals(readValue,null)){value=readValue;}break;default:reader.SkipField();break;}}
        pair=new KeyValuePair<string,PBGame.PBCollection>(key,value);return pair;}
    /// <summary>
    /// The float value is written on every call, zero included, with header (2&lt;&lt;3)|5 = 21
    /// followed by four bytes from Fixed32. Only a null key is dropped. For example, a pair with
    /// value 0f still produces field 2, unlike the zero-skipping fields of objective progress
    /// further down.
    /// </summary>
    private static void Write(KeyValuePair<string,float> pair,ProtoWriter writer){string key;key=pair.Key;if(!object.ReferenceEquals(key,null)){ProtoWriter.WriteFieldHeader(1,WireType.String,writer);ProtoWriter.WriteString(key,writer);}float value;value=pair.Value;{ProtoWriter.WriteFieldHeader(2,WireType.Fixed32,writer);ProtoWriter.WriteSingle(value,writer);}}
    /// <summary>
    /// Reads a float entry. If no field 2 is present, the value stays at the incoming pair's value.
    /// </summary>
    private static KeyValuePair<string,float> Read(KeyValuePair<string,float> pair,ProtoReader reader){ string key;key=pair.Key;float value;value=pair.Value;int field;
        // The float is assigned directly because a float cannot be null, so a repeated field 2
        // leaves the last value read.
        while((field=reader.ReadFieldHeader())>0){switch(field){case 1:string readKey;readKey=reader.ReadString();if(!object.ReferenceEquals(readKey,null)){key=readKey;}break;case 2:value=reader.ReadSingle();break;default:reader.SkipField();break;}}
        pair=new KeyValuePair<string,float>(key,value);return pair;}
    /// <summary>
    /// Friends-data entries follow the same layout: null key or value omitted, and the value framed
    /// as a length-delimited sub-message under header 0x12.
    /// </summary>
    private static void Write(KeyValuePair<string,PBGame.PBFBFriendsData> pair,ProtoWriter writer){string key;key=pair.Key;if(!object.ReferenceEquals(key,null)){ProtoWriter.WriteFieldHeader(1,WireType.String,writer);ProtoWriter.WriteString(key,writer);}PBGame.PBFBFriendsData value;value=pair.Value;if(!(object.ReferenceEquals(value,null))){ProtoWriter.WriteFieldHeader(2,WireType.String,writer);SubItemToken token=ProtoWriter.StartSubItem(value,writer);Write(value,writer);ProtoWriter.EndSubItem(token,writer);}}
    /// <summary>
    /// Reads a friends-data entry, keeping the incoming key and value for any field not present.
    /// </summary>
    private static KeyValuePair<string,PBGame.PBFBFriendsData> Read(KeyValuePair<string,PBGame.PBFBFriendsData> pair,ProtoReader reader){ string key;key=pair.Key;PBGame.PBFBFriendsData value;value=pair.Value;int field;
        // Field 2 merges into the existing friends data, and a null result from that Read leaves
        // the old value in place.
        while((field=reader.ReadFieldHeader())>0){switch(field){case 1:string readKey;readKey=reader.ReadString();if(!object.ReferenceEquals(readKey,null)){key=readKey;}break;case 2:PBGame.PBFBFriendsData existing;existing=value;SubItemToken token=ProtoReader.StartSubItem(reader);PBGame.PBFBFriendsData readValue;readValue=Read(existing,reader);ProtoReader.EndSubItem(token,reader);if(!object.ReferenceEquals(readValue,null)){value=readValue;}break;default:reader.SkipField();break;}}
        pair=new KeyValuePair<string,PBGame.PBFBFriendsData>(key,value);return pair;}
    /// <summary>
    /// Camera entries are written like the other message-valued entries, with null parts omitted.
    /// </summary>
    private static void Write(KeyValuePair<string,PBGame.PBCamera> pair,ProtoWriter writer){string key;key=pair.Key;if(!object.ReferenceEquals(key,null)){ProtoWriter.WriteFieldHeader(1,WireType.String,writer);ProtoWriter.WriteString(key,writer);}PBGame.PBCamera value;value=pair.Value;if(!(object.ReferenceEquals(value,null))){ProtoWriter.WriteFieldHeader(2,WireType.String,writer);SubItemToken token=ProtoWriter.StartSubItem(value,writer);Write(value,writer);ProtoWriter.EndSubItem(token,writer);}}
    /// <summary>
    /// Reads a camera entry starting from the pair passed in.
    /// </summary>
    private static KeyValuePair<string,PBGame.PBCamera> Read(KeyValuePair<string,PBGame.PBCamera> pair,ProtoReader reader){ string key;key=pair.Key;PBGame.PBCamera value;value=pair.Value;int field;
        // The camera value is merged through its own Read overload inside a sub-item, and unknown
        // fields are skipped.
        while((field=reader.ReadFieldHeader())>0){switch(field){case 1:string readKey;readKey=reader.ReadString();if(!object.ReferenceEquals(readKey,null)){key=readKey;}break;case 2:PBGame.PBCamera existing;existing=value;SubItemToken token=ProtoReader.StartSubItem(reader);PBGame.PBCamera readValue;readValue=Read(existing,reader);ProtoReader.EndSubItem(token,reader);if(!object.ReferenceEquals(readValue,null)){value=readValue;}break;default:reader.SkipField();break;}}
        pair=new KeyValuePair<string,PBGame.PBCamera>(key,value);return pair;}
    /// <summary>
    /// Vehicle entries use the shared layout: a string key in field 1 and a nested vehicle message
    /// in field 2.
    /// </summary>
    private static void Write(KeyValuePair<string,PBGame.PBVehicle> pair,ProtoWriter writer){string key;key=pair.Key;if(!object.ReferenceEquals(key,null)){ProtoWriter.WriteFieldHeader(1,WireType.String,writer);ProtoWriter.WriteString(key,writer);}PBGame.PBVehicle value;value=pair.Value;if(!(object.ReferenceEquals(value,null))){ProtoWriter.WriteFieldHeader(2,WireType.String,writer);SubItemToken token=ProtoWriter.StartSubItem(value,writer);Write(value,writer);ProtoWriter.EndSubItem(token,writer);}}
    /// <summary>
    /// Reads a vehicle entry, keeping the old key when field 1 is absent or null.
    /// </summary>
    private static KeyValuePair<string,PBGame.PBVehicle> Read(KeyValuePair<string,PBGame.PBVehicle> pair,ProtoReader reader){ string key;key=pair.Key;PBGame.PBVehicle value;value=pair.Value;int field;
        while((field=reader.ReadFieldHeader())>0){switch(field){case 1:string readKey;readKey=reader.ReadString();if(!object.ReferenceEquals(readKey,null)){key=readKey;}break;case 2:PBGame.PBVehicle existing;existing=value;SubItemToken token=ProtoReader.StartSubItem(reader);PBGame.PBVehicle readValue;readValue=Read(existing,reader);ProtoReader.EndSubItem(token,reader);if(!object.ReferenceEquals(readValue,null)){value=readValue;}break;default:reader.SkipField();break;}}
        pair=new KeyValuePair<string,PBGame.PBVehicle>(key,value);return pair;}
    /// <summary>
    /// Wallet-currency entries are written with the same null-skipping key and sub-message value.
    /// </summary>
    private static void Write(KeyValuePair<string,PBGame.PBWalletCurrency> pair,ProtoWriter writer){string key;key=pair.Key;if(!object.ReferenceEquals(key,null)){ProtoWriter.WriteFieldHeader(1,WireType.String,writer);ProtoWriter.WriteString(key,writer);}PBGame.PBWalletCurrency value;value=pair.Value;if(!(object.ReferenceEquals(value,null))){ProtoWriter.WriteFieldHeader(2,WireType.String,writer);SubItemToken token=ProtoWriter.StartSubItem(value,writer);Write(value,writer);ProtoWriter.EndSubItem(token,writer);}}
    /// <summary>
    /// Reads a wallet-currency entry, merging field 2 into the existing value if there is one.
    /// </summary>
    private static KeyValuePair<string,PBGame.PBWalletCurrency> Read(KeyValuePair<string,PBGame.PBWalletCurrency> pair,ProtoReader reader){ string key;key=pair.Key;PBGame.PBWalletCurrency value;value=pair.Value;int field;
        while((field=reader.ReadFieldHeader())>0){switch(field){case 1:string readKey;readKey=reader.ReadString();if(!object.ReferenceEquals(readKey,null)){key=readKey;}break;case 2:PBGame.PBWalletCurrency existing;existing=value;SubItemToken token=ProtoReader.StartSubItem(reader);PBGame.PBWalletCurrency readValue;readValue=Read(existing,reader);ProtoReader.EndSubItem(token,reader);if(!object.ReferenceEquals(readValue,null)){value=readValue;}break;default:reader.SkipField();break;}}
        pair=new KeyValuePair<string,PBGame.PBWalletCurrency>(key,value);return pair;}
    /// <summary>
    /// Achievement-progress entries are written with the shared layout.
    /// </summary>
    private static void Write(KeyValuePair<string,PBGame.PBAchievementProgress> pair,ProtoWriter writer){string key;key=pair.Key;if(!object.ReferenceEquals(key,null)){ProtoWriter.WriteFieldHeader(1,WireType.String,writer);ProtoWriter.WriteString(key,writer);}PBGame.PBAchievementProgress value;value=pair.Value;if(!(object.ReferenceEquals(value,null))){ProtoWriter.WriteFieldHeader(2,WireType.String,writer);SubItemToken token=ProtoWriter.StartSubItem(value,writer);Write(value,writer);ProtoWriter.EndSubItem(token,writer);}}
    /// <summary>
    /// Reads an achievement-progress entry, starting from the given pair's key and value.
    /// </summary>
    private static KeyValuePair<string,PBGame.PBAchievementProgress> Read(KeyValuePair<string,PBGame.PBAchievementProgress> pair,ProtoReader reader){ string key;key=pair.Key;PBGame.PBAchievementProgress value;value=pair.Value;int field;
        while((field=reader.ReadFieldHeader())>0){switch(field){case 1:string readKey;readKey=reader.ReadString();if(!object.ReferenceEquals(readKey,null)){key=readKey;}break;case 2:PBGame.PBAchievementProgress existing;existing=value;SubItemToken token=ProtoReader.StartSubItem(reader);PBGame.PBAchievementProgress readValue;readValue=Read(existing,reader);ProtoReader.EndSubItem(token,reader);if(!object.ReferenceEquals(readValue,null)){value=readValue;}break;default:reader.SkipField();break;}}
        pair=new KeyValuePair<string,PBGame.PBAchievementProgress>(key,value);return pair;}
    /// <summary>
    /// Resource entries are written with the shared layout, omitting a null key or value.
    /// </summary>
    private static void Write(KeyValuePair<string,PBGame.PBResource> pair,ProtoWriter writer){string key;key=pair.Key;if(!object.ReferenceEquals(key,null)){ProtoWriter.WriteFieldHeader(1,WireType.String,writer);ProtoWriter.WriteString(key,writer);}PBGame.PBResource value;value=pair.Value;if(!(object.ReferenceEquals(value,null))){ProtoWriter.WriteFieldHeader(2,WireType.String,writer);SubItemToken token=ProtoWriter.StartSubItem(value,writer);Write(value,writer);ProtoWriter.EndSubItem(token,writer);}}
    /// <summary>
    /// Reads a resource entry with the same merge and skip rules as the other string-keyed entries.
    /// </summary>
    private static KeyValuePair<string,PBGame.PBResource> Read(KeyValuePair<string,PBGame.PBResource> pair,ProtoReader reader){ string key;key=pair.Key;PBGame.PBResource value;value=pair.Value;int field;
        while((field=reader.ReadFieldHeader())>0){switch(field){case 1:string readKey;readKey=reader.ReadString();if(!object.ReferenceEquals(readKey,null)){key=readKey;}break;case 2:PBGame.PBResource existing;existing=value;SubItemToken token=ProtoReader.StartSubItem(reader);PBGame.PBResource readValue;readValue=Read(existing,reader);ProtoReader.EndSubItem(token,reader);if(!object.ReferenceEquals(readValue,null)){value=readValue;}break;default:reader.SkipField();break;}}
        pair=new KeyValuePair<string,PBGame.PBResource>(key,value);return pair;}
    /// <summary>
    /// The int key is always written, zero included, with header (1&lt;&lt;3)|0 = 8 as a plain
    /// varint. Because it uses Variant with WriteInt32 rather than a zigzag signed form, a negative
    /// key takes the full ten-byte varint. The notification value is omitted when null.
    /// </summary>
    private static void Write(KeyValuePair<int,PBGame.PBLocalNotification> pair,ProtoWriter writer){int key;key=pair.Key;{ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);ProtoWriter.WriteInt32(key,writer);}PBGame.PBLocalNotification value;value=pair.Value;if(!(object.ReferenceEquals(value,null))){ProtoWriter.WriteFieldHeader(2,WireType.String,writer);SubItemToken token=ProtoWriter.StartSubItem(value,writer);Write(value,writer);ProtoWriter.EndSubItem(token,writer);}}
    /// <summary>
    /// Reads a notification entry keyed by int. The key starts at the incoming pair's key, so an
    /// entry without field 1 keeps it.
    /// </summary>
    private static KeyValuePair<int,PBGame.PBLocalNotification> Read(KeyValuePair<int,PBGame.PBLocalNotification> pair,ProtoReader reader){
            int key;key=pair.Key;PBGame.PBLocalNotification value;value=pair.Value;int field;
        // Field 1 overwrites the key directly, since an int cannot be null. Field 2 merges into
        // the existing notification as in the string-keyed entries.
        while((field=reader.ReadFieldHeader())>0){switch(field){case 1:key=reader.ReadInt32();break;case 2:PBGame.PBLocalNotification existing;existing=value;SubItemToken token=ProtoReader.StartSubItem(reader);PBGame.PBLocalNotification readValue;readValue=Read(existing,reader);ProtoReader.EndSubItem(token,reader);if(!object.ReferenceEquals(readValue,null)){value=readValue;}break;default:reader.SkipField();break;}}
        pair=new KeyValuePair<int,PBGame.PBLocalNotification>(key,value);return pair;}
    /// <summary>
    /// Objective-progress entries, whose values are written and read by the two overloads just
    /// below this pair.
    /// </summary>
    private static void Write(KeyValuePair<string,PBGame.PBObjectiveProgress> pair,ProtoWriter writer){string key;key=pair.Key;if(!object.ReferenceEquals(key,null)){ProtoWriter.WriteFieldHeader(1,WireType.String,writer);ProtoWriter.WriteString(key,writer);}PBGame.PBObjectiveProgress value;value=pair.Value;if(!(object.ReferenceEquals(value,null))){ProtoWriter.WriteFieldHeader(2,WireType.String,writer);SubItemToken token=ProtoWriter.StartSubItem(value,writer);Write(value,writer);ProtoWriter.EndSubItem(token,writer);}}
    /// <summary>
    /// Reads an objective-progress entry. Because that Read never returns null, field 2 always
    /// yields a value once present.
    /// </summary>
    private static KeyValuePair<string,PBGame.PBObjectiveProgress> Read(KeyValuePair<string,PBGame.PBObjectiveProgress> pair,ProtoReader reader){
            string key;key=pair.Key;PBGame.PBObjectiveProgress value;value=pair.Value;int field;
        while((field=reader.ReadFieldHeader())>0){switch(field){case 1:string readKey;readKey=reader.ReadString();if(!object.ReferenceEquals(readKey,null)){key=readKey;}break;case 2:PBGame.PBObjectiveProgress existing;existing=value;SubItemToken token=ProtoReader.StartSubItem(reader);PBGame.PBObjectiveProgress readValue;readValue=Read(existing,reader);ProtoReader.EndSubItem(token,reader);if(!object.ReferenceEquals(readValue,null)){value=readValue;}break;default:reader.SkipField();break;}}
        pair=new KeyValuePair<string,PBGame.PBObjectiveProgress>(key,value);return pair;}
    /// <summary>
    /// Writes objective progress as fields 1 to 7. A runtime subclass triggers
    /// ThrowUnexpectedSubtype before anything is written, because only this exact type's fields are
    /// handled. Null strings and zero numbers are skipped, so an instance with Type 0, State 0 and
    /// Accumulator 0f writes only its strings, and a reader keeps whatever those properties already
    /// hold. The headers are Accumulator (5&lt;&lt;3)|5 = 45 as Fixed32, CreatedAt (6&lt;&lt;3)|1 =
    /// 49 as Fixed64, and Duration (7&lt;&lt;3)|0 = 56 as a varint.
    /// </summary>
    private static void Write(PBGame.PBObjectiveProgress progress,ProtoWriter writer){if(!((progress.GetType()==typeof(PBGame.PBObjectiveProgress)))){TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBObjectiveProgress),progress.GetType());}string uid;uid=progress.Uid;if(!(object.ReferenceEquals(uid,null))){ProtoWriter.WriteFieldHeader(1,WireType.String,writer);ProtoWriter.WriteString(uid,writer);}string parentUid;parentUid=progress.ParentUid;if(!(object.ReferenceEquals(parentUid,null))){ProtoWriter.WriteFieldHeader(2,WireType.String,writer);ProtoWriter.WriteString(parentUid,writer);}int type;type=progress.Type;if(type != 0){ProtoWriter.WriteFieldHeader(3,WireType.Variant,writer);ProtoWriter.WriteInt32(type,writer);}int state;state=progress.State;if(state != 0){ProtoWriter.WriteFieldHeader(4,WireType.Variant,writer);ProtoWriter.WriteInt32(state,writer);}float accumulator;accumulator=progress.Accumulator;if(accumulator != 0f){ProtoWriter.WriteFieldHeader(5,WireType.Fixed32,writer);ProtoWriter.WriteSingle(accumulator,writer);}double createdAt;createdAt=progress.CreatedAt;if(createdAt != 0d){ProtoWriter.WriteFieldHeader(6,WireType.Fixed64,writer);ProtoWriter.WriteDouble(createdAt,writer);}int duration;duration=progress.Duration;if(duration != 0){ProtoWriter.WriteFieldHeader(7,WireType.Variant,writer);ProtoWriter.WriteInt32(duration,writer);}}
    /// <summary>
    /// Reads objective progress into the given instance, or into a new one when it is null, so a
    /// caller that passes an existing object gets it updated in place.
    /// </summary>
    private static PBGame.PBObjectiveProgress Read(PBGame.PBObjectiveProgress progress,ProtoReader reader){ int field;
        // Each case creates the object the first time any field arrives and registers it with the
        // reader through NoteObject; later cases reuse it. Null strings leave Uid and ParentUid
        // unchanged, and numbers overwrite. Continue and break both return to the loop header,
        // since nothing follows the switch. An unknown field still forces creation and is then
        // skipped.
        while((field=reader.ReadFieldHeader())>0){switch(field){case 1:if(object.ReferenceEquals(progress,null)){PBGame.PBObjectiveProgress created=new PBGame.PBObjectiveProgress();ProtoReader.NoteObject(created,reader);progress=created;}{string uid=reader.ReadString();if(!object.ReferenceEquals(uid,null)){progress.Uid=uid;}continue;}case 2:if(object.ReferenceEquals(progress,null)){PBGame.PBObjectiveProgress created=new PBGame.PBObjectiveProgress();ProtoReader.NoteObject(created,reader);progress=created;}{string parentUid=reader.ReadString();if(!object.ReferenceEquals(parentUid,null)){progress.ParentUid=parentUid;}continue;}case 3:if(object.ReferenceEquals(progress,null)){PBGame.PBObjectiveProgress created=new PBGame.PBObjectiveProgress();ProtoReader.NoteObject(created,reader);progress=created;}{int type=reader.ReadInt32();progress.Type=type;continue;}case 4:if(object.ReferenceEquals(progress,null)){PBGame.PBObjectiveProgress created=new PBGame.PBObjectiveProgress();ProtoReader.NoteObject(created,reader);progress=created;}{int state=reader.ReadInt32();progress.State=state;continue;}case 5:if(object.ReferenceEquals(progress,null)){PBGame.PBObjectiveProgress created=new PBGame.PBObjectiveProgress();ProtoReader.NoteObject(created,reader);progress=created;}{float accumulator=reader.ReadSingle();progress.Accumulator=accumulator;continue;}case 6:if(object.ReferenceEquals(progress,null)){PBGame.PBObjectiveProgress created=new PBGame.PBObjectiveProgress();ProtoReader.NoteObject(created,reader);progress=created;}{double createdAt=reader.ReadDouble();progress.CreatedAt=createdAt;continue;}case 7:if(object.ReferenceEquals(progress,null)){PBGame.PBObjectiveProgress created=new PBGame.PBObjectiveProgress();ProtoReader.NoteObject(created,reader);progress=created;}{int duration=reader.ReadInt32();progress.Duration=duration;continue;}default:if(object.ReferenceEquals(progress,null)){PBGame.PBObjectiveProgress created=new PBGame.PBObjectiveProgress();ProtoReader.NoteObject(created,reader);progress=created;}reader.SkipField();break;}}
        // An empty message reaches here with no object created, so one is made now. This method
        // therefore never returns null, even for zero-length input.
        if(object.ReferenceEquals(progress,null)){PBGame.PBObjectiveProgress created=new PBGame.PBObjectiveProgress();ProtoReader.NoteObject(created,reader);progress=created;}return progress;}
    /// <summary>
    /// Gift entries are written with the shared layout: a string key in field 1 and a nested gift
    /// message in field 2, each omitted when null.
    /// </summary>
    private static void Write(KeyValuePair<string,PBGame.PBGiftInfo> pair,ProtoWriter writer){string key;key=pair.Key;if(!object.ReferenceEquals(key,null)){ProtoWriter.WriteFieldHeader(1,WireType.String,writer);ProtoWriter.WriteString(key,writer);}PBGame.PBGiftInfo value;value=pair.Value;if(!(object.ReferenceEquals(value,null))){ProtoWriter.WriteFieldHeader(2,WireType.String,writer);SubItemToken token=ProtoWriter.StartSubItem(value,writer);Write(value,writer);ProtoWriter.EndSubItem(token,writer);}}
    /// <summary>
    /// Reads a gift entry, keeping the incoming key and value for absent fields.
    /// </summary>
    private static KeyValuePair<string,PBGame.PBGiftInfo> Read(KeyValuePair<string,PBGame.PBGiftInfo> pair,ProtoReader reader){ string key;key=pair.Key;PBGame.PBGiftInfo value;value=pair.Value;int field;
        while((field=reader.ReadFieldHeader())>0){switch(field){case 1:string readKey;readKey=reader.ReadString();if(!object.ReferenceEquals(readKey,null)){key=readKey;}break;case 2:PBGame.PBGiftInfo existing;existing=value;SubItemToken token=ProtoReader.StartSubItem(reader);PBGame.PBGiftInfo readValue;readValue=Read(existing,reader);ProtoReader.EndSubItem(token,reader);if(!object.ReferenceEquals(readValue,null)){value=readValue;}break;default:reader.SkipField();break;}}
        pair=new KeyValuePair<string,PBGame.PBGiftInfo>(key,value);return pair;}
    /// <summary>
    /// Promotion entries are written like the others, with their value framed by StartSubItem and
    /// EndSubItem.
    /// </summary>
    private static void Write(KeyValuePair<string,PBGame.PBPromotionInfo> pair,ProtoWriter writer){string key;key=pair.Key;if(!object.ReferenceEquals(key,null)){ProtoWriter.WriteFieldHeader(1,WireType.String,writer);ProtoWriter.WriteString(key,writer);}PBGame.PBPromotionInfo value;value=pair.Value;if(!(object.ReferenceEquals(value,null))){ProtoWriter.WriteFieldHeader(2,WireType.String,writer);SubItemToken token=ProtoWriter.StartSubItem(value,writer);Write(value,writer);ProtoWriter.EndSubItem(token,writer);}}
    private static KeyValuePair<string,PBGame.PBPromotionInfo> Read(KeyValuePair<string,PBGame.PBPromotionInfo> pair,ProtoReader reader){ string key;key=pair.Key;PBGame.PBPromotionInfo value;value=pair.Value;int field;
        // The key is replaced only by a non-null string, the promotion value merges through its
        // Read overload, and other fields are skipped until the sub-item ends.
        while((field=reader.ReadFieldHeader())>0){switch(field){case 1:string readKey;readKey=reader.ReadString();if(!object.ReferenceEquals(readKey,null)){key=readKey;}break;case 2:PBGame.PBPromotionInfo existing;existing=value;SubItemToken token=ProtoReader.StartSubItem(reader);PBGame.PBPromotionInfo readValue;readValue=Read(existing,reader);ProtoReader.EndSubItem(token,reader);if(!object.ReferenceEquals(readValue,null)){value=readValue;}break;default:reader.SkipField();break;}}
        pair=new KeyValuePair<string,PBGame.PBPromotionInfo>(key,value);return pair;}

}
