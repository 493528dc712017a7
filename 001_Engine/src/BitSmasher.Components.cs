using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// Read/Write pieces of BitSmasher for Component (key 218), the subtype root of every component, and the components of keys 49 to 114.
/// Component nests each direct subtype under its own field, numbered in key order; classes are tested
/// before the Condition, Terrain and EffectDescriptor interfaces, so a MarkerComponent that is also a
/// Condition goes under MarkerComponent, as the MarkerComponent pieces expect.
/// A type keeps the field numbers the other pieces use for it; where no piece names one, its subtypes
/// take 1 to n in key order and its own members follow in declaration order. Value members are
/// always written, null references never; repeated fields read both packed and unpacked data.
/// </summary>
public sealed partial class BitSmasher : TypeModel
{
    /// <summary>
    /// Only EffectValueCondition has a field here, under 1. Any other runtime type throws, unless
    /// it is exactly Condition, which writes an empty message.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Condition value, ProtoWriter writer)
    {
        if (value is global::BravoNor.Engine.Components.EffectValueCondition)
        {
            // Tag 0x0A: field 1, length-delimited. Its length prefix is filled in when the
            // sub-item ends.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EffectValueCondition)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Components.Condition))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Condition), value.GetType());
        }
    }
    /// <summary>
    /// Reads a Condition. Only field 1 can supply an instance, as an EffectValueCondition. An empty
    /// message throws, and so does an unknown field seen while value is null, since Condition is
    /// never created here.
    /// </summary>
    private static global::BravoNor.Engine.Components.Condition Read(global::BravoNor.Engine.Components.Condition value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // A value of another class came from the caller. Merge moves its state into a
                    // new EffectValueCondition, which replaces it.
                    if (value != null && !(value is global::BravoNor.Engine.Components.EffectValueCondition))
                    {
                        global::BravoNor.Engine.Components.EffectValueCondition created = new global::BravoNor.Engine.Components.EffectValueCondition();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.Condition)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // With value null, the EffectValueCondition reader creates the instance
                        // itself.
                        value = Read((global::BravoNor.Engine.Components.EffectValueCondition)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                default:
                    if (value == null)
                    {
                        // Unknown data before any instance exists cannot be kept, so it throws.
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Condition));
                    }
                    // Once an instance exists, unknown fields are skipped so that newer data still
                    // loads.
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            // No field 1 and no instance passed in: throws instead of returning null.
            TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Condition));
        }
        return value;
    }
    /// <summary>
    /// Writes a Lane: one field-1 entry per map pair, then CombatOrderIndex. Dictionary enumeration
    /// order is unspecified, so the bytes can differ between runs for the same map, while the map
    /// read back is the same.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Lane value, ProtoWriter writer)
    {
        // Only the exact class is accepted. A subclass has no field of its own under Component, so
        // writing it as a Lane would drop its extra members.
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Lane))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Lane), value.GetType());
        }
        // A null map and an empty map both write nothing.
        global::System.Collections.Generic.Dictionary<int, global::System.Collections.Generic.List<int>> playerToFighterMap = value.PlayerToFighterMap;
        if (playerToFighterMap != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>> item in playerToFighterMap)
            {
                // Each pair is a separate nested message under field 1. The pair writer lays out
                // key and value inside it.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        int combatOrderIndex = value.CombatOrderIndex;
        // Written even at 0, as the two bytes 0x10 00.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(combatOrderIndex, writer);
    }
    /// <summary>
    /// Reads a Lane. The instance is created on the first field, or at the end for an empty
    /// message, so a present but empty message still gives a new Lane.
    /// </summary>
    private static global::BravoNor.Engine.Components.Lane Read(global::BravoNor.Engine.Components.Lane value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // The instance is made before the switch, so unknown fields are skipped into a real
            // object rather than throwing.
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Lane();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        // Pairs are added to the map the Lane already has. Reading into an
                        // existing Lane merges entries instead of clearing them.
                        global::System.Collections.Generic.Dictionary<int, global::System.Collections.Generic.List<int>> playerToFighterMap = value.PlayerToFighterMap;
                        global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>> item = default(global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>>);
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Each pair is read from a fresh default, so no state carries over from
                        // one entry to the next.
                        item = Read(default(global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>>), source);
                        ProtoReader.EndSubItem(token, source);
                        // The indexer, unlike Add, lets a key repeated in the stream keep its last
                        // value instead of throwing.
                        playerToFighterMap[item.Key] = item.Value;
                    }
                    break;
                case 2:
                    {
                        value.CombatOrderIndex = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // An empty message still gives a new Lane with its starting values.
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.Lane();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Terrain has no members here. An exact Terrain writes an empty message; any other runtime
    /// type throws.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Terrain value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Terrain))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Terrain), value.GetType());
        }
    }
    /// <summary>
    /// Reads a Terrain that the caller already holds, skipping every field. A Terrain is never
    /// created: with value null, the first field throws, and so does an empty message.
    /// </summary>
    private static global::BravoNor.Engine.Components.Terrain Read(global::BravoNor.Engine.Components.Terrain value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                // This check runs before the skip, so even unknown data cannot be read without an
                // existing instance.
                TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Terrain));
            }
            switch (field)
            {
                default:
                    // Terrain has no fields of its own here, so everything is skipped. Data from a
                    // newer writer is ignored, not rejected.
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Terrain));
        }
        return value;
    }
    /// <summary>
    /// Writes DamageEffectDescriptor with DamageAmount under field 1. A damage of 2 encodes as 0x08
    /// 02; a negative amount takes eleven bytes.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DamageEffectDescriptor value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DamageEffectDescriptor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DamageEffectDescriptor), value.GetType());
        }
        int damageAmount = value.DamageAmount;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(damageAmount, writer);
    }
    /// <summary>
    /// Reads DamageEffectDescriptor. The instance is created on the first field, so unknown fields
    /// are skipped into it. It is also created at the end, so an empty message gives a new instance
    /// instead of null.
    /// </summary>
    private static global::BravoNor.Engine.Components.DamageEffectDescriptor Read(global::BravoNor.Engine.Components.DamageEffectDescriptor value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // Creating inside the loop, before the switch, means the instance exists even when the
            // first field is unknown.
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.DamageEffectDescriptor();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.DamageAmount = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // An empty message still gives a DamageEffectDescriptor with its starting values.
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.DamageEffectDescriptor();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes ActiveTargets as one field-1 varint per id, unpacked. Order is kept, and so are
    /// duplicates.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.ActiveTargets value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.ActiveTargets))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ActiveTargets), value.GetType());
        }
        global::System.Collections.Generic.List<int> targetIds = value.TargetIds;
        if (targetIds != null)
        {
            foreach (int item in targetIds)
            {
                // The ids [3, 300] take five bytes: 0x08 03 0x08 AC 02.
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// Reads ActiveTargets. Packed and unpacked field 1 are both accepted, and both append to
    /// TargetIds.
    /// </summary>
    private static global::BravoNor.Engine.Components.ActiveTargets Read(global::BravoNor.Engine.Components.ActiveTargets value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.ActiveTargets();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<int> targetIds = value.TargetIds;
                        // A length-delimited field 1 is a packed block of varints; any other wire
                        // type carries a single id.
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                // Appended, not replaced. An instance that already has ids keeps
                                // them.
                                targetIds.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            targetIds.Add(item);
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
            value = new global::BravoNor.Engine.Components.ActiveTargets();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes Attack. AttackValue is nested under field 1 only when it is not null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Attack value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Attack))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Attack), value.GetType());
        }
        global::BravoNor.Engine.Components.Data.ModifiableInt attackValue = value.AttackValue;
        if (attackValue != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // The ModifiableInt itself is passed to the sub-item, so the writer tracks it while it
            // is written.
            SubItemToken token = ProtoWriter.StartSubItem(attackValue, writer);
            Write(attackValue, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Reads Attack. Its only field is the nested AttackValue.
    /// </summary>
    private static global::BravoNor.Engine.Components.Attack Read(global::BravoNor.Engine.Components.Attack value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Attack();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // The current AttackValue is handed in and the result stored, so a null
                        // member is filled by what the nested reader returns.
                        value.AttackValue = Read(value.AttackValue, source);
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
            value = new global::BravoNor.Engine.Components.Attack();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes an EffectDescriptor by nesting it under its subtype's field: 1, or 3 to 14. Field 2
    /// is kept for RemovableEffectDescriptor. The descriptor's own members go inside the nested
    /// message; this level adds none.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.EffectDescriptor value, ProtoWriter writer)
    {
        if (value is global::BravoNor.Engine.Components.DamageEffectDescriptor)
        {
            // Field 1 as a nested message is tag byte 0x0A. Field 14 is 0x72. All of these fields
            // fit a one-byte tag.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DamageEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DrawCardEffectDescriptor)
        {
            // Numbering jumps from 1 to 3 because 2 belongs to RemovableEffectDescriptor, which is
            // tested after every other subtype.
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DrawCardEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.HealEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.HealEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.GainSunEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.GainSunEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.CreateCardEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.CreateCardEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.RemovableEffectDescriptor)
        {
            // RemovableEffectDescriptor is tested last. A descriptor that is both one of the
            // classes above and a RemovableEffectDescriptor is stored under its own class field,
            // never under 2.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.RemovableEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Components.EffectDescriptor))
        {
            // Anything that matched no subtype throws, unless its runtime type is exactly
            // EffectDescriptor, which writes an empty message.
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectDescriptor), value.GetType());
        }
    }
    /// <summary>
    /// Reads an EffectDescriptor. Each subtype field selects the concrete class: it creates the
    /// class when value is null, or merges into it over a value of another class. EffectDescriptor
    /// itself is never created, so an empty message throws, as does an unknown field that comes
    /// before any subtype field.
    /// </summary>
    private static global::BravoNor.Engine.Components.EffectDescriptor Read(global::BravoNor.Engine.Components.EffectDescriptor value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // A value of another class here came from the caller or from an earlier
                    // subtype field in the same message.
                    if (value != null && !(value is global::BravoNor.Engine.Components.DamageEffectDescriptor))
                    {
                        global::BravoNor.Engine.Components.DamageEffectDescriptor created = new global::BravoNor.Engine.Components.DamageEffectDescriptor();
                        ProtoReader.NoteObject(created, source);
                        // Merge carries the state read so far into the DamageEffectDescriptor,
                        // which then replaces value.
                        value = (global::BravoNor.Engine.Components.EffectDescriptor)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // A null value reaches the DamageEffectDescriptor reader, which creates
                        // the instance on its first field or at its end.
                        value = Read((global::BravoNor.Engine.Components.DamageEffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 3:
                    if (value != null && !(value is global::BravoNor.Engine.Components.DrawCardEffectDescriptor))
                    {
                        global::BravoNor.Engine.Components.DrawCardEffectDescriptor created = new global::BravoNor.Engine.Components.DrawCardEffectDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EffectDescriptor)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.DrawCardEffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 4:
                    if (value != null && !(value is global::BravoNor.Engine.Components.HealEffectDescriptor))
                    {
                        global::BravoNor.Engine.Components.HealEffectDescriptor created = new global::BravoNor.Engine.Components.HealEffectDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EffectDescriptor)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.HealEffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 5:
                    if (value != null && !(value is global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor))
                    {
                        global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor created = new global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EffectDescriptor)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 6:
                    if (value != null && !(value is global::BravoNor.Engine.Components.GainSunEffectDescriptor))
                    {
                        global::BravoNor.Engine.Components.GainSunEffectDescriptor created = new global::BravoNor.Engine.Components.GainSunEffectDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EffectDescriptor)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.GainSunEffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 7:
                    if (value != null && !(value is global::BravoNor.Engine.Components.CreateCardEffectDescriptor))
                    {
                        global::BravoNor.Engine.Components.CreateCardEffectDescriptor created = new global::BravoNor.Engine.Components.CreateCardEffectDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EffectDescriptor)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.CreateCardEffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 8:
                    if (value != null && !(value is global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor))
                    {
                        global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor created = new global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EffectDescriptor)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 9:
                    if (value != null && !(value is global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor))
                    {
                        global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor created = new global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EffectDescriptor)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 10:
                    if (value != null && !(value is global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor))
                    {
                        global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor created = new global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EffectDescriptor)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 11:
                    if (value != null && !(value is global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor))
                    {
                        global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor created = new global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EffectDescriptor)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 12:
                    if (value != null && !(value is global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor))
                    {
                        global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor created = new global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EffectDescriptor)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 13:
                    if (value != null && !(value is global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor))
                    {
                        global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor created = new global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EffectDescriptor)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 14:
                    if (value != null && !(value is global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor))
                    {
                        global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor created = new global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EffectDescriptor)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 2:
                    if (value != null && !(value is global::BravoNor.Engine.Components.RemovableEffectDescriptor))
                    {
                        // RemovableEffectDescriptor is never created here. Reaching field 2 with a
                        // value of another class throws instead of merging.
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.RemovableEffectDescriptor));
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // A null value is passed on, and creating or rejecting the instance is
                        // left to RemovableEffectDescriptor's reader.
                        value = Read((global::BravoNor.Engine.Components.RemovableEffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                default:
                    if (value == null)
                    {
                        // Without a subtype field there is nothing to create, so an unknown field
                        // at this point throws. After a subtype field it is skipped.
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.EffectDescriptor));
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            // An empty message throws rather than returning null.
            TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.EffectDescriptor));
        }
        return value;
    }
    /// <summary>
    /// Writes Card. Guid here is an int, always written under field 1.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Card value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Card))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Card), value.GetType());
        }
        int guid = value.Guid;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(guid, writer);
    }
    /// <summary>
    /// Reads Card, creating it on the first field or, for an empty message, at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.Card Read(global::BravoNor.Engine.Components.Card value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Card();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.Guid = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.Card();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes Deck. MinimumSize and ShuffleAtStartOfGame are both always written; 30 and true
    /// encode as 0x08 1E 0x10 01.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Deck value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Deck))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Deck), value.GetType());
        }
        int minimumSize = value.MinimumSize;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(minimumSize, writer);
        bool shuffleAtStartOfGame = value.ShuffleAtStartOfGame;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(shuffleAtStartOfGame, writer);
    }
    /// <summary>
    /// Reads Deck. Each scalar takes the last value seen in the stream.
    /// </summary>
    private static global::BravoNor.Engine.Components.Deck Read(global::BravoNor.Engine.Components.Deck value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Deck();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.MinimumSize = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        value.ShuffleAtStartOfGame = source.ReadBoolean();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.Deck();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes DeckAssociation, with DeckEntityId always written under field 1.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DeckAssociation value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DeckAssociation))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DeckAssociation), value.GetType());
        }
        int deckEntityId = value.DeckEntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(deckEntityId, writer);
    }
    /// <summary>
    /// Reads DeckAssociation, creating it on the first field or at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.DeckAssociation Read(global::BravoNor.Engine.Components.DeckAssociation value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.DeckAssociation();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.DeckEntityId = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.DeckAssociation();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes DeckElement. It has the same layout as DeckAssociation but is told apart by its own
    /// field under Component.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DeckElement value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DeckElement))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DeckElement), value.GetType());
        }
        int deckEntityId = value.DeckEntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(deckEntityId, writer);
    }
    /// <summary>
    /// Reads DeckElement, creating it on the first field or at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.DeckElement Read(global::BravoNor.Engine.Components.DeckElement value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.DeckElement();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.DeckEntityId = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.DeckElement();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes DiscardPile.CardIds unpacked, one header per id. A null list and an empty list both
    /// write nothing.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DiscardPile value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DiscardPile))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DiscardPile), value.GetType());
        }
        global::System.Collections.Generic.List<int> cardIds = value.CardIds;
        if (cardIds != null)
        {
            foreach (int item in cardIds)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// Reads DiscardPile. Ids are appended in stream order from both packed and unpacked data.
    /// </summary>
    private static global::BravoNor.Engine.Components.DiscardPile Read(global::BravoNor.Engine.Components.DiscardPile value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.DiscardPile();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<int> cardIds = value.CardIds;
                        // For [7, 8, 9], the packed form 0x0A 03 07 08 09 and the unpacked form
                        // 0x08 07 0x08 08 0x08 09 give the same list.
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                cardIds.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            cardIds.Add(item);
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
            value = new global::BravoNor.Engine.Components.DiscardPile();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes DiscardPileAssociation, with DiscardPileId always written under field 1.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DiscardPileAssociation value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DiscardPileAssociation))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DiscardPileAssociation), value.GetType());
        }
        int discardPileId = value.DiscardPileId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(discardPileId, writer);
    }
    /// <summary>
    /// Reads DiscardPileAssociation. An empty message gives a new instance.
    /// </summary>
    private static global::BravoNor.Engine.Components.DiscardPileAssociation Read(global::BravoNor.Engine.Components.DiscardPileAssociation value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.DiscardPileAssociation();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.DiscardPileId = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.DiscardPileAssociation();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes DiscardPileElement. Its layout matches DiscardPileAssociation, and only the Component
    /// field differs.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DiscardPileElement value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DiscardPileElement))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DiscardPileElement), value.GetType());
        }
        int discardPileId = value.DiscardPileId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(discardPileId, writer);
    }
    /// <summary>
    /// Reads DiscardPileElement, creating it on the first field or at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.DiscardPileElement Read(global::BravoNor.Engine.Components.DiscardPileElement value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.DiscardPileElement();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.DiscardPileId = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.DiscardPileElement();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes DrawConfig: three ints under 1 to 3, always. The values 5, 1 and 1 take six bytes: 08
    /// 05 10 01 18 01.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DrawConfig value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DrawConfig))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DrawConfig), value.GetType());
        }
        int initialDrawsFromDeck = value.InitialDrawsFromDeck;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(initialDrawsFromDeck, writer);
        int initialDrawsFromSuperpowerPool = value.InitialDrawsFromSuperpowerPool;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(initialDrawsFromSuperpowerPool, writer);
        int numToDrawFromDeckPerTurn = value.NumToDrawFromDeckPerTurn;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(numToDrawFromDeckPerTurn, writer);
    }
    /// <summary>
    /// Reads DrawConfig. A missing field keeps the new instance's starting value for that count.
    /// </summary>
    private static global::BravoNor.Engine.Components.DrawConfig Read(global::BravoNor.Engine.Components.DrawConfig value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.DrawConfig();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.InitialDrawsFromDeck = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        value.InitialDrawsFromSuperpowerPool = source.ReadInt32();
                    }
                    break;
                case 3:
                    {
                        value.NumToDrawFromDeckPerTurn = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.DrawConfig();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes EffectEntities.EntityIds, one field-1 varint each. Order and duplicates are kept.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.EffectEntities value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.EffectEntities))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectEntities), value.GetType());
        }
        global::System.Collections.Generic.List<int> entityIds = value.EntityIds;
        if (entityIds != null)
        {
            foreach (int item in entityIds)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// Reads EffectEntities. Each id from packed or unpacked data is appended to the existing list.
    /// </summary>
    private static global::BravoNor.Engine.Components.EffectEntities Read(global::BravoNor.Engine.Components.EffectEntities value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.EffectEntities();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<int> entityIds = value.EntityIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // This loop ends at the packed block's length, so an empty block adds
                            // no ids.
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                entityIds.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            entityIds.Add(item);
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
            value = new global::BravoNor.Engine.Components.EffectEntities();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes EffectEntity, with SourceId always written under field 1.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.EffectEntity value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.EffectEntity))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectEntity), value.GetType());
        }
        int sourceId = value.SourceId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(sourceId, writer);
    }
    /// <summary>
    /// Reads EffectEntity, creating it on the first field or at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.EffectEntity Read(global::BravoNor.Engine.Components.EffectEntity value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.EffectEntity();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.SourceId = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.EffectEntity();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes an EntityFilter. The subtype field (1 to 8) comes first, when there is one, then the
    /// shared Query at 9. Query is left out when null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.EntityFilter value, ProtoWriter writer)
    {
        // Tests run in order, so a filter class deriving from two listed ones is stored under the
        // earlier field.
        if (value is global::BravoNor.Engine.Components.TargetEntityFilter)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TargetEntityFilter)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TriggerSourceFilter)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TriggerSourceFilter)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TriggerTargetFilter)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TriggerTargetFilter)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SelfEntityFilter)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SelfEntityFilter)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SelfLaneEntityFilter)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SelfLaneEntityFilter)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TargetLaneEntityFilter)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TargetLaneEntityFilter)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.PlayerInfoCondition)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.PlayerInfoCondition)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.QueryEntityCondition)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.QueryEntityCondition)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Components.EntityFilter))
        {
            // An unlisted runtime type throws. An exact EntityFilter writes only its Query.
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EntityFilter), value.GetType());
        }
        global::BravoNor.Engine.EntityQuery query = value.Query;
        if (query != null)
        {
            // Field 9 as a nested message is tag byte 0x4A.
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            // The query object is passed to the sub-item, unlike the subtype wrappers, which pass
            // null for the object already being written.
            SubItemToken token = ProtoWriter.StartSubItem(query, writer);
            Write(query, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Reads an EntityFilter. A plain EntityFilter is created when Query or unknown data comes
    /// before any subtype field. A later subtype field then merges it into the subtype. An empty
    /// message gives a plain EntityFilter.
    /// </summary>
    private static global::BravoNor.Engine.Components.EntityFilter Read(global::BravoNor.Engine.Components.EntityFilter value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // A value of another filter class is replaced by a TargetEntityFilter through
                    // Merge, and an already-read Query carries over.
                    if (value != null && !(value is global::BravoNor.Engine.Components.TargetEntityFilter))
                    {
                        global::BravoNor.Engine.Components.TargetEntityFilter created = new global::BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EntityFilter)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.TargetEntityFilter)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 2:
                    if (value != null && !(value is global::BravoNor.Engine.Components.TriggerSourceFilter))
                    {
                        global::BravoNor.Engine.Components.TriggerSourceFilter created = new global::BravoNor.Engine.Components.TriggerSourceFilter();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EntityFilter)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.TriggerSourceFilter)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 3:
                    if (value != null && !(value is global::BravoNor.Engine.Components.TriggerTargetFilter))
                    {
                        global::BravoNor.Engine.Components.TriggerTargetFilter created = new global::BravoNor.Engine.Components.TriggerTargetFilter();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EntityFilter)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.TriggerTargetFilter)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 4:
                    if (value != null && !(value is global::BravoNor.Engine.Components.SelfEntityFilter))
                    {
                        global::BravoNor.Engine.Components.SelfEntityFilter created = new global::BravoNor.Engine.Components.SelfEntityFilter();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EntityFilter)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.SelfEntityFilter)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 5:
                    if (value != null && !(value is global::BravoNor.Engine.Components.SelfLaneEntityFilter))
                    {
                        global::BravoNor.Engine.Components.SelfLaneEntityFilter created = new global::BravoNor.Engine.Components.SelfLaneEntityFilter();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EntityFilter)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.SelfLaneEntityFilter)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 6:
                    if (value != null && !(value is global::BravoNor.Engine.Components.TargetLaneEntityFilter))
                    {
                        global::BravoNor.Engine.Components.TargetLaneEntityFilter created = new global::BravoNor.Engine.Components.TargetLaneEntityFilter();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EntityFilter)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.TargetLaneEntityFilter)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 7:
                    // PlayerInfoCondition is read here as an EntityFilter subtype, at field 7.
                    // This is separate from the Condition field under Component.
                    if (value != null && !(value is global::BravoNor.Engine.Components.PlayerInfoCondition))
                    {
                        global::BravoNor.Engine.Components.PlayerInfoCondition created = new global::BravoNor.Engine.Components.PlayerInfoCondition();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EntityFilter)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.PlayerInfoCondition)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 8:
                    if (value != null && !(value is global::BravoNor.Engine.Components.QueryEntityCondition))
                    {
                        global::BravoNor.Engine.Components.QueryEntityCondition created = new global::BravoNor.Engine.Components.QueryEntityCondition();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EntityFilter)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.QueryEntityCondition)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 9:
                    // Query can arrive before any subtype field, so a plain EntityFilter is made
                    // to hold it.
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.EntityFilter();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value.Query = Read(value.Query, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                default:
                    // Unknown fields also create a plain EntityFilter, so the data after them
                    // still has somewhere to go.
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.EntityFilter();
                        ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            // An empty message yields a plain EntityFilter, not null.
            value = new global::BravoNor.Engine.Components.EntityFilter();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes a Hand: each card id under field 1, unpacked, then MaxCards under 2, always written.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Hand value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Hand))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Hand), value.GetType());
        }
        global::System.Collections.Generic.List<int> cardIds = value.CardIds;
        if (cardIds != null)
        {
            foreach (int item in cardIds)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
        // Written even at 0. A limit of 10 adds the bytes 0x10 0A.
        int maxCards = value.MaxCards;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(maxCards, writer);
    }
    /// <summary>
    /// Reads a Hand. Card ids are appended, and MaxCards is overwritten by the last field 2 seen.
    /// </summary>
    private static global::BravoNor.Engine.Components.Hand Read(global::BravoNor.Engine.Components.Hand value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Hand();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<int> cardIds = value.CardIds;
                        // Both packed and unpacked card ids are accepted, whatever form the writer
                        // used.
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                cardIds.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            cardIds.Add(item);
                        }
                    }
                    break;
                case 2:
                    {
                        value.MaxCards = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.Hand();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes HandAssociation, with HandEntityId always written under field 1.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.HandAssociation value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.HandAssociation))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.HandAssociation), value.GetType());
        }
        int handEntityId = value.HandEntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(handEntityId, writer);
    }
    /// <summary>
    /// Reads HandAssociation. Unknown fields are skipped.
    /// </summary>
    private static global::BravoNor.Engine.Components.HandAssociation Read(global::BravoNor.Engine.Components.HandAssociation value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.HandAssociation();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.HandEntityId = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.HandAssociation();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes HandElement. Its layout matches HandAssociation, and only the Component field
    /// differs.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.HandElement value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.HandElement))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.HandElement), value.GetType());
        }
        int handEntityId = value.HandEntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(handEntityId, writer);
    }
    /// <summary>
    /// Reads HandElement, creating it on the first field or at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.HandElement Read(global::BravoNor.Engine.Components.HandElement value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.HandElement();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.HandEntityId = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.HandElement();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes Health: MaxHealth nested under 1 when not null, then CurrentDamage under 2, always.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Health value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Health))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Health), value.GetType());
        }
        global::BravoNor.Engine.Components.Data.ModifiableInt maxHealth = value.MaxHealth;
        if (maxHealth != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(maxHealth, writer);
            Write(maxHealth, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // Written even at 0. A value of 3 adds 0x10 03.
        int currentDamage = value.CurrentDamage;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(currentDamage, writer);
    }
    /// <summary>
    /// Reads Health. MaxHealth is handed in and stored back; CurrentDamage takes the last value
    /// seen.
    /// </summary>
    private static global::BravoNor.Engine.Components.Health Read(global::BravoNor.Engine.Components.Health value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Health();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value.MaxHealth = Read(value.MaxHealth, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 2:
                    {
                        value.CurrentDamage = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.Health();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes Hero. Guid and AssetId are strings here, and each is left out when null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Hero value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Hero))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Hero), value.GetType());
        }
        // A string of n ASCII characters takes n + 2 bytes: the tag, the length, then the text.
        string guid = value.Guid;
        if (guid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(guid, writer);
        }
        string assetId = value.AssetId;
        if (assetId != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(assetId, writer);
        }
    }
    /// <summary>
    /// Reads Hero. A missing string field keeps the new instance's starting value.
    /// </summary>
    private static global::BravoNor.Engine.Components.Hero Read(global::BravoNor.Engine.Components.Hero value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Hero();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.Guid = source.ReadString();
                    }
                    break;
                case 2:
                    {
                        value.AssetId = source.ReadString();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.Hero();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes LaneElement.LaneIds, one field-1 varint per id.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.LaneElement value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.LaneElement))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.LaneElement), value.GetType());
        }
        global::System.Collections.Generic.List<int> laneIds = value.LaneIds;
        if (laneIds != null)
        {
            foreach (int item in laneIds)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// Reads LaneElement, appending each lane id from packed or unpacked data.
    /// </summary>
    private static global::BravoNor.Engine.Components.LaneElement Read(global::BravoNor.Engine.Components.LaneElement value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.LaneElement();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<int> laneIds = value.LaneIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                laneIds.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            laneIds.Add(item);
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
            value = new global::BravoNor.Engine.Components.LaneElement();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes OneTimeEffectZone.CardIds unpacked, one header per id.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.OneTimeEffectZone value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.OneTimeEffectZone))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.OneTimeEffectZone), value.GetType());
        }
        global::System.Collections.Generic.List<int> cardIds = value.CardIds;
        if (cardIds != null)
        {
            foreach (int item in cardIds)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// Reads OneTimeEffectZone, appending card ids in stream order.
    /// </summary>
    private static global::BravoNor.Engine.Components.OneTimeEffectZone Read(global::BravoNor.Engine.Components.OneTimeEffectZone value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.OneTimeEffectZone();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<int> cardIds = value.CardIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                cardIds.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            cardIds.Add(item);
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
            value = new global::BravoNor.Engine.Components.OneTimeEffectZone();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes OneTimeEffectZoneElement.OneTimeEffectZoneIds, one field-1 varint per id.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.OneTimeEffectZoneElement value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.OneTimeEffectZoneElement))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.OneTimeEffectZoneElement), value.GetType());
        }
        global::System.Collections.Generic.List<int> oneTimeEffectZoneIds = value.OneTimeEffectZoneIds;
        if (oneTimeEffectZoneIds != null)
        {
            foreach (int item in oneTimeEffectZoneIds)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// Reads OneTimeEffectZoneElement. Ids from packed and unpacked data are appended.
    /// </summary>
    private static global::BravoNor.Engine.Components.OneTimeEffectZoneElement Read(global::BravoNor.Engine.Components.OneTimeEffectZoneElement value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.OneTimeEffectZoneElement();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<int> oneTimeEffectZoneIds = value.OneTimeEffectZoneIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                oneTimeEffectZoneIds.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            oneTimeEffectZoneIds.Add(item);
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
            value = new global::BravoNor.Engine.Components.OneTimeEffectZoneElement();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes OrderedCardPool.CardIds in list order, since the reader appends in stream order and
    /// keeps that order.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.OrderedCardPool value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.OrderedCardPool))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.OrderedCardPool), value.GetType());
        }
        global::System.Collections.Generic.List<int> cardIds = value.CardIds;
        if (cardIds != null)
        {
            foreach (int item in cardIds)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// Reads OrderedCardPool. The order of the ids follows the stream, and existing ids stay in
    /// front.
    /// </summary>
    private static global::BravoNor.Engine.Components.OrderedCardPool Read(global::BravoNor.Engine.Components.OrderedCardPool value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.OrderedCardPool();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<int> cardIds = value.CardIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                cardIds.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            cardIds.Add(item);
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
            value = new global::BravoNor.Engine.Components.OrderedCardPool();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes Owner, with OwnerId always written under field 1.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Owner value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Owner))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Owner), value.GetType());
        }
        int ownerId = value.OwnerId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(ownerId, writer);
    }
    /// <summary>
    /// Reads Owner, creating it on the first field or at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.Owner Read(global::BravoNor.Engine.Components.Owner value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Owner();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.OwnerId = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.Owner();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes SunCoins, with Count always written, including 0 as 0x08 00.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SunCoins value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SunCoins))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SunCoins), value.GetType());
        }
        int count = value.Count;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(count, writer);
    }
    /// <summary>
    /// Reads SunCoins. The last field 1 seen wins.
    /// </summary>
    private static global::BravoNor.Engine.Components.SunCoins Read(global::BravoNor.Engine.Components.SunCoins value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SunCoins();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.Count = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.SunCoins();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes SunCost. SunCostValue is nested under field 1 only when it is not null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SunCost value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SunCost))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SunCost), value.GetType());
        }
        global::BravoNor.Engine.Components.Data.ModifiableInt sunCostValue = value.SunCostValue;
        if (sunCostValue != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(sunCostValue, writer);
            Write(sunCostValue, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Reads SunCost. The nested reader's result is stored back into SunCostValue.
    /// </summary>
    private static global::BravoNor.Engine.Components.SunCost Read(global::BravoNor.Engine.Components.SunCost value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SunCost();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value.SunCostValue = Read(value.SunCostValue, source);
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
            value = new global::BravoNor.Engine.Components.SunCost();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes SunCounter: Amount nested under 1 when not null, then AmountUsed under 2, always.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SunCounter value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SunCounter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SunCounter), value.GetType());
        }
        global::BravoNor.Engine.Components.Data.ModifiableInt amount = value.Amount;
        if (amount != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(amount, writer);
            Write(amount, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // AmountUsed is written even at 0.
        int amountUsed = value.AmountUsed;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(amountUsed, writer);
    }
    /// <summary>
    /// Reads SunCounter, creating it on the first field or at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.SunCounter Read(global::BravoNor.Engine.Components.SunCounter value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SunCounter();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        Read(value.Amount, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 2:
                    {
                        value.AmountUsed = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.SunCounter();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes SuperBlocker: the table nested under 1 when not null, then three ints under 2 to 4,
    /// always.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SuperBlocker value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SuperBlocker))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SuperBlocker), value.GetType());
        }
        global::BravoNor.Engine.Components.SuperBlockTable superBlockTable = value.SuperBlockTable;
        if (superBlockTable != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(superBlockTable, writer);
            Write(superBlockTable, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // The ints are written even at 0. For 5, 0 and 10 they add 0x10 05 0x18 00 0x20 0A.
        int healthThreshold = value.HealthThreshold;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(healthThreshold, writer);
        int meterValue = value.MeterValue;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(meterValue, writer);
        int meterMax = value.MeterMax;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(meterMax, writer);
    }
    /// <summary>
    /// Reads SuperBlocker. The table is handed in and stored back, and the ints take the last value
    /// seen.
    /// </summary>
    private static global::BravoNor.Engine.Components.SuperBlocker Read(global::BravoNor.Engine.Components.SuperBlocker value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SuperBlocker();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value.SuperBlockTable = Read(value.SuperBlockTable, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 2:
                    {
                        value.HealthThreshold = source.ReadInt32();
                    }
                    break;
                case 3:
                    {
                        value.MeterValue = source.ReadInt32();
                    }
                    break;
                case 4:
                    {
                        value.MeterMax = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.SuperBlocker();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes SuperpowerPool. The flag is always written, as 0 or 1.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SuperpowerPool value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SuperpowerPool))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SuperpowerPool), value.GetType());
        }
        bool shuffleAtStartOfGame = value.ShuffleAtStartOfGame;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(shuffleAtStartOfGame, writer);
    }
    /// <summary>
    /// Reads SuperpowerPool, creating it on the first field or at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.SuperpowerPool Read(global::BravoNor.Engine.Components.SuperpowerPool value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SuperpowerPool();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.ShuffleAtStartOfGame = source.ReadBoolean();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.SuperpowerPool();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes SuperpowerPoolAssociation, with the entity id always written under field 1.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SuperpowerPoolAssociation value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SuperpowerPoolAssociation))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SuperpowerPoolAssociation), value.GetType());
        }
        int superpowerPoolEntityId = value.SuperpowerPoolEntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(superpowerPoolEntityId, writer);
    }
    /// <summary>
    /// Reads SuperpowerPoolAssociation. Unknown fields are skipped.
    /// </summary>
    private static global::BravoNor.Engine.Components.SuperpowerPoolAssociation Read(global::BravoNor.Engine.Components.SuperpowerPoolAssociation value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SuperpowerPoolAssociation();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.SuperpowerPoolEntityId = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.SuperpowerPoolAssociation();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes a Targets: first the subtype field, 1 or 2, when there is one, then the shared
    /// members at 3 and 4. The reader accepts them in any order.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Targets value, ProtoWriter writer)
    {
        // PrimaryTargets is tested first, so a class that is both goes under field 1.
        if (value is global::BravoNor.Engine.Components.PrimaryTargets)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.PrimaryTargets)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SecondaryTargets)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SecondaryTargets)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Components.Targets))
        {
            // An exact Targets writes no subtype field and only the shared members.
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Targets), value.GetType());
        }
        // A null list and an empty list both write nothing, and read back as whatever a new
        // Targets starts with.
        global::System.Collections.Generic.List<int> targetEntityIds = value.TargetEntityIds;
        if (targetEntityIds != null)
        {
            foreach (int item in targetEntityIds)
            {
                // One header per id, never packed. The ids [5, 6] take four bytes: 0x18 05 0x18
                // 06. A negative id takes eleven bytes, because an int32 varint is sign-extended
                // to ten.
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
        int orderInLane = value.OrderInLane;
        // Always written, even at 0: the two bytes 0x20 00.
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(orderInLane, writer);
    }
    /// <summary>
    /// Reads a Targets. Unlike the abstract roots it can create a plain Targets. A shared or
    /// unknown field arriving before a subtype field makes one, and a later field 1 or 2 merges it
    /// into a PrimaryTargets or SecondaryTargets.
    /// </summary>
    private static global::BravoNor.Engine.Components.Targets Read(global::BravoNor.Engine.Components.Targets value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // Merge carries the ids and OrderInLane already read into the new subtype
                    // instance, so shared fields may come before or after the subtype field.
                    if (value != null && !(value is global::BravoNor.Engine.Components.PrimaryTargets))
                    {
                        global::BravoNor.Engine.Components.PrimaryTargets created = new global::BravoNor.Engine.Components.PrimaryTargets();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.Targets)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // With value null, the PrimaryTargets reader creates the instance.
                        value = Read((global::BravoNor.Engine.Components.PrimaryTargets)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 2:
                    if (value != null && !(value is global::BravoNor.Engine.Components.SecondaryTargets))
                    {
                        global::BravoNor.Engine.Components.SecondaryTargets created = new global::BravoNor.Engine.Components.SecondaryTargets();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.Targets)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.SecondaryTargets)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 3:
                    // A shared field can come first, so a plain Targets is created to hold it.
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.Targets();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        global::System.Collections.Generic.List<int> targetEntityIds = value.TargetEntityIds;
                        // Field 3 may arrive packed, as one length-delimited block, or as one
                        // varint per header. For [5, 6] the packed form is 0x1A 02 05 06 and the
                        // unpacked form is 0x18 05 0x18 06; both add the same ids.
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // HasSubValue stops at the end of the packed block, so an empty block
                            // adds nothing.
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                // Ids are appended, not replaced. Reading into a Targets that
                                // already holds ids keeps them, and duplicates stay.
                                targetEntityIds.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            targetEntityIds.Add(item);
                        }
                    }
                    break;
                case 4:
                    // As with field 3, the shared member forces a plain Targets when nothing
                    // exists yet.
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.Targets();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        value.OrderInLane = source.ReadInt32();
                    }
                    break;
                default:
                    // Unknown fields also force a plain Targets, so a later subtype field goes
                    // through Merge.
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.Targets();
                        ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        // An empty message yields a plain Targets, never null.
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.Targets();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes TurnCounter. Count is always written, even at 0.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TurnCounter value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TurnCounter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TurnCounter), value.GetType());
        }
        int count = value.Count;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(count, writer);
    }
    /// <summary>
    /// Reads TurnCounter, creating it on the first field or at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.TurnCounter Read(global::BravoNor.Engine.Components.TurnCounter value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.TurnCounter();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.Count = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.TurnCounter();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes each entity in Entities as its own nested message under field 1, skipping nulls.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.EffectEntitiesDescriptor value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.EffectEntitiesDescriptor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectEntitiesDescriptor), value.GetType());
        }
        global::System.Collections.Generic.List<global::BravoNor.Engine.Entity> entities = value.Entities;
        if (entities != null)
        {
            foreach (global::BravoNor.Engine.Entity item in entities)
            {
                // A null entity is dropped. A list of three with a null in the middle reads back
                // as two, and later indexes shift.
                if (item != null)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // The entity itself is passed to the sub-item, so the writer tracks it while
                    // its members are written.
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
    /// <summary>
    /// Reads EffectEntitiesDescriptor. Each field-1 message becomes a new entity, appended to the
    /// existing list.
    /// </summary>
    private static global::BravoNor.Engine.Components.EffectEntitiesDescriptor Read(global::BravoNor.Engine.Components.EffectEntitiesDescriptor value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.EffectEntitiesDescriptor();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<global::BravoNor.Engine.Entity> entities = value.Entities;
                        global::BravoNor.Engine.Entity item = default(global::BravoNor.Engine.Entity);
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Each entity is read from default, so it is a new object, never one
                        // already in the list.
                        item = Read(default(global::BravoNor.Engine.Entity), source);
                        ProtoReader.EndSubItem(token, source);
                        // Appended in stream order. Reading into a descriptor that already has
                        // entities keeps them.
                        entities.Add(item);
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.EffectEntitiesDescriptor();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes ScriptedPlay: CardGuid, LaneIndex and Executed, all always written.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.ScriptedPlay value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.ScriptedPlay))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ScriptedPlay), value.GetType());
        }
        int cardGuid = value.CardGuid;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(cardGuid, writer);
        int laneIndex = value.LaneIndex;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(laneIndex, writer);
        bool executed = value.Executed;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(executed, writer);
    }
    /// <summary>
    /// Reads ScriptedPlay. Each scalar takes the last value seen.
    /// </summary>
    private static global::BravoNor.Engine.Components.ScriptedPlay Read(global::BravoNor.Engine.Components.ScriptedPlay value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.ScriptedPlay();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.CardGuid = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        value.LaneIndex = source.ReadInt32();
                    }
                    break;
                case 3:
                    {
                        value.Executed = source.ReadBoolean();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.ScriptedPlay();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes OrderedScriptedPlays. The entity ids go under 1, then three always-written values:
    /// TurnNumber, and two flags as 0 or 1.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.OrderedScriptedPlays value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.OrderedScriptedPlays))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.OrderedScriptedPlays), value.GetType());
        }
        global::System.Collections.Generic.List<int> scriptedPlayEntities = value.ScriptedPlayEntities;
        if (scriptedPlayEntities != null)
        {
            foreach (int item in scriptedPlayEntities)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
        int turnNumber = value.TurnNumber;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(turnNumber, writer);
        bool continuePlaying = value.ContinuePlaying;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(continuePlaying, writer);
        // A false flag is still written: the bytes 0x20 00.
        bool playDuringSurprise = value.PlayDuringSurprise;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(playDuringSurprise, writer);
    }
    /// <summary>
    /// Reads OrderedScriptedPlays. Ids are appended, and scalars take the last value seen.
    /// </summary>
    private static global::BravoNor.Engine.Components.OrderedScriptedPlays Read(global::BravoNor.Engine.Components.OrderedScriptedPlays value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.OrderedScriptedPlays();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<int> scriptedPlayEntities = value.ScriptedPlayEntities;
                        // Packed or unpacked ids are both accepted.
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                scriptedPlayEntities.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            scriptedPlayEntities.Add(item);
                        }
                    }
                    break;
                case 2:
                    {
                        value.TurnNumber = source.ReadInt32();
                    }
                    break;
                case 3:
                    {
                        value.ContinuePlaying = source.ReadBoolean();
                    }
                    break;
                case 4:
                    {
                        value.PlayDuringSurprise = source.ReadBoolean();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.OrderedScriptedPlays();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes Rarity. Value is an enum sent as its int, for example 2 as 0x08 02.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Rarity value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Rarity))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Rarity), value.GetType());
        }
        global::BravoNor.Engine.Components.RarityValue rarityValue = value.Value;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int rarityValueWire = (int)rarityValue;
        // Only 0 to 3 are written. Any other number throws here, matching the reader's range
        // check, so nothing is stored that could not be read back.
        if (rarityValueWire >= 0 && rarityValueWire <= 3)
        {
            ProtoWriter.WriteInt32(rarityValueWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, rarityValue);
        }
    }
    /// <summary>
    /// Reads Rarity, creating the instance on the first field or at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.Rarity Read(global::BravoNor.Engine.Components.Rarity value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Rarity();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        int wire = source.ReadInt32();
                        // This is the same 0-to-3 check as Write. A number outside it from the
                        // stream throws instead of giving an undefined enum value.
                        if (wire >= 0 && wire <= 3)
                        {
                            value.Value = (global::BravoNor.Engine.Components.RarityValue)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.RarityValue), wire);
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
            value = new global::BravoNor.Engine.Components.Rarity();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes CreateLane. TurnNumber, LaneIndex and LaneType are always written; AssetId only when
    /// not null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.CreateLane value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.CreateLane))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.CreateLane), value.GetType());
        }
        int turnNumber = value.TurnNumber;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(turnNumber, writer);
        int laneIndex = value.LaneIndex;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(laneIndex, writer);
        // LaneType goes out as its int, after the field-3 tag 0x18.
        global::BravoNor.Engine.Components.LaneType laneType = value.LaneType;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        int laneTypeWire = (int)laneType;
        // Only 0 to 3 are accepted, the same range the reader enforces.
        if (laneTypeWire >= 0 && laneTypeWire <= 3)
        {
            ProtoWriter.WriteInt32(laneTypeWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, laneType);
        }
        // A null AssetId is left out, and reading back leaves the new instance's starting value.
        string assetId = value.AssetId;
        if (assetId != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(assetId, writer);
        }
    }
    /// <summary>
    /// Reads CreateLane. Field order does not matter, and unknown fields are skipped.
    /// </summary>
    private static global::BravoNor.Engine.Components.CreateLane Read(global::BravoNor.Engine.Components.CreateLane value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.CreateLane();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.TurnNumber = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        value.LaneIndex = source.ReadInt32();
                    }
                    break;
                case 3:
                    {
                        int wire = source.ReadInt32();
                        // The 0-to-3 check mirrors Write, so an out-of-range value throws instead
                        // of becoming an undefined LaneType.
                        if (wire >= 0 && wire <= 3)
                        {
                            value.LaneType = (global::BravoNor.Engine.Components.LaneType)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.LaneType), wire);
                        }
                    }
                    break;
                case 4:
                    {
                        value.AssetId = source.ReadString();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.CreateLane();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes EffectEntityGrouping, with AbilityGroupId always written under field 1.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.EffectEntityGrouping value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.EffectEntityGrouping))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectEntityGrouping), value.GetType());
        }
        int abilityGroupId = value.AbilityGroupId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(abilityGroupId, writer);
    }
    /// <summary>
    /// Reads EffectEntityGrouping, creating it on the first field or at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.EffectEntityGrouping Read(global::BravoNor.Engine.Components.EffectEntityGrouping value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.EffectEntityGrouping();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.AbilityGroupId = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.EffectEntityGrouping();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes MoveCardToTopOfDeck: CardGuid, PlayerQuery nested when not null, then TurnNumber.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.MoveCardToTopOfDeck value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.MoveCardToTopOfDeck))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.MoveCardToTopOfDeck), value.GetType());
        }
        int cardGuid = value.CardGuid;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(cardGuid, writer);
        global::BravoNor.Engine.EntityQuery playerQuery = value.PlayerQuery;
        if (playerQuery != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            // The query object is passed to the sub-item so the writer tracks it while it is
            // written.
            SubItemToken token = ProtoWriter.StartSubItem(playerQuery, writer);
            Write(playerQuery, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        int turnNumber = value.TurnNumber;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(turnNumber, writer);
    }
    /// <summary>
    /// Reads MoveCardToTopOfDeck. The query read is stored back into PlayerQuery.
    /// </summary>
    private static global::BravoNor.Engine.Components.MoveCardToTopOfDeck Read(global::BravoNor.Engine.Components.MoveCardToTopOfDeck value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.MoveCardToTopOfDeck();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.CardGuid = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value.PlayerQuery = Read(value.PlayerQuery, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 3:
                    {
                        value.TurnNumber = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.MoveCardToTopOfDeck();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes ForcedSuperblock. The two ints are always written; FactionType is written only when
    /// not null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.ForcedSuperblock value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.ForcedSuperblock))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ForcedSuperblock), value.GetType());
        }
        int turnNumber = value.TurnNumber;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(turnNumber, writer);
        // FactionType is a System.Type, not an enum. WriteType stores it as a type name string, so
        // renaming or moving the referenced type stops older data from resolving.
        global::System.Type factionType = value.FactionType;
        if (factionType != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteType(factionType, writer);
        }
        // Written even at 0, after field 3's tag 0x18.
        int cardToDrawId = value.CardToDrawId;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(cardToDrawId, writer);
    }
    /// <summary>
    /// Reads ForcedSuperblock. The instance is created on the first field or at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.ForcedSuperblock Read(global::BravoNor.Engine.Components.ForcedSuperblock value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.ForcedSuperblock();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.TurnNumber = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        // ReadType turns the stored name back into a Type. A missing field 2
                        // leaves the new instance's starting value.
                        value.FactionType = source.ReadType();
                    }
                    break;
                case 3:
                    {
                        value.CardToDrawId = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.ForcedSuperblock();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes Subtypes.SubtypeList, one field-1 varint per int.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Subtypes value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Subtypes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Subtypes), value.GetType());
        }
        global::System.Collections.Generic.List<int> subtypeList = value.SubtypeList;
        if (subtypeList != null)
        {
            foreach (int item in subtypeList)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// Reads Subtypes, appending each value, with duplicates kept.
    /// </summary>
    private static global::BravoNor.Engine.Components.Subtypes Read(global::BravoNor.Engine.Components.Subtypes value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Subtypes();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<int> subtypeList = value.SubtypeList;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                subtypeList.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            subtypeList.Add(item);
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
            value = new global::BravoNor.Engine.Components.Subtypes();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes Tags, one field-1 string per entry. Strings cannot be packed, so there is one header
    /// per tag.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Tags value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Tags))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Tags), value.GetType());
        }
        global::System.Collections.Generic.List<string> tagList = value.TagList;
        if (tagList != null)
        {
            foreach (string item in tagList)
            {
                // Null entries are dropped. A list ["a", null, "b"] reads back as ["a", "b"], so
                // positions after a null shift down.
                if (item != null)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(item, writer);
                }
            }
        }
    }
    /// <summary>
    /// Reads Tags. Each field-1 string is appended to the existing list, and duplicates are kept.
    /// </summary>
    private static global::BravoNor.Engine.Components.Tags Read(global::BravoNor.Engine.Components.Tags value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Tags();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<string> tagList = value.TagList;
                        string item = default(string);
                        // There is no packed branch, because strings are always length-delimited
                        // one by one.
                        item = source.ReadString();
                        tagList.Add(item);
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.Tags();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes a GrantableAbility. The concrete ability goes first, under 1 to 7, then the shared
    /// Counters at 8. The order matters to the reader, which needs an instance before it can take
    /// field 8.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.GrantableAbility value, ProtoWriter writer)
    {
        // Tests run top to bottom, so a class deriving from two listed abilities is stored under
        // the earlier field.
        if (value is global::BravoNor.Engine.Components.DamageImmunity)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DamageImmunity)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Deadly)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Deadly)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Frenzy)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Frenzy)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Truestrike)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Truestrike)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Strikethrough)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Strikethrough)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Afterlife)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Afterlife)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.MinHealth)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.MinHealth)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Components.GrantableAbility))
        {
            // Throws for an unlisted runtime type, unless it is exactly GrantableAbility. In that
            // case only Counters is written, and the reader cannot rebuild it from that.
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.GrantableAbility), value.GetType());
        }
        // Counters are left out when null. Reading back then leaves whatever the concrete ability
        // starts with.
        global::BravoNor.Engine.Components.Data.ModifiableCounterGroup counters = value.Counters;
        if (counters != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            // The counter group itself is passed to the sub-item, unlike the subtype wrappers,
            // which pass null for the object already being written.
            SubItemToken token = ProtoWriter.StartSubItem(counters, writer);
            Write(counters, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Reads a GrantableAbility. The first subtype field creates the concrete ability, or merges it
    /// over a value of another class. GrantableAbility itself is never created, so Counters or
    /// unknown data arriving first with no value throws.
    /// </summary>
    private static global::BravoNor.Engine.Components.GrantableAbility Read(global::BravoNor.Engine.Components.GrantableAbility value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // This case follows the same pattern as the Component root. A different
                    // ability class already in value is replaced by a DamageImmunity through
                    // Merge.
                    if (value != null && !(value is global::BravoNor.Engine.Components.DamageImmunity))
                    {
                        global::BravoNor.Engine.Components.DamageImmunity created = new global::BravoNor.Engine.Components.DamageImmunity();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.GrantableAbility)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.DamageImmunity)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 2:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Deadly))
                    {
                        global::BravoNor.Engine.Components.Deadly created = new global::BravoNor.Engine.Components.Deadly();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.GrantableAbility)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Deadly)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 3:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Frenzy))
                    {
                        global::BravoNor.Engine.Components.Frenzy created = new global::BravoNor.Engine.Components.Frenzy();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.GrantableAbility)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Frenzy)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 4:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Truestrike))
                    {
                        global::BravoNor.Engine.Components.Truestrike created = new global::BravoNor.Engine.Components.Truestrike();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.GrantableAbility)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Truestrike)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 5:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Strikethrough))
                    {
                        global::BravoNor.Engine.Components.Strikethrough created = new global::BravoNor.Engine.Components.Strikethrough();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.GrantableAbility)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Strikethrough)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 6:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Afterlife))
                    {
                        global::BravoNor.Engine.Components.Afterlife created = new global::BravoNor.Engine.Components.Afterlife();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.GrantableAbility)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Afterlife)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 7:
                    if (value != null && !(value is global::BravoNor.Engine.Components.MinHealth))
                    {
                        global::BravoNor.Engine.Components.MinHealth created = new global::BravoNor.Engine.Components.MinHealth();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.GrantableAbility)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.MinHealth)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 8:
                    if (value == null)
                    {
                        // Field 8 needs an instance, so it must follow the ability field, as Write
                        // emits it. A stream that starts with 8 throws.
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.GrantableAbility));
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        Read(value.Counters, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                default:
                    if (value == null)
                    {
                        // Unknown data is skipped only after an ability instance exists.
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.GrantableAbility));
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            // An empty message has no ability field and throws.
            TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.GrantableAbility));
        }
        return value;
    }
    /// <summary>
    /// Writes Armor. ArmorAmount is nested under field 1 only when it is not null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Armor value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Armor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Armor), value.GetType());
        }
        global::BravoNor.Engine.Components.Data.ModifiableInt armorAmount = value.ArmorAmount;
        if (armorAmount != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(armorAmount, writer);
            Write(armorAmount, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Reads Armor. The result of the nested reader is stored into ArmorAmount.
    /// </summary>
    private static global::BravoNor.Engine.Components.Armor Read(global::BravoNor.Engine.Components.Armor value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Armor();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value.ArmorAmount = Read(value.ArmorAmount, source);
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
            value = new global::BravoNor.Engine.Components.Armor();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes LaneCombatHistory. KilledACard is always written first, then each potential victim
    /// under field 2.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.LaneCombatHistory value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.LaneCombatHistory))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.LaneCombatHistory), value.GetType());
        }
        bool killedACard = value.KilledACard;
        // A false value still costs two bytes, 0x08 00.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(killedACard, writer);
        global::System.Collections.Generic.List<int> potentialVictims = value.PotentialVictims;
        if (potentialVictims != null)
        {
            foreach (int item in potentialVictims)
            {
                // Field 2 as a varint is tag 0x10. The ids [4, 5] add 0x10 04 0x10 05.
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// Reads LaneCombatHistory. Victims are appended from packed or unpacked data.
    /// </summary>
    private static global::BravoNor.Engine.Components.LaneCombatHistory Read(global::BravoNor.Engine.Components.LaneCombatHistory value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.LaneCombatHistory();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.KilledACard = source.ReadBoolean();
                    }
                    break;
                case 2:
                    {
                        global::System.Collections.Generic.List<int> potentialVictims = value.PotentialVictims;
                        // Packed victims arrive as tag 0x12, then a length, then the varints.
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                potentialVictims.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            potentialVictims.Add(item);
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
            value = new global::BravoNor.Engine.Components.LaneCombatHistory();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes LethalDamageList.PotentialKillers, one field-1 varint per id.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.LethalDamageList value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.LethalDamageList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.LethalDamageList), value.GetType());
        }
        global::System.Collections.Generic.List<int> potentialKillers = value.PotentialKillers;
        if (potentialKillers != null)
        {
            foreach (int item in potentialKillers)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// Reads LethalDamageList, appending killers in stream order.
    /// </summary>
    private static global::BravoNor.Engine.Components.LethalDamageList Read(global::BravoNor.Engine.Components.LethalDamageList value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.LethalDamageList();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<int> potentialKillers = value.PotentialKillers;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                potentialKillers.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            potentialKillers.Add(item);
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
            value = new global::BravoNor.Engine.Components.LethalDamageList();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes PlayerIdData. EntityId is always written; PlayerId only when it is not null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.PlayerIdData value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.PlayerIdData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.PlayerIdData), value.GetType());
        }
        int entityId = value.EntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(entityId, writer);
        string playerId = value.PlayerId;
        if (playerId != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(playerId, writer);
        }
    }
    /// <summary>
    /// Reads PlayerIdData. A missing PlayerId keeps the new instance's starting value.
    /// </summary>
    private static global::BravoNor.Engine.Components.PlayerIdData Read(global::BravoNor.Engine.Components.PlayerIdData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.PlayerIdData();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.EntityId = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        value.PlayerId = source.ReadString();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.PlayerIdData();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes the Rolls map as one nested pair per entry under field 1. Entry order follows
    /// dictionary enumeration, which is unspecified.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SuperBlockHistory value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SuperBlockHistory))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SuperBlockHistory), value.GetType());
        }
        // A null map and an empty map both write nothing.
        global::System.Collections.Generic.Dictionary<int, bool> rolls = value.Rolls;
        if (rolls != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<int, bool> item in rolls)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Reads SuperBlockHistory. Pairs are added to the existing Rolls map, so reading into an
    /// existing instance keeps its entries.
    /// </summary>
    private static global::BravoNor.Engine.Components.SuperBlockHistory Read(global::BravoNor.Engine.Components.SuperBlockHistory value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SuperBlockHistory();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.Dictionary<int, bool> rolls = value.Rolls;
                        global::System.Collections.Generic.KeyValuePair<int, bool> item = default(global::System.Collections.Generic.KeyValuePair<int, bool>);
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        item = Read(default(global::System.Collections.Generic.KeyValuePair<int, bool>), source);
                        ProtoReader.EndSubItem(token, source);
                        // A repeated key keeps the last value read instead of throwing.
                        rolls[item.Key] = item.Value;
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.SuperBlockHistory();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes MinHealthSource.TargetIds unpacked, one header per id.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.MinHealthSource value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.MinHealthSource))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.MinHealthSource), value.GetType());
        }
        global::System.Collections.Generic.List<int> targetIds = value.TargetIds;
        if (targetIds != null)
        {
            foreach (int item in targetIds)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// Reads MinHealthSource, appending target ids from packed or unpacked data.
    /// </summary>
    private static global::BravoNor.Engine.Components.MinHealthSource Read(global::BravoNor.Engine.Components.MinHealthSource value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.MinHealthSource();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<int> targetIds = value.TargetIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                targetIds.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            targetIds.Add(item);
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
            value = new global::BravoNor.Engine.Components.MinHealthSource();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes DestToSourceMap as one nested key/value pair per entry under field 1. The pair writer
    /// decides how each EffectValue is laid out.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.EffectValueDescriptor value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.EffectValueDescriptor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectValueDescriptor), value.GetType());
        }
        // A null map and an empty map both write nothing.
        global::System.Collections.Generic.Dictionary<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue> destToSourceMap = value.DestToSourceMap;
        if (destToSourceMap != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue> item in destToSourceMap)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Reads EffectValueDescriptor. Each pair is read on its own, then stored in the existing map.
    /// </summary>
    private static global::BravoNor.Engine.Components.EffectValueDescriptor Read(global::BravoNor.Engine.Components.EffectValueDescriptor value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.EffectValueDescriptor();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.Dictionary<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue> destToSourceMap = value.DestToSourceMap;
                        global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue> item = default(global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue>);
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        item = Read(default(global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue>), source);
                        ProtoReader.EndSubItem(token, source);
                        // Keys are matched by EffectValue's own equality. A key that compares
                        // equal to an earlier one overwrites it instead of throwing.
                        destToSourceMap[item.Key] = item.Value;
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.EffectValueDescriptor();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes SplashDamage, with DamageAmount always written under field 1.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SplashDamage value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SplashDamage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SplashDamage), value.GetType());
        }
        int damageAmount = value.DamageAmount;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(damageAmount, writer);
    }
    /// <summary>
    /// Reads SplashDamage, creating it on the first field or at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.SplashDamage Read(global::BravoNor.Engine.Components.SplashDamage value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SplashDamage();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.DamageAmount = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.SplashDamage();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes a Multiplier: the concrete multiplier under 1 to 6, then Divider under 7. Divider is
    /// always written, including 0.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Multiplier value, ProtoWriter writer)
    {
        // Tests run in order, so a class that is two of these multipliers at once goes under the
        // lower field.
        if (value is global::BravoNor.Engine.Components.HeroHealthMultiplier)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.HeroHealthMultiplier)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.QueryMultiplier)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.QueryMultiplier)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TargetAttackMultiplier)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TargetAttackMultiplier)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TargetHealthMultiplier)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TargetHealthMultiplier)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SunGainedMultiplier)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SunGainedMultiplier)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Components.Multiplier))
        {
            // An unlisted runtime type throws, unless it is exactly Multiplier. Then only Divider
            // is written, and the reader refuses to build it back.
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Multiplier), value.GetType());
        }
        // Written after the subtype field so that the reader already has an instance when Divider
        // arrives. A divider of 4 adds the bytes 0x38 04.
        int divider = value.Divider;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(divider, writer);
    }
    /// <summary>
    /// Reads a Multiplier. Fields 1 to 6 create or merge the concrete class. Multiplier itself is
    /// never created, so Divider or unknown data before a subtype field, with no value passed in,
    /// throws.
    /// </summary>
    private static global::BravoNor.Engine.Components.Multiplier Read(global::BravoNor.Engine.Components.Multiplier value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // A different multiplier class already in value is replaced through Merge, and
                    // Divider, if already read, carries over.
                    if (value != null && !(value is global::BravoNor.Engine.Components.HeroHealthMultiplier))
                    {
                        global::BravoNor.Engine.Components.HeroHealthMultiplier created = new global::BravoNor.Engine.Components.HeroHealthMultiplier();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.Multiplier)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.HeroHealthMultiplier)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 2:
                    if (value != null && !(value is global::BravoNor.Engine.Components.QueryMultiplier))
                    {
                        global::BravoNor.Engine.Components.QueryMultiplier created = new global::BravoNor.Engine.Components.QueryMultiplier();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.Multiplier)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.QueryMultiplier)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 3:
                    if (value != null && !(value is global::BravoNor.Engine.Components.TargetAttackMultiplier))
                    {
                        global::BravoNor.Engine.Components.TargetAttackMultiplier created = new global::BravoNor.Engine.Components.TargetAttackMultiplier();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.Multiplier)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.TargetAttackMultiplier)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 4:
                    if (value != null && !(value is global::BravoNor.Engine.Components.TargetHealthMultiplier))
                    {
                        global::BravoNor.Engine.Components.TargetHealthMultiplier created = new global::BravoNor.Engine.Components.TargetHealthMultiplier();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.Multiplier)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.TargetHealthMultiplier)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 5:
                    if (value != null && !(value is global::BravoNor.Engine.Components.SunGainedMultiplier))
                    {
                        global::BravoNor.Engine.Components.SunGainedMultiplier created = new global::BravoNor.Engine.Components.SunGainedMultiplier();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.Multiplier)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.SunGainedMultiplier)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 6:
                    if (value != null && !(value is global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier))
                    {
                        global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier created = new global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.Multiplier)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 7:
                    // Divider needs an existing instance. Write puts it after the subtype field
                    // for this reason; a stream with 7 first throws.
                    if (value == null)
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Multiplier));
                    }
                    {
                        value.Divider = source.ReadInt32();
                    }
                    break;
                default:
                    if (value == null)
                    {
                        // Unknown data is only skipped once an instance exists.
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Multiplier));
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            // An empty message throws, since no class was named.
            TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Multiplier));
        }
        return value;
    }
    /// <summary>
    /// Writes DamageEffectRedirectorContext: two ints and a flag, all always written.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DamageEffectRedirectorContext value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DamageEffectRedirectorContext))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DamageEffectRedirectorContext), value.GetType());
        }
        int sourceId = value.SourceId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(sourceId, writer);
        int laneId = value.LaneId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(laneId, writer);
        bool showParticleEffect = value.ShowParticleEffect;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(showParticleEffect, writer);
    }
    /// <summary>
    /// Reads DamageEffectRedirectorContext. Each field takes the last value seen.
    /// </summary>
    private static global::BravoNor.Engine.Components.DamageEffectRedirectorContext Read(global::BravoNor.Engine.Components.DamageEffectRedirectorContext value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.DamageEffectRedirectorContext();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.SourceId = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        value.LaneId = source.ReadInt32();
                    }
                    break;
                case 3:
                    {
                        value.ShowParticleEffect = source.ReadBoolean();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.DamageEffectRedirectorContext();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes ShowTriggeredIcon.NamedAbilities, one field-1 varint per entry.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.ShowTriggeredIcon value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.ShowTriggeredIcon))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ShowTriggeredIcon), value.GetType());
        }
        global::System.Collections.Generic.List<int> namedAbilities = value.NamedAbilities;
        if (namedAbilities != null)
        {
            foreach (int item in namedAbilities)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// Reads ShowTriggeredIcon. Entries are appended, so an instance read into twice holds both
    /// sets.
    /// </summary>
    private static global::BravoNor.Engine.Components.ShowTriggeredIcon Read(global::BravoNor.Engine.Components.ShowTriggeredIcon value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.ShowTriggeredIcon();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<int> namedAbilities = value.NamedAbilities;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                namedAbilities.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            namedAbilities.Add(item);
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
            value = new global::BravoNor.Engine.Components.ShowTriggeredIcon();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes TurnTimer. StartTime is a 64-bit varint; 1,000,000 takes three bytes, a negative
    /// value ten.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TurnTimer value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TurnTimer))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TurnTimer), value.GetType());
        }
        long startTime = value.StartTime;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(startTime, writer);
    }
    /// <summary>
    /// Reads TurnTimer. ReadInt64 matches the 64-bit write, so large values are not cut to 32 bits.
    /// </summary>
    private static global::BravoNor.Engine.Components.TurnTimer Read(global::BravoNor.Engine.Components.TurnTimer value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.TurnTimer();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.StartTime = source.ReadInt64();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.TurnTimer();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes InLimbo.LastLocationIds in list order.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.InLimbo value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.InLimbo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.InLimbo), value.GetType());
        }
        global::System.Collections.Generic.List<int> lastLocationIds = value.LastLocationIds;
        if (lastLocationIds != null)
        {
            foreach (int item in lastLocationIds)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// Reads InLimbo, appending location ids in stream order.
    /// </summary>
    private static global::BravoNor.Engine.Components.InLimbo Read(global::BravoNor.Engine.Components.InLimbo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.InLimbo();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.List<int> lastLocationIds = value.LastLocationIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                lastLocationIds.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            lastLocationIds.Add(item);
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
            value = new global::BravoNor.Engine.Components.InLimbo();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes HeroHealthMultiplier. Faction is sent as its int, under field 1.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.HeroHealthMultiplier value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.HeroHealthMultiplier))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.HeroHealthMultiplier), value.GetType());
        }
        global::BravoNor.Engine.FactionType faction = value.Faction;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int factionWire = (int)faction;
        // Only 0 to 2 are accepted, the same range the reader checks. A value of 3 would throw
        // here.
        if (factionWire >= 0 && factionWire <= 2)
        {
            ProtoWriter.WriteInt32(factionWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, faction);
        }
    }
    /// <summary>
    /// Reads HeroHealthMultiplier. When reached through Multiplier, the instance made here also
    /// receives Divider afterwards.
    /// </summary>
    private static global::BravoNor.Engine.Components.HeroHealthMultiplier Read(global::BravoNor.Engine.Components.HeroHealthMultiplier value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.HeroHealthMultiplier();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        int wire = source.ReadInt32();
                        // The range matches Write, so any number above 2 or below 0 from the
                        // stream throws.
                        if (wire >= 0 && wire <= 2)
                        {
                            value.Faction = (global::BravoNor.Engine.FactionType)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.FactionType), wire);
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
            value = new global::BravoNor.Engine.Components.HeroHealthMultiplier();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes QueryMultiplier. Query is nested under field 1 when it is not null. Divider is added
    /// by Multiplier's Write, outside this message.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.QueryMultiplier value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.QueryMultiplier))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.QueryMultiplier), value.GetType());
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
    /// <summary>
    /// Reads QueryMultiplier, storing the nested query read back into Query.
    /// </summary>
    private static global::BravoNor.Engine.Components.QueryMultiplier Read(global::BravoNor.Engine.Components.QueryMultiplier value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.QueryMultiplier();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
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
            value = new global::BravoNor.Engine.Components.QueryMultiplier();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// TargetAttackMultiplier has no members here. An exact instance writes an empty message; a
    /// subclass throws.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TargetAttackMultiplier value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TargetAttackMultiplier))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TargetAttackMultiplier), value.GetType());
        }
    }
    /// <summary>
    /// Reads TargetAttackMultiplier. Every field is skipped, and an empty message still gives a new
    /// instance.
    /// </summary>
    private static global::BravoNor.Engine.Components.TargetAttackMultiplier Read(global::BravoNor.Engine.Components.TargetAttackMultiplier value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.TargetAttackMultiplier();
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
            value = new global::BravoNor.Engine.Components.TargetAttackMultiplier();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// TargetHealthMultiplier has no members here. An exact instance writes an empty message.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TargetHealthMultiplier value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TargetHealthMultiplier))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TargetHealthMultiplier), value.GetType());
        }
    }
    /// <summary>
    /// Reads TargetHealthMultiplier, skipping every field and creating the instance if needed.
    /// </summary>
    private static global::BravoNor.Engine.Components.TargetHealthMultiplier Read(global::BravoNor.Engine.Components.TargetHealthMultiplier value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.TargetHealthMultiplier();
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
            value = new global::BravoNor.Engine.Components.TargetHealthMultiplier();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes SunGainedMultiplier, using the same 0-to-2 FactionType range as HeroHealthMultiplier.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SunGainedMultiplier value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SunGainedMultiplier))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SunGainedMultiplier), value.GetType());
        }
        global::BravoNor.Engine.FactionType faction = value.Faction;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int factionWire = (int)faction;
        // A value outside 0 to 2 throws, matching the reader.
        if (factionWire >= 0 && factionWire <= 2)
        {
            ProtoWriter.WriteInt32(factionWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, faction);
        }
    }
    /// <summary>
    /// Reads SunGainedMultiplier, creating it on the first field or at the end.
    /// </summary>
    private static global::BravoNor.Engine.Components.SunGainedMultiplier Read(global::BravoNor.Engine.Components.SunGainedMultiplier value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SunGainedMultiplier();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        int wire = source.ReadInt32();
                        // An out-of-range number throws instead of being cast into FactionType.
                        if (wire >= 0 && wire <= 2)
                        {
                            value.Faction = (global::BravoNor.Engine.FactionType)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.FactionType), wire);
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
            value = new global::BravoNor.Engine.Components.SunGainedMultiplier();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// TargetAttackOrHealthMultiplier has no members here. An exact instance writes an empty
    /// message.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier), value.GetType());
        }
    }
    /// <summary>
    /// Reads TargetAttackOrHealthMultiplier, skipping every field and creating the instance if
    /// needed.
    /// </summary>
    private static global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier Read(global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier();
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
            value = new global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes a component as exactly one nested message, under the field of its class. These field
    /// numbers are part of the stored format. If one changes, earlier data reads back as a
    /// different class or fails to read. The subtype's own Write puts its members inside the nested
    /// message, never at this level.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Component value, ProtoWriter writer)
    {
        // `is` also matches subclasses. An unregistered subclass of a listed component enters that
        // class's branch and is then refused by the class's own Write, which checks the exact
        // type.
        if (value is global::BravoNor.Engine.Components.MarkerComponent)
        {
            // Field 1 with the length-delimited wire type is the single tag byte 0x0A. From field
            // 16 up the tag takes two bytes: field 18 gives 146, written as 0x92 0x01.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // Null is passed because the nested message wraps the object already being written.
            // Member objects elsewhere pass themselves.
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.MarkerComponent)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Lane)
        {
            // Field 3 follows 1 because field 2 is kept for Condition, which is only tested after
            // every class.
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Lane)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.ActiveTargets)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.ActiveTargets)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Attack)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Attack)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Card)
        {
            // Field 7 is absent from the class list because it is kept for EffectDescriptor, just
            // as 2 and 4 are kept for Condition and Terrain.
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Card)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Deck)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Deck)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DeckAssociation)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DeckAssociation)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DeckElement)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DeckElement)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DiscardPile)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DiscardPile)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DiscardPileAssociation)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DiscardPileAssociation)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DiscardPileElement)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DiscardPileElement)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DrawConfig)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DrawConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.EffectEntities)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EffectEntities)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.EffectEntity)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EffectEntity)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.EntityFilter)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EntityFilter)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Hand)
        {
            ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Hand)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.HandAssociation)
        {
            ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.HandAssociation)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.HandElement)
        {
            ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.HandElement)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Health)
        {
            ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Health)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Hero)
        {
            ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Hero)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.LaneElement)
        {
            ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.LaneElement)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.OneTimeEffectZone)
        {
            ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.OneTimeEffectZone)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.OneTimeEffectZoneElement)
        {
            ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.OneTimeEffectZoneElement)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.OrderedCardPool)
        {
            ProtoWriter.WriteFieldHeader(27, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.OrderedCardPool)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Owner)
        {
            ProtoWriter.WriteFieldHeader(28, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Owner)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SunCoins)
        {
            ProtoWriter.WriteFieldHeader(29, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SunCoins)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SunCost)
        {
            ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SunCost)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SunCounter)
        {
            ProtoWriter.WriteFieldHeader(31, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SunCounter)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SuperBlocker)
        {
            ProtoWriter.WriteFieldHeader(32, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SuperBlocker)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SuperpowerPool)
        {
            ProtoWriter.WriteFieldHeader(33, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SuperpowerPool)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SuperpowerPoolAssociation)
        {
            ProtoWriter.WriteFieldHeader(34, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SuperpowerPoolAssociation)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Targets)
        {
            ProtoWriter.WriteFieldHeader(35, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Targets)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TurnCounter)
        {
            ProtoWriter.WriteFieldHeader(36, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TurnCounter)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.EffectEntitiesDescriptor)
        {
            ProtoWriter.WriteFieldHeader(37, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EffectEntitiesDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.ScriptedPlay)
        {
            ProtoWriter.WriteFieldHeader(38, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.ScriptedPlay)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.OrderedScriptedPlays)
        {
            ProtoWriter.WriteFieldHeader(39, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.OrderedScriptedPlays)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Rarity)
        {
            ProtoWriter.WriteFieldHeader(40, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Rarity)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.CreateLane)
        {
            ProtoWriter.WriteFieldHeader(41, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.CreateLane)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.EffectEntityGrouping)
        {
            ProtoWriter.WriteFieldHeader(42, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EffectEntityGrouping)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.MoveCardToTopOfDeck)
        {
            ProtoWriter.WriteFieldHeader(43, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.MoveCardToTopOfDeck)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.ForcedSuperblock)
        {
            ProtoWriter.WriteFieldHeader(44, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.ForcedSuperblock)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Subtypes)
        {
            ProtoWriter.WriteFieldHeader(45, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Subtypes)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Tags)
        {
            ProtoWriter.WriteFieldHeader(46, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Tags)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.GrantableAbility)
        {
            // GrantableAbility takes 47 even though its Read never creates a bare
            // GrantableAbility. Its own Write then adds the concrete ability field inside.
            ProtoWriter.WriteFieldHeader(47, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.GrantableAbility)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Armor)
        {
            ProtoWriter.WriteFieldHeader(48, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Armor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.LaneCombatHistory)
        {
            ProtoWriter.WriteFieldHeader(49, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.LaneCombatHistory)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.LethalDamageList)
        {
            ProtoWriter.WriteFieldHeader(50, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.LethalDamageList)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.PlayerIdData)
        {
            ProtoWriter.WriteFieldHeader(51, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.PlayerIdData)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SuperBlockHistory)
        {
            ProtoWriter.WriteFieldHeader(52, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SuperBlockHistory)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.MinHealthSource)
        {
            ProtoWriter.WriteFieldHeader(53, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.MinHealthSource)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.EffectValueDescriptor)
        {
            ProtoWriter.WriteFieldHeader(54, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EffectValueDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SplashDamage)
        {
            ProtoWriter.WriteFieldHeader(55, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SplashDamage)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Multiplier)
        {
            // Multiplier is nested twice: field 56 here, then the concrete multiplier's field
            // inside Multiplier's own message.
            ProtoWriter.WriteFieldHeader(56, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Multiplier)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DamageEffectRedirectorContext)
        {
            ProtoWriter.WriteFieldHeader(57, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DamageEffectRedirectorContext)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.ShowTriggeredIcon)
        {
            ProtoWriter.WriteFieldHeader(58, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.ShowTriggeredIcon)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TurnTimer)
        {
            ProtoWriter.WriteFieldHeader(59, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TurnTimer)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.InLimbo)
        {
            ProtoWriter.WriteFieldHeader(60, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.InLimbo)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Condition)
        {
            // This test comes after every class test. An object that is both a listed class and a
            // Condition therefore goes under its class field. Moving this branch up would change
            // the field such objects are stored under.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Condition)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Terrain)
        {
            // Only an object that matched no class and is not a Condition reaches field 4.
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Terrain)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.EffectDescriptor)
        {
            // Field 7 is reached only after the Condition and Terrain tests fail. An object that
            // is both a Condition and an EffectDescriptor is therefore written as a Condition.
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Component))
        {
            // This throws for any runtime type that matched none of the tests above, unless it is
            // exactly Component. An exact Component writes an empty message.
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Component), value.GetType());
        }
    }
    /// <summary>
    /// Reads one Component message, and the first subtype field sets its class. A null value is
    /// handed to the subtype reader, which creates the instance. A value of another class is
    /// swapped for a new instance through Merge. Component itself is never created here, so an
    /// empty message throws, and so does an unknown field that comes before any subtype field.
    /// </summary>
    private static global::BravoNor.Engine.Component Read(global::BravoNor.Engine.Component value, ProtoReader source)
    {
        int field;
        // Fields are handled in the order they arrive. A message carrying two different subtype
        // fields switches class twice and returns the class of the last one.
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // A non-null value of another class was either passed in by the caller or
                    // created by an earlier field of this message. The new instance replaces it
                    // below.
                    if (value != null && !(value is global::BravoNor.Engine.Components.MarkerComponent))
                    {
                        global::BravoNor.Engine.Components.MarkerComponent created = new global::BravoNor.Engine.Components.MarkerComponent();
                        // The new instance is registered with the reader before Merge fills it, as
                        // every creation in this model is.
                        ProtoReader.NoteObject(created, source);
                        // Merge moves the state read so far into the new instance and returns it.
                        // The result must be assigned, or later fields would go on landing in the
                        // old object.
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        // The nested message is bounded by its length prefix. EndSubItem then
                        // checks that the subtype reader stopped exactly at its end.
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // A null value survives the cast, and the MarkerComponent reader then
                        // creates the instance itself.
                        value = Read((global::BravoNor.Engine.Components.MarkerComponent)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 3:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Lane))
                    {
                        global::BravoNor.Engine.Components.Lane created = new global::BravoNor.Engine.Components.Lane();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Lane)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 5:
                    if (value != null && !(value is global::BravoNor.Engine.Components.ActiveTargets))
                    {
                        global::BravoNor.Engine.Components.ActiveTargets created = new global::BravoNor.Engine.Components.ActiveTargets();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.ActiveTargets)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 6:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Attack))
                    {
                        global::BravoNor.Engine.Components.Attack created = new global::BravoNor.Engine.Components.Attack();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Attack)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 8:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Card))
                    {
                        global::BravoNor.Engine.Components.Card created = new global::BravoNor.Engine.Components.Card();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Card)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 9:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Deck))
                    {
                        global::BravoNor.Engine.Components.Deck created = new global::BravoNor.Engine.Components.Deck();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Deck)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 10:
                    if (value != null && !(value is global::BravoNor.Engine.Components.DeckAssociation))
                    {
                        global::BravoNor.Engine.Components.DeckAssociation created = new global::BravoNor.Engine.Components.DeckAssociation();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.DeckAssociation)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 11:
                    if (value != null && !(value is global::BravoNor.Engine.Components.DeckElement))
                    {
                        global::BravoNor.Engine.Components.DeckElement created = new global::BravoNor.Engine.Components.DeckElement();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.DeckElement)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 12:
                    if (value != null && !(value is global::BravoNor.Engine.Components.DiscardPile))
                    {
                        global::BravoNor.Engine.Components.DiscardPile created = new global::BravoNor.Engine.Components.DiscardPile();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.DiscardPile)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 13:
                    if (value != null && !(value is global::BravoNor.Engine.Components.DiscardPileAssociation))
                    {
                        global::BravoNor.Engine.Components.DiscardPileAssociation created = new global::BravoNor.Engine.Components.DiscardPileAssociation();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.DiscardPileAssociation)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 14:
                    if (value != null && !(value is global::BravoNor.Engine.Components.DiscardPileElement))
                    {
                        global::BravoNor.Engine.Components.DiscardPileElement created = new global::BravoNor.Engine.Components.DiscardPileElement();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.DiscardPileElement)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 15:
                    if (value != null && !(value is global::BravoNor.Engine.Components.DrawConfig))
                    {
                        global::BravoNor.Engine.Components.DrawConfig created = new global::BravoNor.Engine.Components.DrawConfig();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.DrawConfig)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 16:
                    if (value != null && !(value is global::BravoNor.Engine.Components.EffectEntities))
                    {
                        global::BravoNor.Engine.Components.EffectEntities created = new global::BravoNor.Engine.Components.EffectEntities();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.EffectEntities)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 17:
                    if (value != null && !(value is global::BravoNor.Engine.Components.EffectEntity))
                    {
                        global::BravoNor.Engine.Components.EffectEntity created = new global::BravoNor.Engine.Components.EffectEntity();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.EffectEntity)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 18:
                    if (value != null && !(value is global::BravoNor.Engine.Components.EntityFilter))
                    {
                        global::BravoNor.Engine.Components.EntityFilter created = new global::BravoNor.Engine.Components.EntityFilter();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.EntityFilter)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 19:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Hand))
                    {
                        global::BravoNor.Engine.Components.Hand created = new global::BravoNor.Engine.Components.Hand();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Hand)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 20:
                    if (value != null && !(value is global::BravoNor.Engine.Components.HandAssociation))
                    {
                        global::BravoNor.Engine.Components.HandAssociation created = new global::BravoNor.Engine.Components.HandAssociation();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.HandAssociation)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 21:
                    if (value != null && !(value is global::BravoNor.Engine.Components.HandElement))
                    {
                        global::BravoNor.Engine.Components.HandElement created = new global::BravoNor.Engine.Components.HandElement();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.HandElement)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 22:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Health))
                    {
                        global::BravoNor.Engine.Components.Health created = new global::BravoNor.Engine.Components.Health();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Health)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 23:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Hero))
                    {
                        global::BravoNor.Engine.Components.Hero created = new global::BravoNor.Engine.Components.Hero();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Hero)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 24:
                    if (value != null && !(value is global::BravoNor.Engine.Components.LaneElement))
                    {
                        global::BravoNor.Engine.Components.LaneElement created = new global::BravoNor.Engine.Components.LaneElement();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.LaneElement)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 25:
                    if (value != null && !(value is global::BravoNor.Engine.Components.OneTimeEffectZone))
                    {
                        global::BravoNor.Engine.Components.OneTimeEffectZone created = new global::BravoNor.Engine.Components.OneTimeEffectZone();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.OneTimeEffectZone)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 26:
                    if (value != null && !(value is global::BravoNor.Engine.Components.OneTimeEffectZoneElement))
                    {
                        global::BravoNor.Engine.Components.OneTimeEffectZoneElement created = new global::BravoNor.Engine.Components.OneTimeEffectZoneElement();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.OneTimeEffectZoneElement)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 27:
                    if (value != null && !(value is global::BravoNor.Engine.Components.OrderedCardPool))
                    {
                        global::BravoNor.Engine.Components.OrderedCardPool created = new global::BravoNor.Engine.Components.OrderedCardPool();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.OrderedCardPool)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 28:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Owner))
                    {
                        global::BravoNor.Engine.Components.Owner created = new global::BravoNor.Engine.Components.Owner();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Owner)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 29:
                    if (value != null && !(value is global::BravoNor.Engine.Components.SunCoins))
                    {
                        global::BravoNor.Engine.Components.SunCoins created = new global::BravoNor.Engine.Components.SunCoins();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.SunCoins)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 30:
                    if (value != null && !(value is global::BravoNor.Engine.Components.SunCost))
                    {
                        global::BravoNor.Engine.Components.SunCost created = new global::BravoNor.Engine.Components.SunCost();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.SunCost)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 31:
                    if (value != null && !(value is global::BravoNor.Engine.Components.SunCounter))
                    {
                        global::BravoNor.Engine.Components.SunCounter created = new global::BravoNor.Engine.Components.SunCounter();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.SunCounter)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 32:
                    if (value != null && !(value is global::BravoNor.Engine.Components.SuperBlocker))
                    {
                        global::BravoNor.Engine.Components.SuperBlocker created = new global::BravoNor.Engine.Components.SuperBlocker();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.SuperBlocker)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 33:
                    if (value != null && !(value is global::BravoNor.Engine.Components.SuperpowerPool))
                    {
                        global::BravoNor.Engine.Components.SuperpowerPool created = new global::BravoNor.Engine.Components.SuperpowerPool();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.SuperpowerPool)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 34:
                    if (value != null && !(value is global::BravoNor.Engine.Components.SuperpowerPoolAssociation))
                    {
                        global::BravoNor.Engine.Components.SuperpowerPoolAssociation created = new global::BravoNor.Engine.Components.SuperpowerPoolAssociation();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.SuperpowerPoolAssociation)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 35:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Targets))
                    {
                        global::BravoNor.Engine.Components.Targets created = new global::BravoNor.Engine.Components.Targets();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Targets)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 36:
                    if (value != null && !(value is global::BravoNor.Engine.Components.TurnCounter))
                    {
                        global::BravoNor.Engine.Components.TurnCounter created = new global::BravoNor.Engine.Components.TurnCounter();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.TurnCounter)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 37:
                    if (value != null && !(value is global::BravoNor.Engine.Components.EffectEntitiesDescriptor))
                    {
                        global::BravoNor.Engine.Components.EffectEntitiesDescriptor created = new global::BravoNor.Engine.Components.EffectEntitiesDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.EffectEntitiesDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 38:
                    if (value != null && !(value is global::BravoNor.Engine.Components.ScriptedPlay))
                    {
                        global::BravoNor.Engine.Components.ScriptedPlay created = new global::BravoNor.Engine.Components.ScriptedPlay();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.ScriptedPlay)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 39:
                    if (value != null && !(value is global::BravoNor.Engine.Components.OrderedScriptedPlays))
                    {
                        global::BravoNor.Engine.Components.OrderedScriptedPlays created = new global::BravoNor.Engine.Components.OrderedScriptedPlays();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.OrderedScriptedPlays)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 40:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Rarity))
                    {
                        global::BravoNor.Engine.Components.Rarity created = new global::BravoNor.Engine.Components.Rarity();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Rarity)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 41:
                    if (value != null && !(value is global::BravoNor.Engine.Components.CreateLane))
                    {
                        global::BravoNor.Engine.Components.CreateLane created = new global::BravoNor.Engine.Components.CreateLane();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.CreateLane)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 42:
                    if (value != null && !(value is global::BravoNor.Engine.Components.EffectEntityGrouping))
                    {
                        global::BravoNor.Engine.Components.EffectEntityGrouping created = new global::BravoNor.Engine.Components.EffectEntityGrouping();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.EffectEntityGrouping)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 43:
                    if (value != null && !(value is global::BravoNor.Engine.Components.MoveCardToTopOfDeck))
                    {
                        global::BravoNor.Engine.Components.MoveCardToTopOfDeck created = new global::BravoNor.Engine.Components.MoveCardToTopOfDeck();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.MoveCardToTopOfDeck)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 44:
                    if (value != null && !(value is global::BravoNor.Engine.Components.ForcedSuperblock))
                    {
                        global::BravoNor.Engine.Components.ForcedSuperblock created = new global::BravoNor.Engine.Components.ForcedSuperblock();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.ForcedSuperblock)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 45:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Subtypes))
                    {
                        global::BravoNor.Engine.Components.Subtypes created = new global::BravoNor.Engine.Components.Subtypes();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Subtypes)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 46:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Tags))
                    {
                        global::BravoNor.Engine.Components.Tags created = new global::BravoNor.Engine.Components.Tags();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Tags)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 47:
                    // GrantableAbility is never created here. An existing value of another class
                    // throws instead of being merged.
                    if (value != null && !(value is global::BravoNor.Engine.Components.GrantableAbility))
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.GrantableAbility));
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // A null value goes on to GrantableAbility's reader. That reader builds a
                        // concrete ability from its first subtype field, or throws.
                        value = Read((global::BravoNor.Engine.Components.GrantableAbility)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 48:
                    if (value != null && !(value is global::BravoNor.Engine.Components.Armor))
                    {
                        global::BravoNor.Engine.Components.Armor created = new global::BravoNor.Engine.Components.Armor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Armor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 49:
                    if (value != null && !(value is global::BravoNor.Engine.Components.LaneCombatHistory))
                    {
                        global::BravoNor.Engine.Components.LaneCombatHistory created = new global::BravoNor.Engine.Components.LaneCombatHistory();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.LaneCombatHistory)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 50:
                    if (value != null && !(value is global::BravoNor.Engine.Components.LethalDamageList))
                    {
                        global::BravoNor.Engine.Components.LethalDamageList created = new global::BravoNor.Engine.Components.LethalDamageList();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.LethalDamageList)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 51:
                    if (value != null && !(value is global::BravoNor.Engine.Components.PlayerIdData))
                    {
                        global::BravoNor.Engine.Components.PlayerIdData created = new global::BravoNor.Engine.Components.PlayerIdData();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.PlayerIdData)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 52:
                    if (value != null && !(value is global::BravoNor.Engine.Components.SuperBlockHistory))
                    {
                        global::BravoNor.Engine.Components.SuperBlockHistory created = new global::BravoNor.Engine.Components.SuperBlockHistory();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.SuperBlockHistory)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 53:
                    if (value != null && !(value is global::BravoNor.Engine.Components.MinHealthSource))
                    {
                        global::BravoNor.Engine.Components.MinHealthSource created = new global::BravoNor.Engine.Components.MinHealthSource();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.MinHealthSource)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 54:
                    if (value != null && !(value is global::BravoNor.Engine.Components.EffectValueDescriptor))
                    {
                        global::BravoNor.Engine.Components.EffectValueDescriptor created = new global::BravoNor.Engine.Components.EffectValueDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.EffectValueDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 55:
                    if (value != null && !(value is global::BravoNor.Engine.Components.SplashDamage))
                    {
                        global::BravoNor.Engine.Components.SplashDamage created = new global::BravoNor.Engine.Components.SplashDamage();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.SplashDamage)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 56:
                    // Multiplier follows the same rule as GrantableAbility: it is never created
                    // here, so an existing value of another class throws.
                    if (value != null && !(value is global::BravoNor.Engine.Components.Multiplier))
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Multiplier));
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // With value null, the Multiplier reader needs a subtype field (1 to 6)
                        // before its Divider field, or it throws.
                        value = Read((global::BravoNor.Engine.Components.Multiplier)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 57:
                    if (value != null && !(value is global::BravoNor.Engine.Components.DamageEffectRedirectorContext))
                    {
                        global::BravoNor.Engine.Components.DamageEffectRedirectorContext created = new global::BravoNor.Engine.Components.DamageEffectRedirectorContext();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.DamageEffectRedirectorContext)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 58:
                    if (value != null && !(value is global::BravoNor.Engine.Components.ShowTriggeredIcon))
                    {
                        global::BravoNor.Engine.Components.ShowTriggeredIcon created = new global::BravoNor.Engine.Components.ShowTriggeredIcon();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.ShowTriggeredIcon)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 59:
                    if (value != null && !(value is global::BravoNor.Engine.Components.TurnTimer))
                    {
                        global::BravoNor.Engine.Components.TurnTimer created = new global::BravoNor.Engine.Components.TurnTimer();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.TurnTimer)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 60:
                    if (value != null && !(value is global::BravoNor.Engine.Components.InLimbo))
                    {
                        global::BravoNor.Engine.Components.InLimbo created = new global::BravoNor.Engine.Components.InLimbo();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.InLimbo)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 2:
                    // Condition cannot be created here either. Only a Condition already held in
                    // value, or one built by Condition's reader from its field 1, gets through.
                    if (value != null && !(value is global::BravoNor.Engine.Components.Condition))
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Condition));
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Condition)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 4:
                    // Terrain's reader never creates an instance. This case therefore succeeds
                    // only when value already holds a Terrain; with null it always throws.
                    if (value != null && !(value is global::BravoNor.Engine.Components.Terrain))
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Terrain));
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.Terrain)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 7:
                    // EffectDescriptor is not created here. Its own reader creates the subtype
                    // named by the first field inside the nested message.
                    if (value != null && !(value is global::BravoNor.Engine.Components.EffectDescriptor))
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.EffectDescriptor));
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.EffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                default:
                    // Component cannot be instantiated, so unknown data before any subtype field
                    // throws. Once an instance exists, the unknown field is skipped, so newer
                    // fields still load.
                    if (value == null)
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Component));
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            // An empty message names no class, so it throws here instead of returning null.
            TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Component));
        }
        return value;
    }
}
