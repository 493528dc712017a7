/*
 * Converts engine data objects for decks, quests and purchase history to and from the protobuf
 * wire format, using protobuf-net's ProtoWriter and ProtoReader through overloaded static Write
 * and Read methods. Each Write emits members in ascending field-number order, putting a field
 * header (field number plus wire type) before each value. Nested objects and list elements go out
 * as length-delimited sub-items, by calling the matching Write between StartSubItem and
 * EndSubItem. Each Read consumes headers until the reader returns 0, dispatches on the field
 * number, creates its target lazily and skips unknown numbers. Nested Reads recurse the same way,
 * and no state is kept between calls.
 */
using System;
using BravoNor.Engine.Data;
public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Serializes a deck as five fields: four optional strings (1 to 4) and the card list (5). Null
    /// reference members produce no bytes at all, so a reader cannot tell an absent field from a
    /// null one.
    /// </summary>
    private static void Write(BravoNor.Engine.Data.PlayerDeck a, ProtoBuf.ProtoWriter b) {
        // Only the exact declared type is accepted; a derived instance throws here before anything
        // is written, because the field layout below covers just this type's members.
        if ((a.GetType() != typeof (BravoNor.Engine.Data.PlayerDeck))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (BravoNor.Engine.Data.PlayerDeck), a.GetType());
        }
        // System.String Id
        if ((a.Id != null)) {
            // A field header is the field number shifted left three bits, OR'd with the wire type.
            // Field 1 with the String (length-delimited) wire type therefore encodes as 0x0A,
            // followed by the string's length and its bytes.
            global::System.String a_Id = a.Id;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString((string) a_Id, b);
        }

        // System.String Name
        if ((a.Name != null)) {
            global::System.String a_Name = a.Name;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString((string) a_Name, b);
        }

        // System.String HeroId
        if ((a.HeroId != null)) {
            global::System.String a_HeroId = a.HeroId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString((string) a_HeroId, b);
        }

        // System.String Theme
        if ((a.Theme != null)) {
            global::System.String a_Theme = a.Theme;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString((string) a_Theme, b);
        }

        // System.Collections.Generic.List`1[System.Int32] Cards
        if ((a.Cards != null)) {
            // Cards are written unpacked, with a separate header for every element. For example,
            // [7, 300] becomes 0x28 0x07 0x28 0xAC 0x02, where 0x28 is (5 << 3) | 0. An empty
            // non-null list writes nothing, just like a null one.
            foreach (global::System.Int32 a_Cards in a.Cards) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32((int) a_Cards, b);
            }
        }
    }

    /// <summary>
    /// Fills the deck passed in, or a new one when it is null, from the reader's current message.
    /// Fields already set on a passed-in deck survive unless the stream overwrites them, and card
    /// values are appended to any existing list.
    /// </summary>
    private static BravoNor.Engine.Data.PlayerDeck Read(BravoNor.Engine.Data.PlayerDeck a, ProtoBuf.ProtoReader b) {
        // ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, which ends the
        // loop. Fields may arrive in any order and may repeat; for strings the last value wins.
        for (int field = b.ReadFieldHeader(); field > 0; field = b.ReadFieldHeader()) {
            switch (field) {
                // System.String Id
                case 1:
                    {
                        // The object is created only once a field has been seen, and NoteObject
                        // registers it with the reader before any member is set. This same block
                        // appears in every case below so that whichever field comes first creates
                        // the instance.
                        if ((a == null)) {
                            BravoNor.Engine.Data.PlayerDeck c = new BravoNor.Engine.Data.PlayerDeck();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        global::System.String d = b.ReadString();
                        // Only a non-null result replaces the member, so a null read leaves any
                        // existing value in place.
                        if ((d != null)) {
                            a.Id = d;
                        }
                        continue;
                    }

                // System.String Name
                case 2:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.PlayerDeck c = new BravoNor.Engine.Data.PlayerDeck();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        global::System.String d = b.ReadString();
                        if ((d != null)) {
                            a.Name = d;
                        }
                        continue;
                    }

                // System.String HeroId
                case 3:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.PlayerDeck c = new BravoNor.Engine.Data.PlayerDeck();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        global::System.String d = b.ReadString();
                        if ((d != null)) {
                            a.HeroId = d;
                        }
                        continue;
                    }

                // System.String Theme
                case 4:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.PlayerDeck c = new BravoNor.Engine.Data.PlayerDeck();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        global::System.String d = b.ReadString();
                        if ((d != null)) {
                            a.Theme = d;
                        }
                        continue;
                    }

                // System.Collections.Generic.List`1[System.Int32] Cards
                case 5:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.PlayerDeck c = new BravoNor.Engine.Data.PlayerDeck();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        // The current list is kept in two variables: e receives the values, while
                        // f remembers the original so the code can tell afterwards whether a new
                        // list had to be created.
                        System.Collections.Generic.List<System.Int32> e = a.Cards;
                        System.Collections.Generic.List<System.Int32> f = e;
                        if ((e == null)) {
                            e = (new System.Collections.Generic.List<System.Int32>());
                        }
                        // Both encodings are accepted. A Variant header means unpacked values, one
                        // per header. A String header means a packed block, (5 << 3) | 2 = 0x2A,
                        // followed by a byte length and back-to-back varints.
                        if ((b.WireType != ProtoBuf.WireType.String)) {
                            int g = b.FieldNumber;
                            // The first value belongs to the header already read.
                            // TryReadFieldHeader then consumes a following header only if it
                            // carries the same field number, so consecutive card entries are
                            // gathered in one pass, and any other field is left for the outer
                            // loop.
                            do {
                                e.Add(b.ReadInt32());
                            }             while ((b.TryReadFieldHeader(g) != false));
                        }
                        else {
                            // StartSubItem limits reading to the packed block's declared length,
                            // and HasSubValue stays true until that many bytes are consumed.
                            // EndSubItem must then be called with the same token to return to the
                            // enclosing message.
                            ProtoBuf.SubItemToken h = ProtoBuf.ProtoReader.StartSubItem(b);
                            while ((ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, b) != false)) {
                                e.Add(b.ReadInt32());
                            }
                            ProtoBuf.ProtoReader.EndSubItem(h, b);
                        }
                        // If the original list was reused, the values were already appended in
                        // place and nothing needs assigning, so f becomes null. Only a newly
                        // created list (the member was null) is stored back into Cards.
                        f = ((object) f == (object) e ? null : e);
                        if ((f != null)) {
                            a.Cards = f;
                        }
                        continue;
                    }
            }
            // Unknown field numbers still cause the object to be created, so a message made up
            // only of unrecognized fields yields an empty deck rather than null.
            if ((a == null)) {
                BravoNor.Engine.Data.PlayerDeck c = new BravoNor.Engine.Data.PlayerDeck();
                ProtoBuf.ProtoReader.NoteObject(c, b);
                a = c;
            }
            // SkipField discards the unknown field's value according to its wire type, which keeps
            // the reader aligned on the next header.
            b.SkipField();
        }
        // An empty message (the first header is already 0) also returns a new, registered
        // instance, so callers never receive null from this method.
        if ((a == null)) {
            BravoNor.Engine.Data.PlayerDeck c = new BravoNor.Engine.Data.PlayerDeck();
            ProtoBuf.ProtoReader.NoteObject(c, b);
            a = c;
        }
        return a;
    }

    /// <summary>
    /// Serializes a deck collection. Each deck goes into field 1 as its own length-delimited
    /// sub-item, and the optional string goes into field 2.
    /// </summary>
    private static void Write(BravoNor.Engine.Data.PlayerDeckCollection a, ProtoBuf.ProtoWriter b) {
        if ((a.GetType() != typeof (BravoNor.Engine.Data.PlayerDeckCollection))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (BravoNor.Engine.Data.PlayerDeckCollection), a.GetType());
        }
        // System.Collections.Generic.List`1[BravoNor.Engine.Data.PlayerDeck] Decks
        if ((a.Decks != null)) {
            foreach (BravoNor.Engine.Data.PlayerDeck a_Decks in a.Decks) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                // StartSubItem opens a length-prefixed block for the deck, and EndSubItem closes
                // it with the returned token. Both calls must wrap the nested Write so the deck's
                // fields are framed inside this one field.
                ProtoBuf.SubItemToken d = ProtoBuf.ProtoWriter.StartSubItem(a_Decks, b);
                Write(a_Decks, b);
                ProtoBuf.ProtoWriter.EndSubItem(d, b);
            }
        }

        // System.String BatchIdentifier
        if ((a.BatchIdentifier != null)) {
            global::System.String a_BatchIdentifier = a.BatchIdentifier;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(a_BatchIdentifier, b);
        }
    }

    /// <summary>
    /// Rebuilds a deck collection. Decks are read in stream order and appended to any list the
    /// target already holds.
    /// </summary>
    private static BravoNor.Engine.Data.PlayerDeckCollection Read(BravoNor.Engine.Data.PlayerDeckCollection a, ProtoBuf.ProtoReader b) {
        for (int field = b.ReadFieldHeader(); field > 0; field = b.ReadFieldHeader()) {
            switch (field) {
                // System.Collections.Generic.List`1[BravoNor.Engine.Data.PlayerDeck] Decks
                case 1:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.PlayerDeckCollection c = new BravoNor.Engine.Data.PlayerDeckCollection();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        System.Collections.Generic.List<BravoNor.Engine.Data.PlayerDeck> d = a.Decks;
                        System.Collections.Generic.List<BravoNor.Engine.Data.PlayerDeck> e = d;
                        if ((d == null)) {
                            d = (new System.Collections.Generic.List<BravoNor.Engine.Data.PlayerDeck>());
                        }
                        // The field number is kept so that the do/while can keep consuming
                        // consecutive field 1 entries. Each entry is a separate deck sub-item, and
                        // decks are never packed.
                        int f = b.FieldNumber;
                        do {
                            System.Collections.Generic.List<BravoNor.Engine.Data.PlayerDeck> g = d;
                            ProtoBuf.SubItemToken h = ProtoBuf.ProtoReader.StartSubItem(b);
                            // Passing null makes the deck Read create a fresh deck for each
                            // element, instead of merging into an existing one. The reader is
                            // positioned inside the sub-item opened just above.
                            BravoNor.Engine.Data.PlayerDeck i = Read((BravoNor.Engine.Data.PlayerDeck) null, b);
                            ProtoBuf.ProtoReader.EndSubItem(h, b);
                            g.Add(i);
                        }         while ((b.TryReadFieldHeader(f) != false));
                        // Works the same way as the card list: an existing Decks list was appended
                        // to in place, and only a newly created list is assigned back.
                        e = ((object) e == (object) d ? null : d);
                        if ((e != null)) {
                            a.Decks = e;
                        }
                        continue;
                    }

                // System.String BatchIdentifier
                case 2:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.PlayerDeckCollection c = new BravoNor.Engine.Data.PlayerDeckCollection();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        global::System.String d = b.ReadString();
                        if ((d != null)) {
                            a.BatchIdentifier = d;
                        }
                        continue;
                    }
            }
            if ((a == null)) {
                BravoNor.Engine.Data.PlayerDeckCollection c = new BravoNor.Engine.Data.PlayerDeckCollection();
                ProtoBuf.ProtoReader.NoteObject(c, b);
                a = c;
            }
            b.SkipField();
        }
        if ((a == null)) {
            BravoNor.Engine.Data.PlayerDeckCollection c = new BravoNor.Engine.Data.PlayerDeckCollection();
            ProtoBuf.ProtoReader.NoteObject(c, b);
            a = c;
        }
        return a;
    }
    /// <summary>
    /// Writes one event's progress. The name is optional field 1, and the progress count is field
    /// 2.
    /// </summary>
    private static void Write(BravoNor.Engine.Data.QuestEventProgression a, ProtoBuf.ProtoWriter b) {
        if ((a.GetType() != typeof (BravoNor.Engine.Data.QuestEventProgression))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (BravoNor.Engine.Data.QuestEventProgression), a.GetType());
        }
        // System.String EventName
        if ((a.EventName != null)) {
            global::System.String a_EventName = a.EventName;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(a_EventName, b);
        }

        // System.Int32 Progress
        int a_Progress = a.Progress;
        // Value-type members are written unconditionally, even when zero. A Progress of 5 becomes
        // 0x10 0x05, while a negative value takes ten varint bytes because WriteInt32 sign-extends
        // it to 64 bits.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteInt32(a_Progress, b);
    }

    /// <summary>
    /// Reads an event progression, creating it lazily. Field 2 simply overwrites Progress on each
    /// occurrence.
    /// </summary>
    private static BravoNor.Engine.Data.QuestEventProgression Read(BravoNor.Engine.Data.QuestEventProgression a, ProtoBuf.ProtoReader b) {
        for (int field = b.ReadFieldHeader(); field > 0; field = b.ReadFieldHeader()) {
            switch (field) {
                // System.String EventName
                case 1:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.QuestEventProgression c = new BravoNor.Engine.Data.QuestEventProgression();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        global::System.String d = b.ReadString();
                        if ((d != null)) {
                            a.EventName = d;
                        }
                        continue;
                    }

                // System.Int32 Progress
                case 2:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.QuestEventProgression c = new BravoNor.Engine.Data.QuestEventProgression();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        // The int is assigned directly with no null check. If the field is absent
                        // from the stream, Progress keeps whatever value the constructor or caller
                        // left.
                        int d = b.ReadInt32();
                        a.Progress = d;
                        continue;
                    }
            }
            if ((a == null)) {
                BravoNor.Engine.Data.QuestEventProgression c = new BravoNor.Engine.Data.QuestEventProgression();
                ProtoBuf.ProtoReader.NoteObject(c, b);
                a = c;
            }
            b.SkipField();
        }
        if ((a == null)) {
            BravoNor.Engine.Data.QuestEventProgression c = new BravoNor.Engine.Data.QuestEventProgression();
            ProtoBuf.ProtoReader.NoteObject(c, b);
            a = c;
        }
        return a;
    }

    /// <summary>
    /// Writes quest data: two optional strings (fields 1 and 2), followed by three value members
    /// that are always emitted.
    /// </summary>
    private static void Write(BravoNor.Engine.Data.ClientQuestData a, ProtoBuf.ProtoWriter b) {
        if ((a.GetType() != typeof (BravoNor.Engine.Data.ClientQuestData))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (BravoNor.Engine.Data.ClientQuestData), a.GetType());
        }
        // System.String Id
        if ((a.Id != null)) {
            global::System.String a_Id = a.Id;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(a_Id, b);
        }

        // System.String Claim
        if ((a.Claim != null)) {
            global::System.String a_Claim = a.Claim;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(a_Claim, b);
        }

        // System.Int32 Reward
        int a_Reward = a.Reward;
        // Reward is written even when 0, so every serialized quest carries fields 3, 4 and 5,
        // regardless of the values.
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteInt32(a_Reward, b);

        // System.Boolean LinearProgression
        bool a_LinearProgression = a.LinearProgression;
        // Booleans go out as a one-byte varint: true becomes 0x20 0x01 here, and false becomes
        // 0x20 0x00.
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteBoolean(a_LinearProgression, b);

        // System.DateTime UtcStartTime
        System.DateTime a_UtcStartTime = a.UtcStartTime;
        // The DateTime is framed as a length-delimited field, and BclHelpers.WriteDateTime writes
        // its contents. ReadDateTime in the matching Read must be used to decode it.
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, b);
        ProtoBuf.BclHelpers.WriteDateTime(a_UtcStartTime, b);
    }

    /// <summary>
    /// Reads quest data field by field into the given instance, or into a new one. When this is
    /// called from the quest progression Read, an existing QuestData is passed in and merged into.
    /// </summary>
    private static BravoNor.Engine.Data.ClientQuestData Read(BravoNor.Engine.Data.ClientQuestData a, ProtoBuf.ProtoReader b) {
        for (int field = b.ReadFieldHeader(); field > 0; field = b.ReadFieldHeader()) {
            switch (field) {
                // System.String Id
                case 1:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.ClientQuestData c = new BravoNor.Engine.Data.ClientQuestData();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        global::System.String d = b.ReadString();
                        if ((d != null)) {
                            a.Id = d;
                        }
                        continue;
                    }

                // System.String Claim
                case 2:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.ClientQuestData c = new BravoNor.Engine.Data.ClientQuestData();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        global::System.String d = b.ReadString();
                        if ((d != null)) {
                            a.Claim = d;
                        }
                        continue;
                    }

                // System.Int32 Reward
                case 3:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.ClientQuestData c = new BravoNor.Engine.Data.ClientQuestData();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        int d = b.ReadInt32();
                        a.Reward = d;
                        continue;
                    }

                // System.Boolean LinearProgression
                case 4:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.ClientQuestData c = new BravoNor.Engine.Data.ClientQuestData();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        // The value is taken directly from the varint, and each occurrence of
                        // field 4 replaces the previous one.
                        bool d = b.ReadBoolean();
                        a.LinearProgression = d;
                        continue;
                    }

                // System.DateTime UtcStartTime
                case 5:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.ClientQuestData c = new BravoNor.Engine.Data.ClientQuestData();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        // BclHelpers.ReadDateTime consumes the whole length-delimited value
                        // written by WriteDateTime, including its framing.
                        System.DateTime d = ProtoBuf.BclHelpers.ReadDateTime(b);
                        a.UtcStartTime = d;
                        continue;
                    }
            }
            if ((a == null)) {
                BravoNor.Engine.Data.ClientQuestData c = new BravoNor.Engine.Data.ClientQuestData();
                ProtoBuf.ProtoReader.NoteObject(c, b);
                a = c;
            }
            b.SkipField();
        }
        if ((a == null)) {
            BravoNor.Engine.Data.ClientQuestData c = new BravoNor.Engine.Data.ClientQuestData();
            ProtoBuf.ProtoReader.NoteObject(c, b);
            a = c;
        }
        return a;
    }

    /// <summary>
    /// Writes a quest progression: nested quest data in field 1, event progressions repeated in
    /// field 2, the state in field 3 and a flag in field 4.
    /// </summary>
    private static void Write(BravoNor.Engine.Data.QuestProgression a, ProtoBuf.ProtoWriter b) {
        if ((a.GetType() != typeof (BravoNor.Engine.Data.QuestProgression))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (BravoNor.Engine.Data.QuestProgression), a.GetType());
        }
        // BravoNor.Engine.Data.ClientQuestData QuestData
        if ((a.QuestData != null)) {
            BravoNor.Engine.Data.ClientQuestData a_QuestData = a.QuestData;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
            // The nested quest data is framed as a sub-item and written through the quest data
            // Write, so it is subject to that method's exact-type check.
            ProtoBuf.SubItemToken d = ProtoBuf.ProtoWriter.StartSubItem(a_QuestData, b);
            Write(a_QuestData, b);
            ProtoBuf.ProtoWriter.EndSubItem(d, b);
        }

        // System.Collections.Generic.List`1[BravoNor.Engine.Data.QuestEventProgression] EventProgressions
        if ((a.EventProgressions != null)) {
            foreach (BravoNor.Engine.Data.QuestEventProgression a_EventProgressions in a.EventProgressions) {
                // Each event progression is written as its own field 2 sub-item, one header per
                // element, and a null list is skipped entirely.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                ProtoBuf.SubItemToken d = ProtoBuf.ProtoWriter.StartSubItem(a_EventProgressions, b);
                Write(a_EventProgressions, b);
                ProtoBuf.ProtoWriter.EndSubItem(d, b);
            }
        }

        // BravoNor.Engine.Data.QuestProgression.ProgressionState State
        BravoNor.Engine.Data.QuestProgression.ProgressionState a_State = a.State;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
        // Each state is mapped to an explicit wire number from 0 to 4, so the bytes do not depend
        // on the enum's underlying values. The switch here and the one in Read must change
        // together. For example, InProgress is written as 0x18 0x01.
        switch (a_State) {
            case BravoNor.Engine.Data.QuestProgression.ProgressionState.New:
                {
                    ProtoBuf.ProtoWriter.WriteInt32(0, b);
                    break;
                }

            case BravoNor.Engine.Data.QuestProgression.ProgressionState.InProgress:
                {
                    ProtoBuf.ProtoWriter.WriteInt32(1, b);
                    break;
                }

            case BravoNor.Engine.Data.QuestProgression.ProgressionState.PendingTurnIn:
                {
                    ProtoBuf.ProtoWriter.WriteInt32(2, b);
                    break;
                }

            case BravoNor.Engine.Data.QuestProgression.ProgressionState.Complete:
                {
                    ProtoBuf.ProtoWriter.WriteInt32(3, b);
                    break;
                }

            case BravoNor.Engine.Data.QuestProgression.ProgressionState.Progressed:
                {
                    ProtoBuf.ProtoWriter.WriteInt32(4, b);
                    break;
                }

            // Any state outside the five listed names throws here. The field header has already
            // been written at this point, so the writer is left with a dangling header.
            default:
                {
                    ProtoBuf.ProtoWriter.ThrowEnumException(b, a_State);
                    break;
                }
        }

        // System.Boolean RewardDisplayed
        bool a_RewardDisplayed = a.RewardDisplayed;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteBoolean(a_RewardDisplayed, b);
    }

    /// <summary>
    /// Reads a quest progression, merging into the instance passed in. Nested quest data and event
    /// lists are read through their own Read methods.
    /// </summary>
    private static BravoNor.Engine.Data.QuestProgression Read(BravoNor.Engine.Data.QuestProgression a, ProtoBuf.ProtoReader b) {
        for (int field = b.ReadFieldHeader(); field > 0; field = b.ReadFieldHeader()) {
            switch (field) {
                // BravoNor.Engine.Data.ClientQuestData QuestData
                case 1:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.QuestProgression c = new BravoNor.Engine.Data.QuestProgression();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        // The existing QuestData is passed to the nested Read so that its fields
                        // are updated in place. When it is null, that Read creates a new instance.
                        BravoNor.Engine.Data.ClientQuestData d = a.QuestData;
                        ProtoBuf.SubItemToken e = ProtoBuf.ProtoReader.StartSubItem(b);
                        BravoNor.Engine.Data.ClientQuestData f = Read(d, b);
                        ProtoBuf.ProtoReader.EndSubItem(e, b);
                        // The nested Read never returns null, so this assignment always stores
                        // either the merged object or the newly created one.
                        d = f;
                        if ((d != null)) {
                            a.QuestData = d;
                        }
                        continue;
                    }

                // System.Collections.Generic.List`1[BravoNor.Engine.Data.QuestEventProgression] EventProgressions
                case 2:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.QuestProgression c = new BravoNor.Engine.Data.QuestProgression();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        System.Collections.Generic.List<BravoNor.Engine.Data.QuestEventProgression> g = a.EventProgressions;
                        System.Collections.Generic.List<BravoNor.Engine.Data.QuestEventProgression> h = g;
                        if ((g == null)) {
                            g = (new System.Collections.Generic.List<BravoNor.Engine.Data.QuestEventProgression>());
                        }
                        // Consecutive field 2 entries are read as separate sub-items. Each Read
                        // call gets null, so every element is a new event progression appended to
                        // the list.
                        int i = b.FieldNumber;
                        do {
                            System.Collections.Generic.List<BravoNor.Engine.Data.QuestEventProgression> j = g;
                            ProtoBuf.SubItemToken k = ProtoBuf.ProtoReader.StartSubItem(b);
                            BravoNor.Engine.Data.QuestEventProgression l = Read((BravoNor.Engine.Data.QuestEventProgression) null, b);
                            ProtoBuf.ProtoReader.EndSubItem(k, b);
                            j.Add(l);
                        }         while ((b.TryReadFieldHeader(i) != false));
                        // An existing list was grown in place and is left as it is; only a list
                        // created here is assigned to EventProgressions.
                        h = ((object) h == (object) g ? null : g);
                        if ((h != null)) {
                            a.EventProgressions = h;
                        }
                        continue;
                    }

                // BravoNor.Engine.Data.QuestProgression.ProgressionState State
                case 3:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.QuestProgression c = new BravoNor.Engine.Data.QuestProgression();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        // d starts at the enum default and is replaced by the mapped value. It is
                        // never stored as the default, because an unmapped number throws before
                        // the assignment.
                        BravoNor.Engine.Data.QuestProgression.ProgressionState d = default(BravoNor.Engine.Data.QuestProgression.ProgressionState);
                        int e = b.ReadInt32();
                        // Inverts the mapping in Write: 0 New, 1 InProgress, 2 PendingTurnIn, 3
                        // Complete, 4 Progressed. Reading 2 therefore sets PendingTurnIn.
                        switch (e) {
                            case 0:
                                {
                                    d = BravoNor.Engine.Data.QuestProgression.ProgressionState.New;
                                    break;
                                }

                            case 1:
                                {
                                    d = BravoNor.Engine.Data.QuestProgression.ProgressionState.InProgress;
                                    break;
                                }

                            case 2:
                                {
                                    d = BravoNor.Engine.Data.QuestProgression.ProgressionState.PendingTurnIn;
                                    break;
                                }

                            case 3:
                                {
                                    d = BravoNor.Engine.Data.QuestProgression.ProgressionState.Complete;
                                    break;
                                }

                            case 4:
                                {
                                    d = BravoNor.Engine.Data.QuestProgression.ProgressionState.Progressed;
                                    break;
                                }

                            // A wire number outside 0 to 4 throws here, so a stream holding a
                            // state this code does not know stops the read instead of storing an
                            // unnamed enum value.
                            default:
                                {
                                    b.ThrowEnumException(typeof (BravoNor.Engine.Data.QuestProgression.ProgressionState), e);
                                    break;
                                }
                        }
                        a.State = ((BravoNor.Engine.Data.QuestProgression.ProgressionState) d);
                        continue;
                    }

                // System.Boolean RewardDisplayed
                case 4:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.QuestProgression c = new BravoNor.Engine.Data.QuestProgression();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        bool d = b.ReadBoolean();
                        // Assigned unconditionally, so the last field 4 in the stream wins.
                        a.RewardDisplayed = d;
                        continue;
                    }
            }
            if ((a == null)) {
                BravoNor.Engine.Data.QuestProgression c = new BravoNor.Engine.Data.QuestProgression();
                ProtoBuf.ProtoReader.NoteObject(c, b);
                a = c;
            }
            b.SkipField();
        }
        if ((a == null)) {
            BravoNor.Engine.Data.QuestProgression c = new BravoNor.Engine.Data.QuestProgression();
            ProtoBuf.ProtoReader.NoteObject(c, b);
            a = c;
        }
        return a;
    }

    /// <summary>
    /// Writes the progress container: every quest progression as a field 1 sub-item, then the
    /// optional string in field 2.
    /// </summary>
    private static void Write(BravoNor.Engine.Data.QuestProgress a, ProtoBuf.ProtoWriter b) {
        if ((a.GetType() != typeof (BravoNor.Engine.Data.QuestProgress))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (BravoNor.Engine.Data.QuestProgress), a.GetType());
        }
        // System.Collections.Generic.List`1[BravoNor.Engine.Data.QuestProgression] Progression
        if ((a.Progression != null)) {
            foreach (BravoNor.Engine.Data.QuestProgression a_Progression in a.Progression) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.SubItemToken d = ProtoBuf.ProtoWriter.StartSubItem(a_Progression, b);
                Write(a_Progression, b);
                ProtoBuf.ProtoWriter.EndSubItem(d, b);
            }
        }

        // System.String BatchIdentifier
        if ((a.BatchIdentifier != null)) {
            global::System.String a_BatchIdentifier = a.BatchIdentifier;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(a_BatchIdentifier, b);
        }
    }

    /// <summary>
    /// Reads the progress container. Quest progressions are read one sub-item at a time with fresh
    /// instances and collected into a list.
    /// </summary>
    private static BravoNor.Engine.Data.QuestProgress Read(BravoNor.Engine.Data.QuestProgress a, ProtoBuf.ProtoReader b) {
        for (int field = b.ReadFieldHeader(); field > 0; field = b.ReadFieldHeader()) {
            switch (field) {
                // System.Collections.Generic.List`1[BravoNor.Engine.Data.QuestProgression] Progression
                case 1:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.QuestProgress c = new BravoNor.Engine.Data.QuestProgress();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        // When Progression already holds a list, the new elements are appended to
                        // it directly, so existing entries are kept and the stream's entries
                        // follow them.
                        System.Collections.Generic.List<BravoNor.Engine.Data.QuestProgression> d = a.Progression;
                        System.Collections.Generic.List<BravoNor.Engine.Data.QuestProgression> e = d;
                        if ((d == null)) {
                            d = (new System.Collections.Generic.List<BravoNor.Engine.Data.QuestProgression>());
                        }
                        int f = b.FieldNumber;
                        do {
                            System.Collections.Generic.List<BravoNor.Engine.Data.QuestProgression> g = d;
                            ProtoBuf.SubItemToken h = ProtoBuf.ProtoReader.StartSubItem(b);
                            // Each element is read from null, producing a new quest progression
                            // rather than merging into an existing list entry.
                            BravoNor.Engine.Data.QuestProgression i = Read((BravoNor.Engine.Data.QuestProgression) null, b);
                            ProtoBuf.ProtoReader.EndSubItem(h, b);
                            g.Add(i);
                        }         while ((b.TryReadFieldHeader(f) != false));
                        e = ((object) e == (object) d ? null : d);
                        if ((e != null)) {
                            a.Progression.Clear();
                            a.Progression.AddRange(e);
                        }
                        continue;
                    }

                // System.String BatchIdentifier
                case 2:
                    {
                        if ((a == null)) {
                            BravoNor.Engine.Data.QuestProgress c = new BravoNor.Engine.Data.QuestProgress();
                            ProtoBuf.ProtoReader.NoteObject(c, b);
                            a = c;
                        }
                        // The string overwrites BatchIdentifier only when non-null, matching the
                        // other string fields in this file.
                        global::System.String d = b.ReadString();
                        if ((d != null)) {
                            a.BatchIdentifier = d;
                        }
                        continue;
                    }
            }
            if ((a == null)) {
                BravoNor.Engine.Data.QuestProgress c = new BravoNor.Engine.Data.QuestProgress();
                ProtoBuf.ProtoReader.NoteObject(c, b);
                a = c;
            }
            b.SkipField();
        }
        if ((a == null)) {
            BravoNor.Engine.Data.QuestProgress c = new BravoNor.Engine.Data.QuestProgress();
            ProtoBuf.ProtoReader.NoteObject(c, b);
            a = c;
        }
        return a;
    }

    /// <summary>
    /// Writes a purchase summary: the dictionary entries in field 1, then two 64-bit values in
    /// fields 2 and 3.
    /// </summary>
    private static void Write(BravoNor.Engine.Data.PurchaseHistorySummary a, ProtoBuf.ProtoWriter b) {
        if ((a.GetType() != typeof (BravoNor.Engine.Data.PurchaseHistorySummary))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (BravoNor.Engine.Data.PurchaseHistorySummary), a.GetType());
        }
        // System.Collections.Generic.Dictionary`2[System.String,System.Int32] ProductPurchaseCounts
        if ((a.ProductPurchaseCounts != null)) {
            // Every key/value pair is written as its own field 1 sub-item, using the Write
            // overload for that pair type. Entries come out in the dictionary's enumeration order.
            foreach (System.Collections.Generic.KeyValuePair<System.String, System.Int32> a_ProductPurchaseCounts in a.ProductPurchaseCounts) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                // The sub-item is opened with null as the object, and its contents are written
                // entirely by the nested Write call that follows.
                ProtoBuf.SubItemToken d = ProtoBuf.ProtoWriter.StartSubItem(null, b);
                Write(a_ProductPurchaseCounts, b);
                ProtoBuf.ProtoWriter.EndSubItem(d, b);
            }
        }

        // System.Int64 LifetimeCashSpend
        long a_LifetimeCashSpend = a.LifetimeCashSpend;
        // Both long values are always written as varints, even when zero. Negative values take the
        // full ten bytes.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteInt64(a_LifetimeCashSpend, b);

        // System.Int64 LastCashPurchase
        long a_LastCashPurchase = a.LastCashPurchase;
        // Field 3 follows the same encoding as field 2: a header byte of 0x18, then the varint
        // value.
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteInt64(a_LastCashPurchase, b);
    }

}
