/*
 * Converts a set of engine data objects to and from protocol buffer wire format on behalf of the
 * BitSmasher type model, using overloaded static Write and Read methods that call each other for
 * nested messages. Every Write first rejects any runtime type other than the exact declared one.
 * It then emits a field header with a fixed field number before each value, and wraps each nested
 * object between StartSubItem and EndSubItem. Every Read loops over field headers until
 * ReadFieldHeader returns zero or less, creates its target only when the first field arrives,
 * registers it with NoteObject and skips field numbers it does not know. Because of that, an empty
 * message still produces a fresh instance. The field numbers a Write emits must match the case
 * labels of the Read for the same type, or values land in the wrong members or are skipped.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using BravoNor.Engine.Dtos;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
#pragma warning disable CS0618
#pragma warning disable CS1591
#pragma warning disable CS8073
#pragma warning disable CS8604
#pragma warning disable CS8625

public sealed partial class BitSmasher : TypeModel
{
    /// <summary>
    /// Builds or fills a PurchaseHistorySummary. Field 1 holds repeated map entries merged into
    /// ProductPurchaseCounts, and fields 2 and 3 are 64-bit varints for LifetimeCashSpend and
    /// LastCashPurchase. When a non-null val is passed in, fields missing from the stream keep the
    /// values val already had.
    /// </summary>
    private static global::BravoNor.Engine.Data.PurchaseHistorySummary Read(global::BravoNor.Engine.Data.PurchaseHistorySummary val, ProtoReader source)
    {
        // ReadFieldHeader returns zero at the end of the current message or sub-item, so the loop
        // stops at the end of the frame the caller opened and never reads into the parent's
        // fields.
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    // The object is created only once a field actually arrives. NoteObject
                    // registers it with the reader before any nested content is read into it.
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Data.PurchaseHistorySummary();
                        ProtoReader.NoteObject(val, source);
                    }
                    // The dictionary already on the object is reused so its existing entries
                    // survive. A new one is made only when the property is null, and it is
                    // assigned back after the loop.
                    IEnumerable<global::System.Collections.Generic.KeyValuePair<string, int>> deserItems = val.ProductPurchaseCounts;
                    global::System.Collections.Generic.Dictionary<string, int> deser = (global::System.Collections.Generic.Dictionary<string, int>)deserItems;
                    if(deser == null)
                    {
                        deser = new global::System.Collections.Generic.Dictionary<string, int>();
                    }
                    // The current field number is kept so the do/while can consume a run of
                    // consecutive entries that share it. For example, three back-to-back field-1
                    // entries are all added in one visit to this case, and the outer loop resumes
                    // at whatever field follows them.
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.Dictionary<string, int> tmp = deser;
                        // A default KeyValuePair is the starting value handed to the
                        // KeyValuePair<string, int> Read overload, which parses one
                        // length-delimited entry inside the sub-item frame opened on the next
                        // line.
                        global::System.Collections.Generic.KeyValuePair<string, int> tmp2 = default(global::System.Collections.Generic.KeyValuePair<string, int>);
                        global::System.Collections.Generic.KeyValuePair<string, int> tmp3 = tmp2;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        tmp2 = Read(tmp3, source);
                        // The token from StartSubItem must be closed here before anything else is
                        // read, so the reader returns to the outer message exactly at the entry's
                        // end. The entry is then added through ICollection, which goes to
                        // Dictionary.Add, so a key repeated in the stream throws ArgumentException
                        // instead of replacing the earlier count.
                        ProtoReader.EndSubItem(token, source);
                        ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, int>>)tmp).Add(tmp2);
                    }
                    while(source.TryReadFieldHeader(fieldNumber));
                    // This is a reference comparison. The property is assigned only when a new
                    // dictionary was created above; a reused dictionary was already filled in
                    // place.
                    if((object)deserItems != (object)deser)
                    {
                        val.ProductPurchaseCounts = deser;
                    }
                    break;
                case 2:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Data.PurchaseHistorySummary();
                        ProtoReader.NoteObject(val, source);
                    }
                    // The value is read as a signed 64-bit varint. A repeated field 2 simply
                    // overwrites the earlier value, so the last occurrence wins.
                    val.LifetimeCashSpend = source.ReadInt64();
                    break;
                case 3:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Data.PurchaseHistorySummary();
                        ProtoReader.NoteObject(val, source);
                    }
                    val.LastCashPurchase = source.ReadInt64();
                    break;
                // Unrecognised field numbers are skipped by their wire type, so streams carrying
                // extra fields still parse. The object is still created so the result is not null.
                default:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Data.PurchaseHistorySummary();
                        ProtoReader.NoteObject(val, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        // This is reached when the frame held no fields at all, for example a zero-length
        // sub-item. The caller then gets a default instance instead of null.
        if(val == null)
        {
            val = new global::BravoNor.Engine.Data.PurchaseHistorySummary();
            ProtoReader.NoteObject(val, source);
        }
        return val;
    }
    /// <summary>
    /// Writes PvpData as three int32 varint fields: stars as 1, rank as 2 and streakBonus as 3.
    /// There is no null or zero test, so all three are always emitted, even when they are 0.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Dtos.PvpData obj, ProtoWriter dest)
    {
        // A subclass is rejected because this method writes only the three base fields, and any
        // members a subclass added would be lost without notice.
        if(obj.GetType() != typeof(global::BravoNor.Engine.Dtos.PvpData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.PvpData), obj.GetType());
        }
        {
            int val = obj.stars;
            // WriteInt32 encodes a negative value as a ten-byte varint. For example, a rank of 5
            // takes one byte after the header, while a rank of -1 takes ten.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val, dest);
        }
        {
            int val = obj.rank;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val, dest);
        }
        {
            int val = obj.streakBonus;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val, dest);
        }
    }
    /// <summary>
    /// Reverses the PvpData Write using the same field numbers 1 to 3. A field absent from the
    /// stream leaves the member as it was on val, or at its default of 0 when a new object is
    /// created.
    /// </summary>
    private static global::BravoNor.Engine.Dtos.PvpData Read(global::BravoNor.Engine.Dtos.PvpData val, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.PvpData();
                        ProtoReader.NoteObject(val, source);
                    }
                    val.stars = source.ReadInt32();
                    break;
                case 2:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.PvpData();
                        ProtoReader.NoteObject(val, source);
                    }
                    val.rank = source.ReadInt32();
                    break;
                case 3:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.PvpData();
                        ProtoReader.NoteObject(val, source);
                    }
                    val.streakBonus = source.ReadInt32();
                    break;
                default:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.PvpData();
                        ProtoReader.NoteObject(val, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if(val == null)
        {
            val = new global::BravoNor.Engine.Dtos.PvpData();
            ProtoReader.NoteObject(val, source);
        }
        return (global::BravoNor.Engine.Dtos.PvpData)val;
    }
    /// <summary>
    /// Writes a Play as CardId (1), PlayerId (2), each target as a repeated field 3,
    /// OrderInTargetLocation (4) and Type (5) as an explicitly mapped enum. All fields except
    /// Targets are written unconditionally.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Dtos.Play obj, ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::BravoNor.Engine.Dtos.Play))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.Play), obj.GetType());
        }
        {
            int val = obj.CardId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val, dest);
        }
        {
            int val = obj.PlayerId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val, dest);
        }
        // A null Targets list writes nothing. An empty list also writes nothing, so on reading an
        // empty list and a null list look the same.
        if(obj.Targets != null)
        {
            {
                global::System.Collections.Generic.List<int> collection = (global::System.Collections.Generic.List<int>)obj.Targets;
                // Targets are written unpacked, with a separate header before each value, and in
                // list order. For example, Targets [4, 7] becomes header 3, value 4, header 3,
                // value 7, and Read restores that order.
                foreach(int val in collection)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(val, dest);
                }
            }
        }
        {
            int val = obj.OrderInTargetLocation;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val, dest);
        }
        {
            // The enum goes through an explicit switch, so the numbers on the wire are the ones
            // listed in the cases below. Adding a PlayType member needs a matching case both here
            // and in the Read switch, or writing or reading it throws.
            global::BravoNor.Engine.Dtos.PlayType val = obj.Type;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            switch(val)
            {
                // Type is always written, including PlayType.None as 0.
                case global::BravoNor.Engine.Dtos.PlayType.None:
                    ProtoWriter.WriteInt32((int)0, dest);
                    break;
                case global::BravoNor.Engine.Dtos.PlayType.EndTurn:
                    ProtoWriter.WriteInt32((int)1, dest);
                    break;
                case global::BravoNor.Engine.Dtos.PlayType.PlayCard:
                    ProtoWriter.WriteInt32((int)2, dest);
                    break;
                case global::BravoNor.Engine.Dtos.PlayType.Mulligan:
                    ProtoWriter.WriteInt32((int)3, dest);
                    break;
                case global::BravoNor.Engine.Dtos.PlayType.EndMulligan:
                    ProtoWriter.WriteInt32((int)4, dest);
                    break;
                case global::BravoNor.Engine.Dtos.PlayType.SelectTarget:
                    ProtoWriter.WriteInt32((int)5, dest);
                    break;
                case global::BravoNor.Engine.Dtos.PlayType.SelectRandomTarget:
                    ProtoWriter.WriteInt32((int)6, dest);
                    break;
                case global::BravoNor.Engine.Dtos.PlayType.Concede:
                    ProtoWriter.WriteInt32((int)7, dest);
                    break;
                case global::BravoNor.Engine.Dtos.PlayType.StartGame:
                    ProtoWriter.WriteInt32((int)8, dest);
                    break;
                case global::BravoNor.Engine.Dtos.PlayType.ForceEndTurn:
                    ProtoWriter.WriteInt32((int)9, dest);
                    break;
                case global::BravoNor.Engine.Dtos.PlayType.KeepSuperBlock:
                    ProtoWriter.WriteInt32((int)10, dest);
                    break;
                case global::BravoNor.Engine.Dtos.PlayType.PlaySuperBlock:
                    ProtoWriter.WriteInt32((int)11, dest);
                    break;
                case global::BravoNor.Engine.Dtos.PlayType.HorribleFailure:
                    ProtoWriter.WriteInt32((int)12, dest);
                    break;
                default:
                    // Any value not listed, such as an integer cast to PlayType outside its
                    // members, throws here. At that point the field 5 header has already been
                    // written to dest.
                    ProtoWriter.ThrowEnumException(dest, val);
                    break;
            }
        }
    }
    /// <summary>
    /// Reverses the Play Write. The only non-obvious parts are that Targets accepts both packed and
    /// unpacked encodings, and that Type is checked against the same 0 to 12 table the Write uses.
    /// </summary>
    private static global::BravoNor.Engine.Dtos.Play Read(global::BravoNor.Engine.Dtos.Play val, ProtoReader source)
    {
        // This holds the decoded PlayType. Every path through the inner switch either sets it or
        // throws, so Type is never assigned a value left over from an earlier field.
        global::BravoNor.Engine.Dtos.PlayType atmp0 = default(global::BravoNor.Engine.Dtos.PlayType);
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.Play();
                        ProtoReader.NoteObject(val, source);
                    }
                    val.CardId = source.ReadInt32();
                    break;
                case 2:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.Play();
                        ProtoReader.NoteObject(val, source);
                    }
                    val.PlayerId = source.ReadInt32();
                    break;
                case 3:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.Play();
                        ProtoReader.NoteObject(val, source);
                    }
                    {
                        // The existing Targets list is reused, so values read from the stream are
                        // appended after any targets val already holds rather than replacing them.
                        IEnumerable<int> deserItems = val.Targets;
                        global::System.Collections.Generic.List<int> deser = (global::System.Collections.Generic.List<int>)deserItems;
                        if(deser == null)
                        {
                            deser = new global::System.Collections.Generic.List<int>();
                        }
                        // Repeated ints may arrive packed or unpacked. A length-delimited wire
                        // type means packed: for example, [4, 7] arrives as one header, a length
                        // of 2, then the bytes 04 and 07, read until HasSubValue reports no more
                        // varints. Otherwise each value carries its own header and is read in a
                        // run, like the map entries above.
                        if(source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while(ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                deser.Add(source.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            // In the unpacked case the field number is remembered so that
                            // consecutive field-3 values are all consumed in one visit to this
                            // case.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                deser.Add(source.ReadInt32());
                            }
                            while(source.TryReadFieldHeader(fieldNumber));
                        }
                        // This is a reference comparison. When the existing list was reused, the
                        // values were already appended in place and nothing more is done.
                        if((object)deserItems != (object)deser)
                        {
                            val.Targets.Clear();
                            val.Targets.AddRange(deser);
                        }
                    }
                    break;
                case 4:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.Play();
                        ProtoReader.NoteObject(val, source);
                    }
                    val.OrderInTargetLocation = source.ReadInt32();
                    break;
                case 5:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.Play();
                        ProtoReader.NoteObject(val, source);
                    }
                    // The raw int32 is mapped through the table below. For example, 8 becomes
                    // StartGame, and 13 or -1 reaches ThrowEnumException instead of producing an
                    // undefined enum value.
                    int enumValue = source.ReadInt32();
                    switch(enumValue)
                    {
                        case (int)0:
                            atmp0 = global::BravoNor.Engine.Dtos.PlayType.None;
                            break;
                        case (int)1:
                            atmp0 = global::BravoNor.Engine.Dtos.PlayType.EndTurn;
                            break;
                        case (int)2:
                            atmp0 = global::BravoNor.Engine.Dtos.PlayType.PlayCard;
                            break;
                        case (int)3:
                            atmp0 = global::BravoNor.Engine.Dtos.PlayType.Mulligan;
                            break;
                        case (int)4:
                            atmp0 = global::BravoNor.Engine.Dtos.PlayType.EndMulligan;
                            break;
                        case (int)5:
                            atmp0 = global::BravoNor.Engine.Dtos.PlayType.SelectTarget;
                            break;
                        case (int)6:
                            atmp0 = global::BravoNor.Engine.Dtos.PlayType.SelectRandomTarget;
                            break;
                        case (int)7:
                            atmp0 = global::BravoNor.Engine.Dtos.PlayType.Concede;
                            break;
                        case (int)8:
                            atmp0 = global::BravoNor.Engine.Dtos.PlayType.StartGame;
                            break;
                        case (int)9:
                            atmp0 = global::BravoNor.Engine.Dtos.PlayType.ForceEndTurn;
                            break;
                        case (int)10:
                            atmp0 = global::BravoNor.Engine.Dtos.PlayType.KeepSuperBlock;
                            break;
                        case (int)11:
                            atmp0 = global::BravoNor.Engine.Dtos.PlayType.PlaySuperBlock;
                            break;
                        case (int)12:
                            atmp0 = global::BravoNor.Engine.Dtos.PlayType.HorribleFailure;
                            break;
                        default:
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Dtos.PlayType), enumValue);
                            break;
                    }
                    // A repeated field 5 runs this case again and overwrites Type, so the last
                    // value in the stream wins.
                    val.Type = atmp0;
                    break;
                default:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.Play();
                        ProtoReader.NoteObject(val, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if(val == null)
        {
            val = new global::BravoNor.Engine.Dtos.Play();
            ProtoReader.NoteObject(val, source);
        }
        return val;
    }
    /// <summary>
    /// Writes a GameCommandDto, whose only field is Play, nested as a length-delimited sub-item
    /// under field 1. When Play is null, the output is an empty message.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Dtos.GameCommandDto obj, ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::BravoNor.Engine.Dtos.GameCommandDto))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.GameCommandDto), obj.GetType());
        }
        // The pattern match skips a null Play entirely. Otherwise StartSubItem opens a
        // length-delimited frame, the Play Write fills it, and EndSubItem with the same token
        // closes it. Calls to these three must stay in this order.
        if(obj.Play is global::BravoNor.Engine.Dtos.Play play)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(play, dest);
            Write(play, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }
    /// <summary>
    /// Reverses the GameCommandDto Write. Field 1 is read through the Play Read overload inside a
    /// sub-item frame, and anything else is skipped.
    /// </summary>
    private static global::BravoNor.Engine.Dtos.GameCommandDto Read(global::BravoNor.Engine.Dtos.GameCommandDto val, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.GameCommandDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    {
                        // The current Play is passed in so that a second field-1 occurrence merges
                        // into the same instance. When Play is null, the Play Read creates one,
                        // even for an empty frame.
                        global::BravoNor.Engine.Dtos.Play deser = val.Play;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        deser = Read(deser, source);
                        ProtoReader.EndSubItem(token, source);
                        // This check prevents Play from being overwritten with null. Since the
                        // Play Read shown above always returns an instance, Play is set whenever
                        // field 1 is present.
                        if(deser != null)
                        {
                            val.Play = deser;
                        }
                    }
                    break;
                default:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.GameCommandDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if(val == null)
        {
            val = new global::BravoNor.Engine.Dtos.GameCommandDto();
            ProtoReader.NoteObject(val, source);
        }
        return val;
    }
    /// <summary>
    /// Writes CommandFailureResponseDto with CommandType as field 1 and Reason as field 2. Each
    /// string is written only when it is non-null; an empty string is still written, as a
    /// zero-length value.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Dtos.CommandFailureResponseDto obj, ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::BravoNor.Engine.Dtos.CommandFailureResponseDto))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.CommandFailureResponseDto), obj.GetType());
        }
        if(obj.CommandType is string commandType_)
        {
            {
                string val = commandType_;
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        if(obj.Reason is string reason_)
        {
            {
                string val = reason_;
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
    }
    private static global::BravoNor.Engine.Dtos.CommandFailureResponseDto Read(global::BravoNor.Engine.Dtos.CommandFailureResponseDto val, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.CommandFailureResponseDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    {
                        // An empty string read from the stream is still assigned. The null check
                        // only keeps the current value when ReadString yields null.
                        string deser = source.ReadString();
                        if(deser != null)
                        {
                            val.CommandType = deser;
                        }
                    }
                    break;
                case 2:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.CommandFailureResponseDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    {
                        // The same rule as field 1 applies to Reason: a present field replaces the
                        // value, and the last occurrence in the stream wins.
                        string deser = source.ReadString();
                        if(deser != null)
                        {
                            val.Reason = deser;
                        }
                    }
                    break;
                default:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.CommandFailureResponseDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if(val == null)
        {
            val = new global::BravoNor.Engine.Dtos.CommandFailureResponseDto();
            ProtoReader.NoteObject(val, source);
        }
        return val;
    }
    /// <summary>
    /// Writes CommandSuccessResponseDto, which carries only CommandType as field 1, and omits it
    /// when it is null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Dtos.CommandSuccessResponseDto obj, ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::BravoNor.Engine.Dtos.CommandSuccessResponseDto))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.CommandSuccessResponseDto), obj.GetType());
        }
        if(obj.CommandType is string commandType_)
        {
            {
                string val = commandType_;
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
    }
    /// <summary>
    /// Reverses the CommandSuccessResponseDto Write. Field numbers other than 1 are skipped, so a
    /// failure response fed to this Read loses its Reason field without an error.
    /// </summary>
    private static global::BravoNor.Engine.Dtos.CommandSuccessResponseDto Read(global::BravoNor.Engine.Dtos.CommandSuccessResponseDto val, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.CommandSuccessResponseDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    {
                        string deser = source.ReadString();
                        if(deser != null)
                        {
                            val.CommandType = deser;
                        }
                    }
                    break;
                default:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.CommandSuccessResponseDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if(val == null)
        {
            val = new global::BravoNor.Engine.Dtos.CommandSuccessResponseDto();
            ProtoReader.NoteObject(val, source);
        }
        return val;
    }
    /// <summary>
    /// Writes JoinGameWithTicketCommandDto with its Ticket string as field 1. Nothing is written
    /// when Ticket is null, so the receiver sees an object whose Ticket is still its default.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Dtos.JoinGameWithTicketCommandDto obj, ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::BravoNor.Engine.Dtos.JoinGameWithTicketCommandDto))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.JoinGameWithTicketCommandDto), obj.GetType());
        }
        if(obj.Ticket is string ticket_)
        {
            {
                string val = ticket_;
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
    }
    /// <summary>
    /// Reverses the JoinGameWithTicketCommandDto Write. A stream without field 1 yields an instance
    /// whose Ticket is left as the constructor set it.
    /// </summary>
    private static global::BravoNor.Engine.Dtos.JoinGameWithTicketCommandDto Read(global::BravoNor.Engine.Dtos.JoinGameWithTicketCommandDto val, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.JoinGameWithTicketCommandDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    {
                        string deser = source.ReadString();
                        if(deser != null)
                        {
                            val.Ticket = deser;
                        }
                    }
                    break;
                default:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.JoinGameWithTicketCommandDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if(val == null)
        {
            val = new global::BravoNor.Engine.Dtos.JoinGameWithTicketCommandDto();
            ProtoReader.NoteObject(val, source);
        }
        return val;
    }
    /// <summary>
    /// Writes ClientPvpResponseDto. The status and reason strings become fields 1 and 2, and
    /// EntityModel, PvpConfig and RngSeedData become nested sub-items 3, 4 and 5, each through its
    /// own Write overload. Every field is optional and is skipped when null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Dtos.ClientPvpResponseDto obj, ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::BravoNor.Engine.Dtos.ClientPvpResponseDto))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.ClientPvpResponseDto), obj.GetType());
        }
        if(obj.status is string status)
        {
            {
                string val = status;
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        if(obj.reason is string reason)
        {
            {
                string val = reason;
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        // Each nested object gets its own StartSubItem/EndSubItem pair around the matching Write
        // call, so the length prefix of field 3 covers only the EntityModel body.
        if(obj.EntityModel is global::BravoNor.Engine.EntityModel entityModel)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(entityModel, dest);
            Write(entityModel, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(obj.PvpConfig is global::BravoNor.Engine.Dtos.PvpConfig pvpConfig)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(pvpConfig, dest);
            Write(pvpConfig, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(obj.RngSeedData is global::BravoNor.Engine.Dtos.RngSeedData rngSeedData)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(rngSeedData, dest);
            Write(rngSeedData, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }
    /// <summary>
    /// Reverses the ClientPvpResponseDto Write. Strings replace the current values, and nested
    /// messages are merged into any instances val already holds, because those instances are passed
    /// to the nested Read overloads.
    /// </summary>
    private static global::BravoNor.Engine.Dtos.ClientPvpResponseDto Read(global::BravoNor.Engine.Dtos.ClientPvpResponseDto val, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.ClientPvpResponseDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    {
                        string deser = source.ReadString();
                        if(deser != null)
                        {
                            val.status = deser;
                        }
                    }
                    break;
                case 2:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.ClientPvpResponseDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    {
                        string deser = source.ReadString();
                        if(deser != null)
                        {
                            val.reason = deser;
                        }
                    }
                    break;
                case 3:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.ClientPvpResponseDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    {
                        // The existing EntityModel is handed to its Read overload so that repeated
                        // field-3 frames merge into one object. The result is assigned only when
                        // it is not null.
                        global::BravoNor.Engine.EntityModel deser = val.EntityModel;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        deser = Read(deser, source);
                        ProtoReader.EndSubItem(token, source);
                        if(deser != null)
                        {
                            val.EntityModel = deser;
                        }
                    }
                    break;
                case 4:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.ClientPvpResponseDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    {
                        // PvpConfig follows the same merge-then-assign pattern as EntityModel
                        // above, within its own sub-item frame.
                        global::BravoNor.Engine.Dtos.PvpConfig deser = val.PvpConfig;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        deser = Read(deser, source);
                        ProtoReader.EndSubItem(token, source);
                        if(deser != null)
                        {
                            val.PvpConfig = deser;
                        }
                    }
                    break;
                case 5:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.ClientPvpResponseDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    {
                        // RngSeedData is read the same way. EndSubItem must run after the nested
                        // Read so that the outer loop resumes at the next field of the response.
                        global::BravoNor.Engine.Dtos.RngSeedData deser = val.RngSeedData;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        deser = Read(deser, source);
                        ProtoReader.EndSubItem(token, source);
                        if(deser != null)
                        {
                            val.RngSeedData = deser;
                        }
                    }
                    break;
                default:
                    if(val == null)
                    {
                        val = new global::BravoNor.Engine.Dtos.ClientPvpResponseDto();
                        ProtoReader.NoteObject(val, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if(val == null)
        {
            val = new global::BravoNor.Engine.Dtos.ClientPvpResponseDto();
            ProtoReader.NoteObject(val, source);
        }
        return val;
    }
    /// <summary>
    /// Writes PvpConfig. PlayerParameters and OpponentSelectionData become nested sub-items 1 and
    /// 2, and NodeId becomes string field 3, each only when it is non-null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Dtos.PvpConfig obj, ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::BravoNor.Engine.Dtos.PvpConfig))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.PvpConfig), obj.GetType());
        }
        if(obj.PlayerParameters is global::BravoNor.Engine.Utilities.PlayerParameters playerParameters)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(playerParameters, dest);
            Write(playerParameters, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        // OpponentSelectionData is written through the PlayerSelectionData Write overload, because
        // that is the declared type it is matched against.
        if(obj.OpponentSelectionData is global::BravoNor.Engine.Dtos.PlayerSelectionData opponentSelectionData)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(opponentSelectionData, dest);
            Write(opponentSelectionData, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        // Unlike the other string fields in this document, NodeId is written directly, without
        // copying it into a separate local block first. The bytes produced are the same: a
        // length-delimited field 3.
        if(obj.NodeId is string nodeId)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(nodeId, dest);
        }
    }
}
