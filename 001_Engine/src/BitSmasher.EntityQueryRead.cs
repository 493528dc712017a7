/*
 * Builds one EntityQuery from a protobuf-net stream, choosing its concrete subclass from field
 * numbers. The loop reads field headers from the current item, and each known number leads to a
 * nested sub-item that the matching subclass's Read overload fills. The instance variable is the
 * only state carried between iterations. When a later field names a different subclass than the
 * object built so far, a new object of that subclass is created, registered with the reader and
 * filled from the old one through ProtoReader.Merge, and only then is its own data read. Unknown
 * fields are skipped once an object exists.
 */
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class BitSmasher : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Reads one EntityQuery whose concrete kind is given by a field number. Each of fields 1 to
    /// 47, except 23, names one subclass in BravoNor.Engine.Queries and wraps that subclass's own
    /// data as a nested item. The passed instance may be null or an existing query to read into.
    /// The returned object can differ from the one passed in, so callers must use the return value
    /// rather than the argument.
    /// </summary>
    private static global::BravoNor.Engine.EntityQuery Read(global::BravoNor.Engine.EntityQuery instance, global::ProtoBuf.ProtoReader source) {
        // Holds the field number of the header most recently read. Every decision in the loop is
        // keyed on this value alone; the wire type is left for the nested reads or SkipField to
        // deal with.
        int num;
        // ReadFieldHeader returns 0 once the current item or stream has no more fields, which ends
        // the loop. One call to this method therefore consumes every field of one EntityQuery
        // item, in the order they appear on the wire.
        while ((num = source.ReadFieldHeader()) > 0) {
            // Shared by all cases. Each case fills it from StartSubItem and hands the same value
            // to EndSubItem for that same sub-item, so a token never spans two sub-items or two
            // loop iterations.
            global::ProtoBuf.SubItemToken token;
            // Fields 1 to 47, except 23, each map to one subclass, and any other number falls to
            // default. A field may occur more than once. Each occurrence runs its case again
            // against whatever object instance holds at that moment.
            switch (num) {
                case 1:
                    // Field 1 does not convert like the other cases. If an existing object is of
                    // another subclass, it goes to ThrowCannotCreateInstance for CompositeQuery,
                    // which raises a ProtoException. A CompositeQuery is therefore only read when
                    // instance is null or already a CompositeQuery.
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.CompositeQuery)) {
                        global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Queries.CompositeQuery));
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, null);
                    }
                    // Enters the nested item that carries the CompositeQuery's own fields. The
                    // token records where that item ends, so the nested Read stops at its boundary
                    // instead of running into this item's later fields.
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // A cast of null to CompositeQuery succeeds and passes null, so creating the
                    // object on a null start is left to the CompositeQuery overload. The result is
                    // stored back because that overload returns the object this loop continues
                    // with.
                    instance = Read((global::BravoNor.Engine.Queries.CompositeQuery)instance, source);
                    // Must follow the nested Read. It checks that the sub-item has been consumed
                    // and restores the outer item's bounds, so the next ReadFieldHeader reads this
                    // EntityQuery's fields again.
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 2:
                    // Only an existing object of a different subclass needs converting. Null skips
                    // this block and goes straight to the nested Read. An object that already is
                    // an OnTerrainQuery is read into in place.
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.OnTerrainQuery)) {
                        // The replacement object for the conversion, built with the subclass's
                        // parameterless constructor before any of its data is known.
                        var created = new global::BravoNor.Engine.Queries.OnTerrainQuery();
                        // Registers the new object with the reader's object tracking before Merge
                        // or the nested Read touch it. It is therefore known to the reader before
                        // any of its contents are read.
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        // Merge runs the old object through the reader's model into the new
                        // OnTerrainQuery, so state the old object already held carries over to the
                        // new subclass. From here on the old object is no longer referenced by
                        // this method.
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    // Entered only after any conversion has happened. The sub-item's data
                    // therefore always lands in an object of the subclass that field 2 names,
                    // never in the object it replaced.
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // Trace: with a null start, field 2 arrives and then field 7. Field 2 passes
                    // null here and keeps what this overload returns. Field 7 then finds an
                    // OnTerrainQuery, creates an OpponentQuery, merges into it and reads into it.
                    // The caller receives the OpponentQuery.
                    instance = Read((global::BravoNor.Engine.Queries.OnTerrainQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 3:
                    // The is test also accepts subclasses. An object whose class derives from
                    // NotQuery is read into in place rather than replaced by a plain NotQuery.
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.NotQuery)) {
                        var created = new global::BravoNor.Engine.Queries.NotQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.NotQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 4:
                    // Field numbers act as subtype tags. Field 4 always leads to
                    // EffectSourceQuery, so a stream that uses a different number for this class
                    // would be read as whichever class that number maps to here.
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.EffectSourceQuery)) {
                        var created = new global::BravoNor.Engine.Queries.EffectSourceQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.EffectSourceQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 5:
                    // The replacement is made whenever the classes differ, even if the old object
                    // holds no data yet. Every change of subclass within one item costs one new
                    // object and one Merge pass.
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery)) {
                        var created = new global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // On this path instance is null, already this class, or the object just built
                    // and merged. The cast succeeds in the null and already-this-class cases.
                    instance = Read((global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 6:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery)) {
                        var created = new global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 7:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.OpponentQuery)) {
                        var created = new global::BravoNor.Engine.Queries.OpponentQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.OpponentQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 8:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.SelfQuery)) {
                        var created = new global::BravoNor.Engine.Queries.SelfQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.SelfQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 9:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery)) {
                        var created = new global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 10:
                    // A second field 10 finds instance already a HasComponentQuery. It skips this
                    // block and passes the same object to the nested Read again, so no new object
                    // is created for repeated fields.
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.HasComponentQuery)) {
                        var created = new global::BravoNor.Engine.Queries.HasComponentQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.HasComponentQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 11:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.InLaneQuery)) {
                        var created = new global::BravoNor.Engine.Queries.InLaneQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.InLaneQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 12:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.NullQuery)) {
                        var created = new global::BravoNor.Engine.Queries.NullQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.NullQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 13:
                    // Fields need not arrive in numeric order. Each header is handled on its own,
                    // so field 13 may come before or after field 2. Apart from field 1's
                    // exception, the later of the two decides the final class.
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.TargetQuery)) {
                        var created = new global::BravoNor.Engine.Queries.TargetQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.TargetQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 14:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.ZeroHealthQuery)) {
                        var created = new global::BravoNor.Engine.Queries.ZeroHealthQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.ZeroHealthQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 15:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.LaneOfIndexQuery)) {
                        var created = new global::BravoNor.Engine.Queries.LaneOfIndexQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.LaneOfIndexQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 16:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.LacksComponentQuery)) {
                        var created = new global::BravoNor.Engine.Queries.LacksComponentQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.LacksComponentQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 17:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.WillTriggerEffectsQuery)) {
                        var created = new global::BravoNor.Engine.Queries.WillTriggerEffectsQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.WillTriggerEffectsQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 18:
                    // Conversion applies to the first field too. A caller that passes, say, a
                    // SelfQuery and a stream that starts with field 18 gets back a new
                    // FighterQuery filled from that SelfQuery, not the object it passed.
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.FighterQuery)) {
                        var created = new global::BravoNor.Engine.Queries.FighterQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.FighterQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 19:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery)) {
                        var created = new global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 20:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.OpenLaneQuery)) {
                        var created = new global::BravoNor.Engine.Queries.OpenLaneQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.OpenLaneQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 21:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.SubtypeQuery)) {
                        var created = new global::BravoNor.Engine.Queries.SubtypeQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.SubtypeQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 22:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.CustomTagQuery)) {
                        var created = new global::BravoNor.Engine.Queries.CustomTagQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.CustomTagQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                // Field 23 has no case, so it reaches default. It is skipped if an object already
                // exists, and it raises the cannot-create error if it is met while instance is
                // still null.
                case 24:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.SameLaneQuery)) {
                        var created = new global::BravoNor.Engine.Queries.SameLaneQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.SameLaneQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 25:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.InSameLaneQuery)) {
                        var created = new global::BravoNor.Engine.Queries.InSameLaneQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.InSameLaneQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 26:
                    // When the caller passes a SameLaneAsTargetQuery and the item holds field 26,
                    // this block is skipped. Nothing new is created here, and the caller's own
                    // object goes to the nested Read.
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.SameLaneAsTargetQuery)) {
                        var created = new global::BravoNor.Engine.Queries.SameLaneAsTargetQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.SameLaneAsTargetQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 27:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.KilledByMeQuery)) {
                        var created = new global::BravoNor.Engine.Queries.KilledByMeQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.KilledByMeQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 28:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.InAdjacentLaneQuery)) {
                        var created = new global::BravoNor.Engine.Queries.InAdjacentLaneQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.InAdjacentLaneQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 29:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.InFrontSameLaneQuery)) {
                        var created = new global::BravoNor.Engine.Queries.InFrontSameLaneQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.InFrontSameLaneQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 30:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.BehindSameLaneQuery)) {
                        var created = new global::BravoNor.Engine.Queries.BehindSameLaneQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.BehindSameLaneQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 31:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.InUnopposedLaneQuery)) {
                        var created = new global::BravoNor.Engine.Queries.InUnopposedLaneQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.InUnopposedLaneQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 32:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.SourceQuery)) {
                        var created = new global::BravoNor.Engine.Queries.SourceQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.SourceQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 33:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.AttackComparisonQuery)) {
                        var created = new global::BravoNor.Engine.Queries.AttackComparisonQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.AttackComparisonQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 34:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.HealthComparisonQuery)) {
                        var created = new global::BravoNor.Engine.Queries.HealthComparisonQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.HealthComparisonQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 35:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.SunCounterComparisonQuery)) {
                        var created = new global::BravoNor.Engine.Queries.SunCounterComparisonQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.SunCounterComparisonQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 36:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.IsAliveQuery)) {
                        var created = new global::BravoNor.Engine.Queries.IsAliveQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.IsAliveQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 37:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.InHandQuery)) {
                        var created = new global::BravoNor.Engine.Queries.InHandQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.InHandQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 38:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.AdjacentLaneQuery)) {
                        var created = new global::BravoNor.Engine.Queries.AdjacentLaneQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.AdjacentLaneQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 39:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.TrickQuery)) {
                        var created = new global::BravoNor.Engine.Queries.TrickQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.TrickQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 40:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.InLaneSameAsLaneQuery)) {
                        var created = new global::BravoNor.Engine.Queries.InLaneSameAsLaneQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.InLaneSameAsLaneQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 41:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.InLaneAdjacentToLaneQuery)) {
                        var created = new global::BravoNor.Engine.Queries.InLaneAdjacentToLaneQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.InLaneAdjacentToLaneQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 42:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.DamageTakenComparisonQuery)) {
                        var created = new global::BravoNor.Engine.Queries.DamageTakenComparisonQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.DamageTakenComparisonQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 43:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.PlayerWithEmptyDeckQuery)) {
                        var created = new global::BravoNor.Engine.Queries.PlayerWithEmptyDeckQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.PlayerWithEmptyDeckQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 44:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.IsActiveQuery)) {
                        var created = new global::BravoNor.Engine.Queries.IsActiveQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.IsActiveQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 45:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.WillTriggerOnDeathEffectsQuery)) {
                        var created = new global::BravoNor.Engine.Queries.WillTriggerOnDeathEffectsQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.WillTriggerOnDeathEffectsQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                case 46:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.ModifiedAttackQuery)) {
                        var created = new global::BravoNor.Engine.Queries.ModifiedAttackQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.ModifiedAttackQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                // 47 is the highest number handled. Field 48 and above, like 23 and any number not
                // listed, take the default branch.
                case 47:
                    if (instance != null && !(instance is global::BravoNor.Engine.Queries.ModifiedHealthQuery)) {
                        var created = new global::BravoNor.Engine.Queries.ModifiedHealthQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(source, instance, created);
                    }
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    instance = Read((global::BravoNor.Engine.Queries.ModifiedHealthQuery)instance, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    break;
                // Handles every field number without a case: 23, anything above 47 and anything
                // not listed.
                default:
                    // With no object yet there is nothing to keep the field on, so the error is
                    // raised before skipping. An item whose first field is 23 fails with a null
                    // start. An item with field 5 and then field 23 reads field 5 and skips 23.
                    if (instance == null) global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.EntityQuery));
                    // Discards the unknown field's payload according to its wire type, so the next
                    // ReadFieldHeader starts at the following field. The skipped data is not kept
                    // on the object.
                    source.SkipField();
                    break;
            }
        }
        // Reached with null when the item held no fields and the caller passed null. A non-null
        // argument with an empty item passes this check and is returned unchanged.
        if (instance == null) global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.EntityQuery));
        // Holds either the caller's object or the object that the last subtype field's nested Read
        // returned, depending on whether any subtype field appeared in the item.
        return instance;
    }
}
