/*
 * Hand-written protobuf-net read and write routines for the engine's query types, kept as static
 * members of the BitSmasher type model. Each Read walks field headers until ReadFieldHeader
 * returns zero. It creates the target object lazily on the first field and registers it with
 * NoteObject, skips unknown field numbers, and still returns a new registered object when the
 * message has no fields. Each Write first rejects any subclass of the declared type, then emits
 * only the fields that type carries, so marker queries encode as an empty message. Enum fields are
 * range-checked against 0 to 2 on both paths, so Write never produces a value that Read would
 * reject.
 */
using BravoNor.Engine.Queries;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class BitSmasher : TypeModel {
    /// <summary>
    /// Field 1 is decoded as the comparison operator and field 2 as SunCounterValue. When the
    /// caller passes an existing query, fields are merged into it and NoteObject is not called,
    /// because the object was not created here. For the bytes 08 01 10 03, field 1 sets the
    /// operator to value 1 and field 2 sets SunCounterValue to 3.
    /// </summary>
    private static SunCounterComparisonQuery Read(SunCounterComparisonQuery query, ProtoReader reader) {
        // Holds the operator only after it passes the range check; it is then copied into the
        // query.
        StatComparisonOperator comparisonOperator = default(StatComparisonOperator);
        int field;
        // A zero header marks the end of the current message, so the loop stops at this message's
        // boundary.
        while ((field = reader.ReadFieldHeader()) > 0) {
            // The object is built only once a field arrives and is noted with the reader at once,
            // before any of its properties are set.
            if (query == null) {
                query = new SunCounterComparisonQuery();
                ProtoReader.NoteObject(query, reader);
            }
            if (field == 1) {
                int value = reader.ReadInt32();
                // Only 0, 1 and 2 are accepted; any other number, such as 3 or -1, goes to
                // ThrowEnumException instead of being cast to an undefined operator.
                if (value >= 0 && value <= 2) {
                    comparisonOperator = (StatComparisonOperator)value;
                } else {
                    reader.ThrowEnumException(typeof(StatComparisonOperator), value);
                }
                query.ComparisonOperator = comparisonOperator;
            } else if (field == 2) {
                query.SunCounterValue = reader.ReadInt32();
            } else {
                // Unknown field numbers are skipped, so a message carrying extra fields can still
                // be read.
                reader.SkipField();
            }
        }
        // A zero-length message yields no headers, so the object is created here; otherwise a
        // caller passing null would get null back for valid input.
        if (query == null) {
            query = new SunCounterComparisonQuery();
            ProtoReader.NoteObject(query, reader);
        }
        return query;
    }
    /// <summary>
    /// Only the exact type is accepted; an instance of a subclass goes to ThrowUnexpectedSubtype
    /// instead of being written as this type. No fields follow, so the encoded message is empty.
    /// </summary>
    private static void Write(IsAliveQuery query, ProtoWriter writer) {
        if (query.GetType() != typeof(IsAliveQuery)) {
            ThrowUnexpectedSubtype(typeof(IsAliveQuery), query.GetType());
        }
    }
    private static IsAliveQuery Read(IsAliveQuery query, ProtoReader reader) {
        // IsAliveQuery has no fields, so every header is skipped. The loop only consumes the
        // message and creates the object when at least one field is present.
        while (reader.ReadFieldHeader() > 0) {
            if (query == null) {
                query = new IsAliveQuery();
                ProtoReader.NoteObject(query, reader);
            }
            reader.SkipField();
        }
        if (query == null) {
            query = new IsAliveQuery();
            ProtoReader.NoteObject(query, reader);
        }
        return query;
    }
    /// <summary>
    /// A marker query with the same exact-type check as IsAliveQuery and no fields to emit.
    /// </summary>
    private static void Write(InHandQuery query, ProtoWriter writer) {
        if (query.GetType() != typeof(InHandQuery)) {
            ThrowUnexpectedSubtype(typeof(InHandQuery), query.GetType());
        }
    }
    /// <summary>
    /// Every incoming field is skipped, so any content in the message leaves the returned object as
    /// a plain new InHandQuery.
    /// </summary>
    private static InHandQuery Read(InHandQuery query, ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (query == null) {
                query = new InHandQuery();
                ProtoReader.NoteObject(query, reader);
            }
            reader.SkipField();
        }
        if (query == null) {
            query = new InHandQuery();
            ProtoReader.NoteObject(query, reader);
        }
        return query;
    }
    /// <summary>
    /// Side is always written as field 1, even when it is 0, so the reader always sees the header.
    /// A side of 2 encodes as the bytes 08 02.
    /// </summary>
    private static void Write(AdjacentLaneQuery query, ProtoWriter writer) {
        if (query.GetType() != typeof(AdjacentLaneQuery)) {
            ThrowUnexpectedSubtype(typeof(AdjacentLaneQuery), query.GetType());
        }
        InAdjacentLaneQuery.Direction side = query.Side;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int sideValue = (int)side;
        // This mirrors the range check in Read, so an out-of-range side fails while writing
        // instead of producing data that cannot be read back.
        if (sideValue >= 0 && sideValue <= 2) {
            ProtoWriter.WriteInt32(sideValue, writer);
        } else {
            ProtoWriter.ThrowEnumException(writer, side);
        }
    }
    /// <summary>
    /// Field 1 holds the side as a varint. A message without field 1 leaves Side unchanged on the
    /// returned object.
    /// </summary>
    private static AdjacentLaneQuery Read(AdjacentLaneQuery query, ProtoReader reader) {
        InAdjacentLaneQuery.Direction side = default(InAdjacentLaneQuery.Direction);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (query == null) {
                query = new AdjacentLaneQuery();
                ProtoReader.NoteObject(query, reader);
            }
            if (field == 1) {
                int value = reader.ReadInt32();
                if (value >= 0 && value <= 2) {
                    side = (InAdjacentLaneQuery.Direction)value;
                } else {
                    reader.ThrowEnumException(typeof(InAdjacentLaneQuery.Direction), value);
                }
                // Side is assigned each time field 1 appears, so if the field repeats, the last
                // value wins.
                query.Side = side;
            } else {
                reader.SkipField();
            }
        }
        if (query == null) {
            query = new AdjacentLaneQuery();
            ProtoReader.NoteObject(query, reader);
        }
        return query;
    }
    /// <summary>
    /// A marker query; after the subtype check nothing is written.
    /// </summary>
    private static void Write(TrickQuery query, ProtoWriter writer) {
        if (query.GetType() != typeof(TrickQuery)) {
            ThrowUnexpectedSubtype(typeof(TrickQuery), query.GetType());
        }
    }
    /// <summary>
    /// All fields are skipped; the result depends only on whether the caller supplied an existing
    /// object.
    /// </summary>
    private static TrickQuery Read(TrickQuery query, ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (query == null) {
                query = new TrickQuery();
                ProtoReader.NoteObject(query, reader);
            }
            reader.SkipField();
        }
        if (query == null) {
            query = new TrickQuery();
            ProtoReader.NoteObject(query, reader);
        }
        return query;
    }
    /// <summary>
    /// A marker query; the exact-type check is its only work.
    /// </summary>
    private static void Write(InLaneSameAsLaneQuery query, ProtoWriter writer) {
        if (query.GetType() != typeof(InLaneSameAsLaneQuery)) {
            ThrowUnexpectedSubtype(typeof(InLaneSameAsLaneQuery), query.GetType());
        }
    }
    /// <summary>
    /// All content is skipped in the same way as for the other field-less queries.
    /// </summary>
    private static InLaneSameAsLaneQuery Read(InLaneSameAsLaneQuery query, ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (query == null) {
                query = new InLaneSameAsLaneQuery();
                ProtoReader.NoteObject(query, reader);
            }
            reader.SkipField();
        }
        if (query == null) {
            query = new InLaneSameAsLaneQuery();
            ProtoReader.NoteObject(query, reader);
        }
        return query;
    }
    /// <summary>
    /// This uses the same Direction enum and the same field 1 layout as AdjacentLaneQuery, so the
    /// two types encode their side identically.
    /// </summary>
    private static void Write(InLaneAdjacentToLaneQuery query, ProtoWriter writer) {
        if (query.GetType() != typeof(InLaneAdjacentToLaneQuery)) {
            ThrowUnexpectedSubtype(typeof(InLaneAdjacentToLaneQuery), query.GetType());
        }
        InAdjacentLaneQuery.Direction side = query.Side;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int sideValue = (int)side;
        if (sideValue >= 0 && sideValue <= 2) {
            ProtoWriter.WriteInt32(sideValue, writer);
        } else {
            ProtoWriter.ThrowEnumException(writer, side);
        }
    }
    /// <summary>
    /// Decoding matches AdjacentLaneQuery: field 1 sets Side after the 0 to 2 check, and other
    /// fields are skipped.
    /// </summary>
    private static InLaneAdjacentToLaneQuery Read(InLaneAdjacentToLaneQuery query, ProtoReader reader) {
        InAdjacentLaneQuery.Direction side = default(InAdjacentLaneQuery.Direction);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (query == null) {
                query = new InLaneAdjacentToLaneQuery();
                ProtoReader.NoteObject(query, reader);
            }
            if (field == 1) {
                int value = reader.ReadInt32();
                if (value >= 0 && value <= 2) {
                    side = (InAdjacentLaneQuery.Direction)value;
                } else {
                    reader.ThrowEnumException(typeof(InAdjacentLaneQuery.Direction), value);
                }
                query.Side = side;
            } else {
                reader.SkipField();
            }
        }
        if (query == null) {
            query = new InLaneAdjacentToLaneQuery();
            ProtoReader.NoteObject(query, reader);
        }
        return query;
    }
    /// <summary>
    /// The operator is written as field 1 and DamageTakenValue as field 2, both as varints and both
    /// unconditionally. Operator 2 with damage 5 gives the bytes 08 02 10 05.
    /// </summary>
    private static void Write(DamageTakenComparisonQuery query, ProtoWriter writer) {
        if (query.GetType() != typeof(DamageTakenComparisonQuery)) {
            ThrowUnexpectedSubtype(typeof(DamageTakenComparisonQuery), query.GetType());
        }
        StatComparisonOperator comparisonOperator = query.ComparisonOperator;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int operatorValue = (int)comparisonOperator;
        if (operatorValue >= 0 && operatorValue <= 2) {
            ProtoWriter.WriteInt32(operatorValue, writer);
        } else {
            ProtoWriter.ThrowEnumException(writer, comparisonOperator);
        }
        // A negative damage value still goes through WriteInt32, where a negative int32 varint
        // takes ten bytes on the wire.
        int damageTaken = query.DamageTakenValue;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(damageTaken, writer);
    }
    /// <summary>
    /// Fields may arrive in any order. A message holding only field 2 sets DamageTakenValue and
    /// leaves ComparisonOperator unchanged.
    /// </summary>
    private static DamageTakenComparisonQuery Read(DamageTakenComparisonQuery query, ProtoReader reader) {
        StatComparisonOperator comparisonOperator = default(StatComparisonOperator);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (query == null) {
                query = new DamageTakenComparisonQuery();
                ProtoReader.NoteObject(query, reader);
            }
            if (field == 1) {
                int value = reader.ReadInt32();
                if (value >= 0 && value <= 2) {
                    comparisonOperator = (StatComparisonOperator)value;
                } else {
                    reader.ThrowEnumException(typeof(StatComparisonOperator), value);
                }
                // The assignment is reached only after the value has passed the range check or
                // ThrowEnumException has been called.
                query.ComparisonOperator = comparisonOperator;
            } else if (field == 2) {
                query.DamageTakenValue = reader.ReadInt32();
            } else {
                reader.SkipField();
            }
        }
        if (query == null) {
            query = new DamageTakenComparisonQuery();
            ProtoReader.NoteObject(query, reader);
        }
        return query;
    }
    /// <summary>
    /// A marker query; the encoded message is empty.
    /// </summary>
    private static void Write(PlayerWithEmptyDeckQuery query, ProtoWriter writer) {
        if (query.GetType() != typeof(PlayerWithEmptyDeckQuery)) {
            ThrowUnexpectedSubtype(typeof(PlayerWithEmptyDeckQuery), query.GetType());
        }
    }
    /// <summary>
    /// All fields are skipped, and the empty-message case is covered by the creation step after the
    /// loop.
    /// </summary>
    private static PlayerWithEmptyDeckQuery Read(PlayerWithEmptyDeckQuery query, ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (query == null) {
                query = new PlayerWithEmptyDeckQuery();
                ProtoReader.NoteObject(query, reader);
            }
            reader.SkipField();
        }
        if (query == null) {
            query = new PlayerWithEmptyDeckQuery();
            ProtoReader.NoteObject(query, reader);
        }
        return query;
    }
    /// <summary>
    /// A marker query with only the exact-type check.
    /// </summary>
    private static void Write(IsActiveQuery query, ProtoWriter writer) {
        if (query.GetType() != typeof(IsActiveQuery)) {
            ThrowUnexpectedSubtype(typeof(IsActiveQuery), query.GetType());
        }
    }
    /// <summary>
    /// All fields are skipped; the returned object is either the caller's or a new registered one.
    /// </summary>
    private static IsActiveQuery Read(IsActiveQuery query, ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (query == null) {
                query = new IsActiveQuery();
                ProtoReader.NoteObject(query, reader);
            }
            reader.SkipField();
        }
        if (query == null) {
            query = new IsActiveQuery();
            ProtoReader.NoteObject(query, reader);
        }
        return query;
    }
    /// <summary>
    /// A marker query; nothing is written after the subtype check.
    /// </summary>
    private static void Write(WillTriggerOnDeathEffectsQuery query, ProtoWriter writer) {
        if (query.GetType() != typeof(WillTriggerOnDeathEffectsQuery)) {
            ThrowUnexpectedSubtype(typeof(WillTriggerOnDeathEffectsQuery), query.GetType());
        }
    }
    /// <summary>
    /// Decoding consumes the message without reading any values.
    /// </summary>
    private static WillTriggerOnDeathEffectsQuery Read(WillTriggerOnDeathEffectsQuery query, ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (query == null) {
                query = new WillTriggerOnDeathEffectsQuery();
                ProtoReader.NoteObject(query, reader);
            }
            reader.SkipField();
        }
        if (query == null) {
            query = new WillTriggerOnDeathEffectsQuery();
            ProtoReader.NoteObject(query, reader);
        }
        return query;
    }
    /// <summary>
    /// A marker query; ModifiedAttackQuery carries no serialized fields.
    /// </summary>
    private static void Write(ModifiedAttackQuery query, ProtoWriter writer) {
        if (query.GetType() != typeof(ModifiedAttackQuery)) {
            ThrowUnexpectedSubtype(typeof(ModifiedAttackQuery), query.GetType());
        }
    }
    /// <summary>
    /// All fields are skipped, as for the other field-less queries.
    /// </summary>
    private static ModifiedAttackQuery Read(ModifiedAttackQuery query, ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (query == null) {
                query = new ModifiedAttackQuery();
                ProtoReader.NoteObject(query, reader);
            }
            reader.SkipField();
        }
        if (query == null) {
            query = new ModifiedAttackQuery();
            ProtoReader.NoteObject(query, reader);
        }
        return query;
    }
    /// <summary>
    /// A marker query; ModifiedHealthQuery carries no serialized fields.
    /// </summary>
    private static void Write(ModifiedHealthQuery query, ProtoWriter writer) {
        if (query.GetType() != typeof(ModifiedHealthQuery)) {
            ThrowUnexpectedSubtype(typeof(ModifiedHealthQuery), query.GetType());
        }
    }
    /// <summary>
    /// The same skip-all pattern: a new object is created and noted on the first header or after an
    /// empty loop.
    /// </summary>
    private static ModifiedHealthQuery Read(ModifiedHealthQuery query, ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (query == null) {
                query = new ModifiedHealthQuery();
                ProtoReader.NoteObject(query, reader);
            }
            reader.SkipField();
        }
        if (query == null) {
            query = new ModifiedHealthQuery();
            ProtoReader.NoteObject(query, reader);
        }
        return query;
    }
}
