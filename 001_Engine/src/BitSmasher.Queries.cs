using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// Read/Write pieces of BitSmasher for the queries (keys 0 to 47): CompositeQuery nests CompositeAllQuery (1) and CompositeAnyQuery (2)
/// ahead of its own children list; SunCounterComparisonQuery's writer follows the reader in BitSmasher.StateQueries.cs.
/// A type keeps the field numbers the other pieces use for it; where no piece names one, its subtypes
/// take 1 to n in key order and its own members follow in declaration order. Value members are
/// always written, null references never; repeated fields read both packed and unpacked data.
/// </summary>
public sealed partial class BitSmasher : TypeModel
{
    /// <summary>
    /// Writes the subtype marker first and the shared children after it, so a reader sees field 1
    /// or 2 before any field 3 and can settle the concrete type before it adds children. Example: a
    /// CompositeAllQuery with two children comes out as 0x0A 0x00 (field 1, empty body), then two
    /// 0x1A length-prefixed entries.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.CompositeQuery value, ProtoWriter writer)
    {
        // A new subclass of CompositeQuery needs its own branch and field number here and a
        // matching case in Read, or it reaches the throw below.
        if (value is global::BravoNor.Engine.Queries.CompositeAllQuery)
        {
            // Header 0x0A: field 1, length-delimited.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // The subtype body is the same object already being written, not a new child, so no
            // instance is handed to the sub-item.
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Queries.CompositeAllQuery)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Queries.CompositeAnyQuery)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Queries.CompositeAnyQuery)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Queries.CompositeQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.CompositeQuery), value.GetType());
        }
        // A null list writes nothing. Null entries are dropped, so a list [a, null, b] reads back
        // as [a, b] with later indexes shifted down by one.
        global::System.Collections.Generic.List<global::BravoNor.Engine.EntityQuery> queries = value.Queries;
        if (queries != null)
        {
            foreach (global::BravoNor.Engine.EntityQuery item in queries)
            {
                if (item != null)
                {
                    // Header 0x1A: field 3, length-delimited, once per non-null child.
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    // The child instance is passed so the writer can follow nesting depth for its
                    // recursion check.
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
    /// <summary>
    /// Reads into the given instance or builds one from the subtype marker. A bare CompositeQuery
    /// is never constructed here, so with a null value the first field must be 1 or 2 or it throws.
    /// Use the returned reference: it can be a different object from the one passed in.
    /// </summary>
    private static global::BravoNor.Engine.Queries.CompositeQuery Read(global::BravoNor.Engine.Queries.CompositeQuery value, ProtoReader source)
    {
        int field;
        // A header of zero means the end of this message or sub-item.
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // An existing instance of the wrong subtype is swapped for a new
                    // CompositeAllQuery. Merge carries the old instance's serialized state into
                    // the replacement, so children read before the marker are not lost.
                    if (value != null && !(value is global::BravoNor.Engine.Queries.CompositeAllQuery))
                    {
                        global::BravoNor.Engine.Queries.CompositeAllQuery created = new global::BravoNor.Engine.Queries.CompositeAllQuery();
                        // The replacement is registered with the reader before the merge, so
                        // reference tracking points at it and not at the discarded object.
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Queries.CompositeQuery)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // With a null value the cast passes null through, and the subtype reader
                        // creates the instance even from an empty body.
                        value = Read((global::BravoNor.Engine.Queries.CompositeAllQuery)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 2:
                    if (value != null && !(value is global::BravoNor.Engine.Queries.CompositeAnyQuery))
                    {
                        global::BravoNor.Engine.Queries.CompositeAnyQuery created = new global::BravoNor.Engine.Queries.CompositeAnyQuery();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Queries.CompositeQuery)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Queries.CompositeAnyQuery)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 3:
                    // Children need an instance to attach to. A field 3 arriving before any field
                    // 1 or 2, with nothing passed in, throws.
                    if (value == null)
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Queries.CompositeQuery));
                    }
                    {
                        // Children are appended to the existing list, never replacing it, so
                        // reading into an instance that already holds queries adds to them. Each
                        // entry is read from default, so no earlier child object is reused.
                        global::System.Collections.Generic.List<global::BravoNor.Engine.EntityQuery> queries = value.Queries;
                        global::BravoNor.Engine.EntityQuery item = default(global::BravoNor.Engine.EntityQuery);
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        item = Read(default(global::BravoNor.Engine.EntityQuery), source);
                        ProtoReader.EndSubItem(token, source);
                        queries.Add(item);
                    }
                    break;
                default:
                    // Unknown fields also need an instance, since no bare CompositeQuery can be
                    // built to receive them.
                    if (value == null)
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Queries.CompositeQuery));
                    }
                    source.SkipField();
                    break;
            }
        }
        // An empty message with no instance passed in throws here, while the other readers return
        // a default object.
        if (value == null)
        {
            TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Queries.CompositeQuery));
        }
        return value;
    }
    /// <summary>
    /// LaneType is checked against 0 to 3 on both write and read. A new enum member needs both
    /// bounds widened, or it throws on write. The value is written even when 0, so a read always
    /// overwrites TerrainType.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.OnTerrainQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.OnTerrainQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.OnTerrainQuery), value.GetType());
        }
        global::BravoNor.Engine.Components.LaneType terrainType = value.TerrainType;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // Any int can be cast to an enum in C#, so this check is what keeps an undefined value
        // such as (LaneType)7 off the wire. Example: TerrainType 2 is written as header 0x08 then
        // 0x02.
        int terrainTypeWire = (int)terrainType;
        if (terrainTypeWire >= 0 && terrainTypeWire <= 3)
        {
            ProtoWriter.WriteInt32(terrainTypeWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, terrainType);
        }
    }
    private static global::BravoNor.Engine.Queries.OnTerrainQuery Read(global::BravoNor.Engine.Queries.OnTerrainQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // Created lazily so that an instance passed in is filled in place, not replaced. Every
            // leaf reader below has this shape: the instance is made on the first field and noted
            // for reference tracking, unknown fields are skipped, and an empty message still
            // yields a default instance.
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.OnTerrainQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        int wire = source.ReadInt32();
                        // A value outside 0 to 3, from newer or damaged data, throws instead of
                        // storing an undefined LaneType.
                        if (wire >= 0 && wire <= 3)
                        {
                            value.TerrainType = (global::BravoNor.Engine.Components.LaneType)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.LaneType), wire);
                        }
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // Reached only for an empty message with no instance passed in; the result then carries
        // constructor defaults.
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.OnTerrainQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// A null Query is left out. Reading such data leaves Query as the constructor set it, so null
    /// and unset look the same on the wire.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.NotQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.NotQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.NotQuery), value.GetType());
        }
        global::BravoNor.Engine.EntityQuery query = value.Query;
        if (query != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(query, writer);
            Write(query, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    private static global::BravoNor.Engine.Queries.NotQuery Read(global::BravoNor.Engine.Queries.NotQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.NotQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // The inner query is read into the current Query, not a fresh one, so on
                        // an existing instance its fields are merged. The returned reference is
                        // stored because a reader may hand back a different object.
                        value.Query = Read(value.Query, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.NotQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Carries no members: the writer only rejects subclasses and leaves the body empty.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.EffectSourceQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.EffectSourceQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.EffectSourceQuery), value.GetType());
        }
    }
    /// <summary>
    /// Has no fields of its own. Every incoming field is skipped, so data with extra fields still
    /// reads.
    /// </summary>
    private static global::BravoNor.Engine.Queries.EffectSourceQuery Read(global::BravoNor.Engine.Queries.EffectSourceQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.EffectSourceQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.EffectSourceQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery Read(global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery Read(global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Only the exact type is accepted. A derived class would be written as its base and read back
    /// as one, so it throws instead.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.OpponentQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.OpponentQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.OpponentQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.OpponentQuery Read(global::BravoNor.Engine.Queries.OpponentQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.OpponentQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.OpponentQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.SelfQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.SelfQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.SelfQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.SelfQuery Read(global::BravoNor.Engine.Queries.SelfQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.SelfQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.SelfQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery Read(global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// The component type travels as a string field and is resolved by name on reading. Renaming or
    /// moving a component class breaks data already written. A null type is omitted and leaves
    /// ComponentType as constructed on read.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.HasComponentQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.HasComponentQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.HasComponentQuery), value.GetType());
        }
        global::System.Type componentType = value.ComponentType;
        if (componentType != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteType(componentType, writer);
        }
    }
    private static global::BravoNor.Engine.Queries.HasComponentQuery Read(global::BravoNor.Engine.Queries.HasComponentQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.HasComponentQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.ComponentType = source.ReadType();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.HasComponentQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.InLaneQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.InLaneQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.InLaneQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.InLaneQuery Read(global::BravoNor.Engine.Queries.InLaneQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.InLaneQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.InLaneQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Written as an empty message like the other member-less queries. The reader still returns a
    /// NullQuery instance for an empty body, not a null reference.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.NullQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.NullQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.NullQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.NullQuery Read(global::BravoNor.Engine.Queries.NullQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.NullQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.NullQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.TargetQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.TargetQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.TargetQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.TargetQuery Read(global::BravoNor.Engine.Queries.TargetQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.TargetQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.TargetQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.ZeroHealthQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.ZeroHealthQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.ZeroHealthQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.ZeroHealthQuery Read(global::BravoNor.Engine.Queries.ZeroHealthQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.ZeroHealthQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.ZeroHealthQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// LaneIndex is always written, 0 included (0x08 0x00). A negative index such as -1 takes ten
    /// bytes after the header, since int32 varints are sign-extended to 64 bits.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.LaneOfIndexQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.LaneOfIndexQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.LaneOfIndexQuery), value.GetType());
        }
        int laneIndex = value.LaneIndex;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(laneIndex, writer);
    }
    private static global::BravoNor.Engine.Queries.LaneOfIndexQuery Read(global::BravoNor.Engine.Queries.LaneOfIndexQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.LaneOfIndexQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        // No range check: any int32, negative included, is stored as read.
                        value.LaneIndex = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.LaneOfIndexQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Same wire shape as HasComponentQuery: field 1 holds the type name and is omitted when null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.LacksComponentQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.LacksComponentQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.LacksComponentQuery), value.GetType());
        }
        global::System.Type componentType = value.ComponentType;
        if (componentType != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteType(componentType, writer);
        }
    }
    private static global::BravoNor.Engine.Queries.LacksComponentQuery Read(global::BravoNor.Engine.Queries.LacksComponentQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.LacksComponentQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.ComponentType = source.ReadType();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.LacksComponentQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.WillTriggerEffectsQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.WillTriggerEffectsQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.WillTriggerEffectsQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.WillTriggerEffectsQuery Read(global::BravoNor.Engine.Queries.WillTriggerEffectsQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.WillTriggerEffectsQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.WillTriggerEffectsQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.FighterQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.FighterQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.FighterQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.FighterQuery Read(global::BravoNor.Engine.Queries.FighterQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.FighterQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.FighterQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery Read(global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.OpenLaneQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.OpenLaneQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.OpenLaneQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.OpenLaneQuery Read(global::BravoNor.Engine.Queries.OpenLaneQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.OpenLaneQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.OpenLaneQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.SubtypeQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.SubtypeQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.SubtypeQuery), value.GetType());
        }
        // Subtype is a plain int, not an enum, so any value round-trips with no range check.
        int subtype = value.Subtype;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(subtype, writer);
    }
    private static global::BravoNor.Engine.Queries.SubtypeQuery Read(global::BravoNor.Engine.Queries.SubtypeQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.SubtypeQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.Subtype = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.SubtypeQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// A null tag is omitted, and reading such data leaves Tag as constructed.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.CustomTagQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.CustomTagQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.CustomTagQuery), value.GetType());
        }
        string tag = value.Tag;
        if (tag != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tag, writer);
        }
    }
    private static global::BravoNor.Engine.Queries.CustomTagQuery Read(global::BravoNor.Engine.Queries.CustomTagQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.CustomTagQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.Tag = source.ReadString();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.CustomTagQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.SameLaneQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.SameLaneQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.SameLaneQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.SameLaneQuery Read(global::BravoNor.Engine.Queries.SameLaneQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.SameLaneQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.SameLaneQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.InSameLaneQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.InSameLaneQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.InSameLaneQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.InSameLaneQuery Read(global::BravoNor.Engine.Queries.InSameLaneQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.InSameLaneQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.InSameLaneQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.SameLaneAsTargetQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.SameLaneAsTargetQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.SameLaneAsTargetQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.SameLaneAsTargetQuery Read(global::BravoNor.Engine.Queries.SameLaneAsTargetQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.SameLaneAsTargetQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.SameLaneAsTargetQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.KilledByMeQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.KilledByMeQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.KilledByMeQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.KilledByMeQuery Read(global::BravoNor.Engine.Queries.KilledByMeQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.KilledByMeQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.KilledByMeQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Direction accepts only the wire values 0 to 2 on both sides. Side is written even when 0.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.InAdjacentLaneQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.InAdjacentLaneQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.InAdjacentLaneQuery), value.GetType());
        }
        global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction side = value.Side;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int sideWire = (int)side;
        if (sideWire >= 0 && sideWire <= 2)
        {
            ProtoWriter.WriteInt32(sideWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, side);
        }
    }
    private static global::BravoNor.Engine.Queries.InAdjacentLaneQuery Read(global::BravoNor.Engine.Queries.InAdjacentLaneQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.InAdjacentLaneQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        int wire = source.ReadInt32();
                        if (wire >= 0 && wire <= 2)
                        {
                            value.Side = (global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction), wire);
                        }
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.InAdjacentLaneQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.InFrontSameLaneQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.InFrontSameLaneQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.InFrontSameLaneQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.InFrontSameLaneQuery Read(global::BravoNor.Engine.Queries.InFrontSameLaneQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.InFrontSameLaneQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.InFrontSameLaneQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.BehindSameLaneQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.BehindSameLaneQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.BehindSameLaneQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.BehindSameLaneQuery Read(global::BravoNor.Engine.Queries.BehindSameLaneQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.BehindSameLaneQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.BehindSameLaneQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.InUnopposedLaneQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.InUnopposedLaneQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.InUnopposedLaneQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.InUnopposedLaneQuery Read(global::BravoNor.Engine.Queries.InUnopposedLaneQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.InUnopposedLaneQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.InUnopposedLaneQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Queries.SourceQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.SourceQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.SourceQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.SourceQuery Read(global::BravoNor.Engine.Queries.SourceQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.SourceQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.SourceQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// The operator goes in field 1 and the threshold in field 2. Both are always written, and the
    /// reader takes them in either order. The 0 to 2 operator bound is repeated in
    /// HealthComparisonQuery and SunCounterComparisonQuery, so a new StatComparisonOperator value
    /// needs every one of these writers and readers widened.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.AttackComparisonQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.AttackComparisonQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.AttackComparisonQuery), value.GetType());
        }
        global::BravoNor.Engine.Queries.StatComparisonOperator comparisonOperator = value.ComparisonOperator;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int comparisonOperatorWire = (int)comparisonOperator;
        if (comparisonOperatorWire >= 0 && comparisonOperatorWire <= 2)
        {
            ProtoWriter.WriteInt32(comparisonOperatorWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, comparisonOperator);
        }
        // Example: operator 1 and AttackValue 3 give 0x08 0x01 0x10 0x03.
        int attackValue = value.AttackValue;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(attackValue, writer);
    }
    private static global::BravoNor.Engine.Queries.AttackComparisonQuery Read(global::BravoNor.Engine.Queries.AttackComparisonQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.AttackComparisonQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        int wire = source.ReadInt32();
                        if (wire >= 0 && wire <= 2)
                        {
                            value.ComparisonOperator = (global::BravoNor.Engine.Queries.StatComparisonOperator)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Queries.StatComparisonOperator), wire);
                        }
                    }
                    break;
                case 2:
                    {
                        // No range check: negative thresholds are stored as read.
                        value.AttackValue = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.AttackComparisonQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Same layout as AttackComparisonQuery, with HealthValue in field 2.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.HealthComparisonQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.HealthComparisonQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.HealthComparisonQuery), value.GetType());
        }
        global::BravoNor.Engine.Queries.StatComparisonOperator comparisonOperator = value.ComparisonOperator;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int comparisonOperatorWire = (int)comparisonOperator;
        if (comparisonOperatorWire >= 0 && comparisonOperatorWire <= 2)
        {
            ProtoWriter.WriteInt32(comparisonOperatorWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, comparisonOperator);
        }
        int healthValue = value.HealthValue;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(healthValue, writer);
    }
    private static global::BravoNor.Engine.Queries.HealthComparisonQuery Read(global::BravoNor.Engine.Queries.HealthComparisonQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.HealthComparisonQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        int wire = source.ReadInt32();
                        if (wire >= 0 && wire <= 2)
                        {
                            value.ComparisonOperator = (global::BravoNor.Engine.Queries.StatComparisonOperator)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Queries.StatComparisonOperator), wire);
                        }
                    }
                    break;
                case 2:
                    {
                        value.HealthValue = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.HealthComparisonQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Field 1 holds the operator and field 2 SunCounterValue. Its reader in
    /// BitSmasher.StateQueries.cs must keep both numbers and the 0 to 2 operator bound.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.SunCounterComparisonQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.SunCounterComparisonQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.SunCounterComparisonQuery), value.GetType());
        }
        global::BravoNor.Engine.Queries.StatComparisonOperator comparisonOperator = value.ComparisonOperator;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int comparisonOperatorWire = (int)comparisonOperator;
        if (comparisonOperatorWire >= 0 && comparisonOperatorWire <= 2)
        {
            ProtoWriter.WriteInt32(comparisonOperatorWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, comparisonOperator);
        }
        int sunCounterValue = value.SunCounterValue;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(sunCounterValue, writer);
    }
    /// <summary>
    /// Emits an empty body. The children belong to CompositeQuery and are written by its writer
    /// after this nested message, as field 3 of the outer one.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.CompositeAllQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.CompositeAllQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.CompositeAllQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.CompositeAllQuery Read(global::BravoNor.Engine.Queries.CompositeAllQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.CompositeAllQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        // This is the usual path for this type: the nested body carries no fields, so the loop
        // never runs and the instance is made here.
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.CompositeAllQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Like CompositeAllQuery, the body is empty and the children are written by the CompositeQuery
    /// writer.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Queries.CompositeAnyQuery value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Queries.CompositeAnyQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.CompositeAnyQuery), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Queries.CompositeAnyQuery Read(global::BravoNor.Engine.Queries.CompositeAnyQuery value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Queries.CompositeAnyQuery();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Queries.CompositeAnyQuery();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
}
