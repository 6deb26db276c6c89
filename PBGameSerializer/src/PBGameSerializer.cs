/*
 * Serializes and deserializes several PBGame types in the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with one static Write and one static Read per type.
 * Each Write first rejects a runtime subtype it does not handle, then emits fields by number,
 * leaving out zero and null scalars but always emitting DateTime fields. Each Read loops over
 * field headers until the current message or sub-item ends, creates its target on the first field,
 * registers it with NoteObject and skips unknown fields. Dictionary entries and nested subtypes
 * are framed as length-delimited sub-items between StartSubItem and EndSubItem. PBBuilding carries
 * its PBBank, PBLobby and PBExplorerBuilding subtypes as fields 100 to 102, ahead of its own
 * fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBGameSerializer : TypeModel
{
        private static readonly Dictionary<Type, int> knownTypes;
        /// <summary>
        /// Writes up to three fields: Uid as field 1 only when non-null, and State as varint field
        /// 2 and Accumulator as fixed 32-bit field 3 only when non-zero. If the runtime type is
        /// anything other than exactly PBAchievementObjectiveProgress, ThrowUnexpectedSubtype
        /// throws before anything is written.
        /// </summary>
        private static void Write(global::PBGame.PBAchievementObjectiveProgress obj, ProtoWriter writer) { 
             if(obj.GetType() != typeof(global::PBGame.PBAchievementObjectiveProgress)) TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBAchievementObjectiveProgress), obj.GetType()); { string uid=obj.Uid; if (uid!= null) {ProtoWriter.WriteFieldHeader(1, WireType.String, writer); 
                ProtoWriter.WriteString(uid,writer);
}}
{int state=obj.State;
                // The default test also drops -0.0f, because it compares equal to 0, but NaN is
                // written because NaN never equals 0. Read does not touch an omitted value, so the
                // property keeps whatever the new or passed-in instance already holds.
                if(state!=default(int)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);  ProtoWriter.WriteInt32(state, writer); } }{float accumulator=obj.Accumulator;
                if(accumulator!=default(float)) { ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);  ProtoWriter.WriteSingle(accumulator, writer); } } }
        /// <summary>
        /// Reads fields until ReadFieldHeader returns 0 at the end of the message or sub-item. A
        /// caller may pass an existing instance to merge into. When obj is null, the first field of
        /// any number creates the instance, and NoteObject registers it with the reader before the
        /// value is stored.
        /// </summary>
        private static global::PBGame.PBAchievementObjectiveProgress Read(global::PBGame.PBAchievementObjectiveProgress obj, ProtoReader reader) { int field;
             while ((field = reader.ReadFieldHeader()) > 0) { switch(field) { case 1:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBAchievementObjectiveProgress(), reader);string uid=reader.ReadString();
                            // A null string leaves the current Uid in place rather than clearing
                            // it.
                            if(uid!=null)obj.Uid =uid; break;} case 2:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBAchievementObjectiveProgress(), reader);int state=reader.ReadInt32();
                            obj.State =state; break;} case 3:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBAchievementObjectiveProgress(), reader);float accumulator=reader.ReadSingle();
                            // An unknown field number still creates the instance, and SkipField
                            // then discards its payload so that later fields stay aligned.
                            obj.Accumulator =accumulator; break;} default: if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBAchievementObjectiveProgress(), reader);reader.SkipField(); break; } }
        // An empty message yields a fresh default instance, so this method never returns null.
        if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBAchievementObjectiveProgress(), reader);return obj; }
        /// <summary>
        /// Each dictionary entry becomes its own occurrence of field 1, framed as a
        /// length-delimited sub-item whose body comes from the Write(pair, writer) call.
        /// StartSubItem and EndSubItem must pair up so that the length prefix matches the body. A
        /// null or empty dictionary writes nothing.
        /// </summary>
        private static void Write(global::PBGame.PBAchievementProgress obj, ProtoWriter writer) { 
             if(obj.GetType() != typeof(global::PBGame.PBAchievementProgress)) TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBAchievementProgress), obj.GetType());{IDictionary<string, global::PBGame.PBAchievementObjectiveProgress> objectives=obj.Objectives;
                                           if (objectives!= null) { IDictionary<string, global::PBGame.PBAchievementObjectiveProgress> items = objectives;foreach(KeyValuePair<string, global::PBGame.PBAchievementObjectiveProgress> pair in items) {ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                                             SubItemToken token = ProtoWriter.StartSubItem(null, writer); Write(pair, writer);
                                             ProtoWriter.EndSubItem(token, writer);}} }}
        private static global::PBGame.PBAchievementProgress Read(global::PBGame.PBAchievementProgress obj, ProtoReader reader) { int field;
             while ((field = reader.ReadFieldHeader()) > 0) { switch(field) { case 1:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBAchievementProgress(), reader);
                             // Entries are added to the dictionary the object already holds, and a
                             // new Dictionary is created only when that property is null.
                             IDictionary<string, global::PBGame.PBAchievementObjectiveProgress> objectives=obj.Objectives;
                             IDictionary<string,global::PBGame.PBAchievementObjectiveProgress> original=objectives;
                             if(objectives==null)objectives=new Dictionary<string, global::PBGame.PBAchievementObjectiveProgress>();
                             // TryReadFieldHeader consumes the next header only when it is field 1
                             // again, so this inner loop reads consecutive entries and any other
                             // field falls back to the outer switch. Add rejects a key already
                             // present in a Dictionary, so a repeated key fails the read.
                             // Comparing with original leaves a non-null value only when a new
                             // dictionary was made, so the property is assigned only in that case.
                             int fieldNumber = reader.FieldNumber; do { IDictionary<string, global::PBGame.PBAchievementObjectiveProgress> target = objectives; KeyValuePair<string, global::PBGame.PBAchievementObjectiveProgress> empty = default(KeyValuePair<string, global::PBGame.PBAchievementObjectiveProgress>); KeyValuePair<string, global::PBGame.PBAchievementObjectiveProgress> pair = empty; SubItemToken token = ProtoReader.StartSubItem(reader); KeyValuePair<string, global::PBGame.PBAchievementObjectiveProgress> item = Read(pair, reader); ProtoReader.EndSubItem(token, reader);target.Add(item); } while (reader.TryReadFieldHeader(fieldNumber));original = original == objectives ? null : objectives;
                            if(original != null) obj.Objectives=original; break;} default: if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBAchievementProgress(), reader);reader.SkipField(); break; } }
        if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBAchievementProgress(), reader);return obj; }
        /// <summary>
        /// Writes the four long amounts as varint fields 1 to 4, each only when non-zero, then the
        /// three DateTime values as fields 5 to 7. The DateTime fields are written every time, even
        /// for default(DateTime), as length-delimited sub-items through BclHelpers.
        /// </summary>
        private static void Write(global::PBGame.PBBank obj, ProtoWriter writer) { 
             if(obj.GetType() != typeof(global::PBGame.PBBank)) TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBBank), obj.GetType()); {long debt1=obj.Debt_1;
                if(debt1!=default(long)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);  ProtoWriter.WriteInt64(debt1, writer); } }{long payedDebt1=obj.PayedDebt_1;
                if(payedDebt1!=default(long)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);  ProtoWriter.WriteInt64(payedDebt1, writer); } }{long debt2=obj.Debt_2;
                if(debt2!=default(long)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);  ProtoWriter.WriteInt64(debt2, writer); } }{long payedDebt2=obj.PayedDebt_2;
                if(payedDebt2!=default(long)) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);  ProtoWriter.WriteInt64(payedDebt2, writer); } }{
                                             System.DateTime lastPayment=obj.LastPayment; ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                                             BclHelpers.WriteDateTime(lastPayment, writer);
}{
                                             System.DateTime lastApprovedLoan=obj.LastApprovedLoan; ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                                             BclHelpers.WriteDateTime(lastApprovedLoan, writer);
}{
                                             System.DateTime lastRejectedLoan=obj.LastRejectedLoan; ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                                             BclHelpers.WriteDateTime(lastRejectedLoan, writer);
} }
        /// <summary>
        /// Mirrors the bank Write: fields 1 to 4 are read back as longs and fields 5 to 7 through
        /// BclHelpers.ReadDateTime, and each is assigned directly. Because Write omits zero
        /// amounts, a bank with a Debt_1 of 0 arrives without field 1 and keeps the value its
        /// instance already had.
        /// </summary>
        private static global::PBGame.PBBank Read(global::PBGame.PBBank obj, ProtoReader reader) { int field;
             while ((field = reader.ReadFieldHeader()) > 0) { switch(field) { case 1:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBank(), reader); long debt1=reader.ReadInt64();
                            obj.Debt_1 =debt1;break;} case 2:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBank(), reader); long payedDebt1=reader.ReadInt64();
                            obj.PayedDebt_1 =payedDebt1;break;} case 3:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBank(), reader); long debt2=reader.ReadInt64();
                            obj.Debt_2 =debt2;break;} case 4:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBank(), reader); long payedDebt2=reader.ReadInt64();
                            obj.PayedDebt_2 =payedDebt2;break;} case 5:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBank(), reader); System.DateTime lastPayment=BclHelpers.ReadDateTime(reader);
                            obj.LastPayment =lastPayment;break;} case 6:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBank(), reader); System.DateTime lastApprovedLoan=BclHelpers.ReadDateTime(reader);
                            obj.LastApprovedLoan =lastApprovedLoan;break;} case 7:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBank(), reader); System.DateTime lastRejectedLoan=BclHelpers.ReadDateTime(reader);
                            obj.LastRejectedLoan =lastRejectedLoan;break;} default: if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBank(), reader);reader.SkipField(); break; } }
        if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBank(), reader);return obj; }
        /// <summary>
        /// Handles the PBBuilding hierarchy. The is tests run in the order PBBank, PBLobby,
        /// PBExplorerBuilding, and the first match writes that subtype's own fields as a sub-item
        /// under field 100, 101 or 102. Base fields 1 to 13 then follow in the same message for
        /// every building. A class deriving from PBBank would pass the first test and then throw
        /// inside Write(PBBank), which accepts only the exact type.
        /// </summary>
        private static void Write(global::PBGame.PBBuilding obj, ProtoWriter writer) { if(obj is global::PBGame.PBBank){ProtoWriter.WriteFieldHeader(100, WireType.String, writer); 
                SubItemToken bankToken = ProtoWriter.StartSubItem(null, writer);Write((global::PBGame.PBBank)obj,writer); 
                ProtoWriter.EndSubItem(bankToken, writer);}else if(obj is global::PBGame.PBLobby){ProtoWriter.WriteFieldHeader(101, WireType.String, writer); 
                SubItemToken lobbyToken = ProtoWriter.StartSubItem(null, writer);Write((global::PBGame.PBLobby)obj,writer); 
                ProtoWriter.EndSubItem(lobbyToken, writer);}else if(obj is global::PBGame.PBExplorerBuilding){ProtoWriter.WriteFieldHeader(102, WireType.String, writer); 
                SubItemToken explorerToken = ProtoWriter.StartSubItem(null, writer);Write((global::PBGame.PBExplorerBuilding)obj,writer); 
                ProtoWriter.EndSubItem(explorerToken, writer);}else{
             // Reached only when no known subtype matched. An exact PBBuilding passes this check,
             // and any other derived type throws before any base field is written.
             if(obj.GetType() != typeof(global::PBGame.PBBuilding)) TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBBuilding), obj.GetType());} {string uid=obj.Uid; if (uid!= null) {ProtoWriter.WriteFieldHeader(1, WireType.String, writer); 
                ProtoWriter.WriteString(uid,writer);
}}{string uniqueId=obj.UniqueId; if (uniqueId!= null) {ProtoWriter.WriteFieldHeader(2, WireType.String, writer); 
                ProtoWriter.WriteString(uniqueId,writer);
}}{int state=obj.State;
                if(state!=default(int)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);  ProtoWriter.WriteInt32(state, writer); } }{int type=obj.Type;
                if(type!=default(int)) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);  ProtoWriter.WriteInt32(type, writer); } }{int upgradeLevel=obj.UpgradeLevel;
                if(upgradeLevel!=default(int)) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);  ProtoWriter.WriteInt32(upgradeLevel, writer); } }{float remainingTime=obj.RemainingTime;
                if(remainingTime!=default(float)) { ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer);  ProtoWriter.WriteSingle(remainingTime, writer); } }{int collectState=obj.CollectState;
                if(collectState!=default(int)) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);  ProtoWriter.WriteInt32(collectState, writer); } }{float collectRemainingTime=obj.CollectRemainingTime;
                if(collectRemainingTime!=default(float)) { ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, writer);  ProtoWriter.WriteSingle(collectRemainingTime, writer); } }{IList<float> position=obj.Position;
                                           // Position, Rotation and Scale are written unpacked,
                                           // one fixed 32-bit field per element in list order, so
                                           // a three-element Position produces three field-9
                                           // entries. A null or empty list writes nothing, and the
                                           // reader then leaves that list property as it was.
                                           if (position!= null) {IList<float> positionItems = position;for(int index=0; index<positionItems.Count; index++) {float item=positionItems[index];ProtoWriter.WriteFieldHeader(9, WireType.Fixed32, writer); 
                ProtoWriter.WriteSingle(item,writer);} }}{IList<float> rotation=obj.Rotation;
                                           if (rotation!= null) {IList<float> rotationItems = rotation;for(int index=0; index<rotationItems.Count; index++) {float item=rotationItems[index];ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, writer); 
                ProtoWriter.WriteSingle(item,writer);} }}{
                                             // LastUpgrade is written every time, like the bank
                                             // timestamps, even when it holds default(DateTime).
                                             System.DateTime lastUpgrade=obj.LastUpgrade; ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                                             BclHelpers.WriteDateTime(lastUpgrade, writer);
}{IDictionary<string, string> data=obj.Data;
                                           // Data entries use the same sub-item framing as the
                                           // achievement objectives, with one field 12 per pair.
                                           if (data!= null) { IDictionary<string, string> entries = data;foreach(KeyValuePair<string, string> pair in entries) {ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
                                             SubItemToken token = ProtoWriter.StartSubItem(null, writer); Write(pair, writer);
                                             ProtoWriter.EndSubItem(token, writer);}} }{IList<float> scale=obj.Scale;
                                           if (scale!= null) {IList<float> scaleItems = scale;for(int index=0; index<scaleItems.Count; index++) {float item=scaleItems[index];ProtoWriter.WriteFieldHeader(13, WireType.Fixed32, writer); 
                ProtoWriter.WriteSingle(item,writer);} }} }
        /// <summary>
        /// Reads base fields 1 to 13 and subtype fields 100 to 102 in whatever order they arrive.
        /// It returns a PBBuilding or one of its subtypes, depending on which subtype field
        /// appeared.
        /// </summary>
        private static global::PBGame.PBBuilding Read(global::PBGame.PBBuilding obj, ProtoReader reader) { int field;
             while ((field = reader.ReadFieldHeader()) > 0) { switch(field) { case 1:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader);string uid=reader.ReadString();
                            if(uid!=null)obj.Uid =uid; break;} case 2:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader);string uniqueId=reader.ReadString();
                            if(uniqueId!=null)obj.UniqueId =uniqueId; break;} case 3:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader);int state=reader.ReadInt32();
                            obj.State =state;break;} case 4:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader);int type=reader.ReadInt32();
                            obj.Type =type;break;} case 5:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader);int upgradeLevel=reader.ReadInt32();
                            obj.UpgradeLevel =upgradeLevel;break;} case 6:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader);float remainingTime=reader.ReadSingle();
                            obj.RemainingTime =remainingTime;break;} case 7:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader);int collectState=reader.ReadInt32();
                            obj.CollectState =collectState;break;} case 8:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader);float collectRemainingTime=reader.ReadSingle();
                            obj.CollectRemainingTime =collectRemainingTime;break;} case 9:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader);IList<float> position=obj.Position;
                             // New values are appended to any list the object already holds.
                             // Reading three positions into an object whose Position already has
                             // two gives five elements. A new List is created only when the
                             // property is null.
                             IList<float> original=position;if(position==null)position=new List<float>();
                             // Both encodings are accepted. A packed block is length-delimited and
                             // is read until HasSubValue reports that the sub-item is exhausted.
                             // The unpacked form that Write produces is read through consecutive
                             // field-9 headers.
                             if (reader.WireType == WireType.String)
                             { SubItemToken token = ProtoReader.StartSubItem(reader);
                               while (ProtoReader.HasSubValue(WireType.Fixed32, reader)) {position.Add(reader.ReadSingle());}
                               ProtoReader.EndSubItem(token, reader);
                             } else {
                               // Position is assigned only when a new list was created; an
                               // existing list has already been filled in place.
                               int fieldNumber = reader.FieldNumber; do {position.Add(reader.ReadSingle());} while (reader.TryReadFieldHeader(fieldNumber));}original = original == position ? null : position; if (original != null) obj.Position = original; break;} case 10:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader);IList<float> rotation=obj.Rotation;
                             IList<float> original=rotation;if(rotation==null)rotation=new List<float>();
                             if (reader.WireType == WireType.String)
                             { SubItemToken token = ProtoReader.StartSubItem(reader);
                               while (ProtoReader.HasSubValue(WireType.Fixed32, reader)) {rotation.Add(reader.ReadSingle());}
                               ProtoReader.EndSubItem(token, reader);
                             } else {
                               int fieldNumber = reader.FieldNumber; do {rotation.Add(reader.ReadSingle());} while (reader.TryReadFieldHeader(fieldNumber));}original = original == rotation ? null : rotation; if (original != null) obj.Rotation = original; break;} case 11:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader); System.DateTime lastUpgrade=BclHelpers.ReadDateTime(reader);
                            obj.LastUpgrade =lastUpgrade;break;} case 12:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader);IDictionary<string, string> data=obj.Data;
                             IDictionary<string,string> original=data;if(data==null)data=new Dictionary<string, string>();
                             // Data follows the same rules as the objectives map: values are
                             // appended to the existing dictionary, and a duplicate key makes Add
                             // throw.
                             int fieldNumber = reader.FieldNumber; do { IDictionary<string, string> target = data; KeyValuePair<string, string> empty = default(KeyValuePair<string, string>); KeyValuePair<string, string> pair = empty; SubItemToken token = ProtoReader.StartSubItem(reader); KeyValuePair<string, string> item = Read(pair, reader); ProtoReader.EndSubItem(token, reader);target.Add(item); } while (reader.TryReadFieldHeader(fieldNumber));original = original == data ? null : data; if (original != null) obj.Data = original; break;} case 13:{ if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader);IList<float> scale=obj.Scale;
                             IList<float> original=scale;if(scale==null)scale=new List<float>();
                             // Scale accepts packed and unpacked input exactly as Position does.
                             if (reader.WireType == WireType.String)
                             { SubItemToken token = ProtoReader.StartSubItem(reader);
                               while (ProtoReader.HasSubValue(WireType.Fixed32, reader)) {scale.Add(reader.ReadSingle());}
                               ProtoReader.EndSubItem(token, reader);
                             } else {
                               int fieldNumber = reader.FieldNumber; do {scale.Add(reader.ReadSingle());} while (reader.TryReadFieldHeader(fieldNumber));}original = original == scale ? null : scale; if (original != null) obj.Scale = original; break;} case 100:{ 
                             // Write places field 100 before the base fields, so obj is normally
                             // still null here. The cast then yields null, Read(PBBank) creates
                             // the bank, and the base fields that follow fill in that same bank.
                             // If a building of another type was already built, a PBBank is
                             // created and registered, and ProtoReader.Merge carries the state
                             // read so far over to it before the bank fields are read.
                             if(obj != null && !(obj is global::PBGame.PBBank)) { global::PBGame.PBBank bank = new global::PBGame.PBBank(); ProtoReader.NoteObject(bank, reader); obj=(global::PBGame.PBBuilding)ProtoReader.Merge(reader, obj, bank); }
                             global::PBGame.PBBank current=(global::PBGame.PBBank)obj;SubItemToken token = ProtoReader.StartSubItem(reader);
                                       global::PBGame.PBBank merged=Read(current, reader);
                                       ProtoReader.EndSubItem(token, reader);
                                       // obj is replaced by the returned instance, so later base
                                       // fields land on the subtype object, and that object is
                                       // what this method returns.
                                       obj=merged; break;} case 101:{ 
                             // Converts to PBLobby for field 101 in the same way that field 100
                             // converts to PBBank.
                             if(obj != null && !(obj is global::PBGame.PBLobby)) { global::PBGame.PBLobby lobby = new global::PBGame.PBLobby(); ProtoReader.NoteObject(lobby, reader); obj=(global::PBGame.PBBuilding)ProtoReader.Merge(reader, obj, lobby); }
                             global::PBGame.PBLobby current=(global::PBGame.PBLobby)obj;SubItemToken token = ProtoReader.StartSubItem(reader);
                                       global::PBGame.PBLobby merged=Read(current, reader);
                                       ProtoReader.EndSubItem(token, reader);
                                       obj=merged; break;} case 102:{ 
                             // Converts to PBExplorerBuilding for field 102 in the same way.
                             if(obj != null && !(obj is global::PBGame.PBExplorerBuilding)) { global::PBGame.PBExplorerBuilding explorer = new global::PBGame.PBExplorerBuilding(); ProtoReader.NoteObject(explorer, reader); obj=(global::PBGame.PBBuilding)ProtoReader.Merge(reader, obj, explorer); }
                             global::PBGame.PBExplorerBuilding current=(global::PBGame.PBExplorerBuilding)obj;SubItemToken token = ProtoReader.StartSubItem(reader);
                                       global::PBGame.PBExplorerBuilding merged=Read(current, reader);
                                       ProtoReader.EndSubItem(token, reader);
                                       // A field the building does not know is skipped. It still
                                       // creates a plain PBBuilding when nothing exists yet, so a
                                       // subtype field that arrives later goes through the Merge
                                       // conversion.
                                       obj=merged; break;} default: if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader);reader.SkipField(); break; } }
        // As in the other Read overloads, an empty message returns a new plain PBBuilding rather
        // than null.
        if (obj == null) ProtoReader.NoteObject(obj = new global::PBGame.PBBuilding(), reader);return obj; }
        /// <summary>
        /// Writes NumberOfVisits as varint field 1 and LastInvitationTime as varint field 3, each
        /// only when non-zero. Between them, the VisitsAccumated list is written unpacked as one
        /// varint field 2 per element, and a null or empty list writes nothing.
        /// </summary>
        private static void Write(global::PBGame.PBExplorerBuilding obj, ProtoWriter writer) { 
             if(obj.GetType() != typeof(global::PBGame.PBExplorerBuilding)) TypeModel.ThrowUnexpectedSubtype(typeof(global::PBGame.PBExplorerBuilding), obj.GetType());{int numberOfVisits=obj.NumberOfVisits;
                if(numberOfVisits!=default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);  ProtoWriter.WriteInt32(numberOfVisits, writer); } }{IList<long> visits=obj.VisitsAccumated;
                                           if (visits!= null) {IList<long> visitItems = visits;for(int index=0; index<visitItems.Count; index++) {long item=visitItems[index];ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); 
                ProtoWriter.WriteInt64(item,writer);} }}{long lastInvitationTime=obj.LastInvitationTime;
                if(lastInvitationTime!=default(long)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);  ProtoWriter.WriteInt64(lastInvitationTime, writer); } } }
}
