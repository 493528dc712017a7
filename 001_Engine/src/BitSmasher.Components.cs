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
    private static void Write(global::BravoNor.Engine.Components.Condition value, ProtoWriter writer)
    {
        if (value is global::BravoNor.Engine.Components.EffectValueCondition)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token34 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EffectValueCondition)value, writer);
            ProtoWriter.EndSubItem(token34, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Components.Condition))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Condition), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Components.Condition Read(global::BravoNor.Engine.Components.Condition value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (value != null && !(value is global::BravoNor.Engine.Components.EffectValueCondition))
                    {
                        global::BravoNor.Engine.Components.EffectValueCondition created = new global::BravoNor.Engine.Components.EffectValueCondition();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.Condition)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.EffectValueCondition)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                default:
                    if (value == null)
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Condition));
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Condition));
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Components.Lane value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Lane))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Lane), value.GetType());
        }
        global::System.Collections.Generic.Dictionary<int, global::System.Collections.Generic.List<int>> v35 = value.PlayerToFighterMap;
        if (v35 != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>> item36 in v35)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token37 = ProtoWriter.StartSubItem(null, writer);
                Write(item36, writer);
                ProtoWriter.EndSubItem(token37, writer);
            }
        }
        int v38 = value.CombatOrderIndex;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v38, writer);
    }
    private static global::BravoNor.Engine.Components.Lane Read(global::BravoNor.Engine.Components.Lane value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Lane();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.Dictionary<int, global::System.Collections.Generic.List<int>> items39 = value.PlayerToFighterMap;
                        global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>> item40 = default(global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>>);
                        SubItemToken token41 = ProtoReader.StartSubItem(source);
                        item40 = Read(default(global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>>), source);
                        ProtoReader.EndSubItem(token41, source);
                        items39[item40.Key] = item40.Value;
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
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.Lane();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Components.Terrain value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Terrain))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Terrain), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Components.Terrain Read(global::BravoNor.Engine.Components.Terrain value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Terrain));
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
            TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Terrain));
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Components.DamageEffectDescriptor value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DamageEffectDescriptor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DamageEffectDescriptor), value.GetType());
        }
        int v42 = value.DamageAmount;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v42, writer);
    }
    private static global::BravoNor.Engine.Components.DamageEffectDescriptor Read(global::BravoNor.Engine.Components.DamageEffectDescriptor value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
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
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.DamageEffectDescriptor();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Components.ActiveTargets value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.ActiveTargets))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ActiveTargets), value.GetType());
        }
        global::System.Collections.Generic.List<int> v43 = value.TargetIds;
        if (v43 != null)
        {
            foreach (int item44 in v43)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item44, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.List<int> items45 = value.TargetIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token47 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item46 = default(int);
                                item46 = source.ReadInt32();
                                items45.Add(item46);
                            }
                            ProtoReader.EndSubItem(token47, source);
                        }
                        else
                        {
                            int item46 = default(int);
                            item46 = source.ReadInt32();
                            items45.Add(item46);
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
    private static void Write(global::BravoNor.Engine.Components.Attack value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Attack))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Attack), value.GetType());
        }
        global::BravoNor.Engine.Components.Data.ModifiableInt v48 = value.AttackValue;
        if (v48 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token49 = ProtoWriter.StartSubItem(v48, writer);
            Write(v48, writer);
            ProtoWriter.EndSubItem(token49, writer);
        }
    }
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
                        SubItemToken token50 = ProtoReader.StartSubItem(source);
                        value.AttackValue = Read(value.AttackValue, source);
                        ProtoReader.EndSubItem(token50, source);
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
    private static void Write(global::BravoNor.Engine.Components.EffectDescriptor value, ProtoWriter writer)
    {
        if (value is global::BravoNor.Engine.Components.DamageEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token51 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DamageEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token51, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DrawCardEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token52 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DrawCardEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token52, writer);
        }
        else if (value is global::BravoNor.Engine.Components.HealEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token53 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.HealEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token53, writer);
        }
        else if (value is global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token54 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token54, writer);
        }
        else if (value is global::BravoNor.Engine.Components.GainSunEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token55 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.GainSunEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token55, writer);
        }
        else if (value is global::BravoNor.Engine.Components.CreateCardEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            SubItemToken token56 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.CreateCardEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token56, writer);
        }
        else if (value is global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            SubItemToken token57 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token57, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            SubItemToken token58 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token58, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
            SubItemToken token59 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token59, writer);
        }
        else if (value is global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
            SubItemToken token60 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token60, writer);
        }
        else if (value is global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
            SubItemToken token61 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token61, writer);
        }
        else if (value is global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
            SubItemToken token62 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token62, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
            SubItemToken token63 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor)value, writer);
            ProtoWriter.EndSubItem(token63, writer);
        }
        else if (value is global::BravoNor.Engine.Components.RemovableEffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token64 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.RemovableEffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token64, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Components.EffectDescriptor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectDescriptor), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Components.EffectDescriptor Read(global::BravoNor.Engine.Components.EffectDescriptor value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (value != null && !(value is global::BravoNor.Engine.Components.DamageEffectDescriptor))
                    {
                        global::BravoNor.Engine.Components.DamageEffectDescriptor created = new global::BravoNor.Engine.Components.DamageEffectDescriptor();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.EffectDescriptor)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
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
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.RemovableEffectDescriptor));
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.RemovableEffectDescriptor)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                default:
                    if (value == null)
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.EffectDescriptor));
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.EffectDescriptor));
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Components.Card value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Card))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Card), value.GetType());
        }
        int v65 = value.Guid;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v65, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.Deck value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Deck))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Deck), value.GetType());
        }
        int v66 = value.MinimumSize;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v66, writer);
        bool v67 = value.ShuffleAtStartOfGame;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v67, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.DeckAssociation value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DeckAssociation))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DeckAssociation), value.GetType());
        }
        int v68 = value.DeckEntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v68, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.DeckElement value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DeckElement))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DeckElement), value.GetType());
        }
        int v69 = value.DeckEntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v69, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.DiscardPile value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DiscardPile))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DiscardPile), value.GetType());
        }
        global::System.Collections.Generic.List<int> v70 = value.CardIds;
        if (v70 != null)
        {
            foreach (int item71 in v70)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item71, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.List<int> items72 = value.CardIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token74 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item73 = default(int);
                                item73 = source.ReadInt32();
                                items72.Add(item73);
                            }
                            ProtoReader.EndSubItem(token74, source);
                        }
                        else
                        {
                            int item73 = default(int);
                            item73 = source.ReadInt32();
                            items72.Add(item73);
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
    private static void Write(global::BravoNor.Engine.Components.DiscardPileAssociation value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DiscardPileAssociation))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DiscardPileAssociation), value.GetType());
        }
        int v75 = value.DiscardPileId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v75, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.DiscardPileElement value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DiscardPileElement))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DiscardPileElement), value.GetType());
        }
        int v76 = value.DiscardPileId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v76, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.DrawConfig value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DrawConfig))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DrawConfig), value.GetType());
        }
        int v77 = value.InitialDrawsFromDeck;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v77, writer);
        int v78 = value.InitialDrawsFromSuperpowerPool;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v78, writer);
        int v79 = value.NumToDrawFromDeckPerTurn;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v79, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.EffectEntities value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.EffectEntities))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectEntities), value.GetType());
        }
        global::System.Collections.Generic.List<int> v80 = value.EntityIds;
        if (v80 != null)
        {
            foreach (int item81 in v80)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item81, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.List<int> items82 = value.EntityIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token84 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item83 = default(int);
                                item83 = source.ReadInt32();
                                items82.Add(item83);
                            }
                            ProtoReader.EndSubItem(token84, source);
                        }
                        else
                        {
                            int item83 = default(int);
                            item83 = source.ReadInt32();
                            items82.Add(item83);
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
    private static void Write(global::BravoNor.Engine.Components.EffectEntity value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.EffectEntity))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectEntity), value.GetType());
        }
        int v85 = value.SourceId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v85, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.EntityFilter value, ProtoWriter writer)
    {
        if (value is global::BravoNor.Engine.Components.TargetEntityFilter)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token86 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TargetEntityFilter)value, writer);
            ProtoWriter.EndSubItem(token86, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TriggerSourceFilter)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token87 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TriggerSourceFilter)value, writer);
            ProtoWriter.EndSubItem(token87, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TriggerTargetFilter)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token88 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TriggerTargetFilter)value, writer);
            ProtoWriter.EndSubItem(token88, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SelfEntityFilter)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token89 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SelfEntityFilter)value, writer);
            ProtoWriter.EndSubItem(token89, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SelfLaneEntityFilter)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token90 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SelfLaneEntityFilter)value, writer);
            ProtoWriter.EndSubItem(token90, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TargetLaneEntityFilter)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token91 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TargetLaneEntityFilter)value, writer);
            ProtoWriter.EndSubItem(token91, writer);
        }
        else if (value is global::BravoNor.Engine.Components.PlayerInfoCondition)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            SubItemToken token92 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.PlayerInfoCondition)value, writer);
            ProtoWriter.EndSubItem(token92, writer);
        }
        else if (value is global::BravoNor.Engine.Components.QueryEntityCondition)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            SubItemToken token93 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.QueryEntityCondition)value, writer);
            ProtoWriter.EndSubItem(token93, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Components.EntityFilter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EntityFilter), value.GetType());
        }
        global::BravoNor.Engine.EntityQuery v94 = value.Query;
        if (v94 != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            SubItemToken token95 = ProtoWriter.StartSubItem(v94, writer);
            Write(v94, writer);
            ProtoWriter.EndSubItem(token95, writer);
        }
    }
    private static global::BravoNor.Engine.Components.EntityFilter Read(global::BravoNor.Engine.Components.EntityFilter value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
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
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.EntityFilter();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        SubItemToken token96 = ProtoReader.StartSubItem(source);
                        value.Query = Read(value.Query, source);
                        ProtoReader.EndSubItem(token96, source);
                    }
                    break;
                default:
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
            value = new global::BravoNor.Engine.Components.EntityFilter();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Components.Hand value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Hand))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Hand), value.GetType());
        }
        global::System.Collections.Generic.List<int> v97 = value.CardIds;
        if (v97 != null)
        {
            foreach (int item98 in v97)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item98, writer);
            }
        }
        int v99 = value.MaxCards;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v99, writer);
    }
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
                        global::System.Collections.Generic.List<int> items100 = value.CardIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token102 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item101 = default(int);
                                item101 = source.ReadInt32();
                                items100.Add(item101);
                            }
                            ProtoReader.EndSubItem(token102, source);
                        }
                        else
                        {
                            int item101 = default(int);
                            item101 = source.ReadInt32();
                            items100.Add(item101);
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
    private static void Write(global::BravoNor.Engine.Components.HandAssociation value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.HandAssociation))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.HandAssociation), value.GetType());
        }
        int v103 = value.HandEntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v103, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.HandElement value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.HandElement))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.HandElement), value.GetType());
        }
        int v104 = value.HandEntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v104, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.Health value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Health))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Health), value.GetType());
        }
        global::BravoNor.Engine.Components.Data.ModifiableInt v105 = value.MaxHealth;
        if (v105 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token106 = ProtoWriter.StartSubItem(v105, writer);
            Write(v105, writer);
            ProtoWriter.EndSubItem(token106, writer);
        }
        int v107 = value.CurrentDamage;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v107, writer);
    }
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
                        SubItemToken token108 = ProtoReader.StartSubItem(source);
                        value.MaxHealth = Read(value.MaxHealth, source);
                        ProtoReader.EndSubItem(token108, source);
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
    private static void Write(global::BravoNor.Engine.Components.Hero value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Hero))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Hero), value.GetType());
        }
        string v109 = value.Guid;
        if (v109 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(v109, writer);
        }
        string v110 = value.AssetId;
        if (v110 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(v110, writer);
        }
    }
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
    private static void Write(global::BravoNor.Engine.Components.LaneElement value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.LaneElement))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.LaneElement), value.GetType());
        }
        global::System.Collections.Generic.List<int> v111 = value.LaneIds;
        if (v111 != null)
        {
            foreach (int item112 in v111)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item112, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.List<int> items113 = value.LaneIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token115 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item114 = default(int);
                                item114 = source.ReadInt32();
                                items113.Add(item114);
                            }
                            ProtoReader.EndSubItem(token115, source);
                        }
                        else
                        {
                            int item114 = default(int);
                            item114 = source.ReadInt32();
                            items113.Add(item114);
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
    private static void Write(global::BravoNor.Engine.Components.OneTimeEffectZone value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.OneTimeEffectZone))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.OneTimeEffectZone), value.GetType());
        }
        global::System.Collections.Generic.List<int> v116 = value.CardIds;
        if (v116 != null)
        {
            foreach (int item117 in v116)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item117, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.List<int> items118 = value.CardIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token120 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item119 = default(int);
                                item119 = source.ReadInt32();
                                items118.Add(item119);
                            }
                            ProtoReader.EndSubItem(token120, source);
                        }
                        else
                        {
                            int item119 = default(int);
                            item119 = source.ReadInt32();
                            items118.Add(item119);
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
    private static void Write(global::BravoNor.Engine.Components.OneTimeEffectZoneElement value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.OneTimeEffectZoneElement))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.OneTimeEffectZoneElement), value.GetType());
        }
        global::System.Collections.Generic.List<int> v121 = value.OneTimeEffectZoneIds;
        if (v121 != null)
        {
            foreach (int item122 in v121)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item122, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.List<int> items123 = value.OneTimeEffectZoneIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token125 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item124 = default(int);
                                item124 = source.ReadInt32();
                                items123.Add(item124);
                            }
                            ProtoReader.EndSubItem(token125, source);
                        }
                        else
                        {
                            int item124 = default(int);
                            item124 = source.ReadInt32();
                            items123.Add(item124);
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
    private static void Write(global::BravoNor.Engine.Components.OrderedCardPool value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.OrderedCardPool))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.OrderedCardPool), value.GetType());
        }
        global::System.Collections.Generic.List<int> v126 = value.CardIds;
        if (v126 != null)
        {
            foreach (int item127 in v126)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item127, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.List<int> items128 = value.CardIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token130 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item129 = default(int);
                                item129 = source.ReadInt32();
                                items128.Add(item129);
                            }
                            ProtoReader.EndSubItem(token130, source);
                        }
                        else
                        {
                            int item129 = default(int);
                            item129 = source.ReadInt32();
                            items128.Add(item129);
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
    private static void Write(global::BravoNor.Engine.Components.Owner value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Owner))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Owner), value.GetType());
        }
        int v131 = value.OwnerId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v131, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.SunCoins value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SunCoins))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SunCoins), value.GetType());
        }
        int v132 = value.Count;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v132, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.SunCost value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SunCost))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SunCost), value.GetType());
        }
        global::BravoNor.Engine.Components.Data.ModifiableInt v133 = value.SunCostValue;
        if (v133 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token134 = ProtoWriter.StartSubItem(v133, writer);
            Write(v133, writer);
            ProtoWriter.EndSubItem(token134, writer);
        }
    }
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
                        SubItemToken token135 = ProtoReader.StartSubItem(source);
                        value.SunCostValue = Read(value.SunCostValue, source);
                        ProtoReader.EndSubItem(token135, source);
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
    private static void Write(global::BravoNor.Engine.Components.SunCounter value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SunCounter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SunCounter), value.GetType());
        }
        global::BravoNor.Engine.Components.Data.ModifiableInt v136 = value.Amount;
        if (v136 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token137 = ProtoWriter.StartSubItem(v136, writer);
            Write(v136, writer);
            ProtoWriter.EndSubItem(token137, writer);
        }
        int v138 = value.AmountUsed;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v138, writer);
    }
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
                        SubItemToken token139 = ProtoReader.StartSubItem(source);
                        Read(value.Amount, source);
                        ProtoReader.EndSubItem(token139, source);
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
    private static void Write(global::BravoNor.Engine.Components.SuperBlocker value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SuperBlocker))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SuperBlocker), value.GetType());
        }
        global::BravoNor.Engine.Components.SuperBlockTable v140 = value.SuperBlockTable;
        if (v140 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token141 = ProtoWriter.StartSubItem(v140, writer);
            Write(v140, writer);
            ProtoWriter.EndSubItem(token141, writer);
        }
        int v142 = value.HealthThreshold;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v142, writer);
        int v143 = value.MeterValue;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v143, writer);
        int v144 = value.MeterMax;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v144, writer);
    }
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
                        SubItemToken token145 = ProtoReader.StartSubItem(source);
                        value.SuperBlockTable = Read(value.SuperBlockTable, source);
                        ProtoReader.EndSubItem(token145, source);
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
    private static void Write(global::BravoNor.Engine.Components.SuperpowerPool value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SuperpowerPool))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SuperpowerPool), value.GetType());
        }
        bool v146 = value.ShuffleAtStartOfGame;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v146, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.SuperpowerPoolAssociation value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SuperpowerPoolAssociation))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SuperpowerPoolAssociation), value.GetType());
        }
        int v147 = value.SuperpowerPoolEntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v147, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.Targets value, ProtoWriter writer)
    {
        if (value is global::BravoNor.Engine.Components.PrimaryTargets)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token148 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.PrimaryTargets)value, writer);
            ProtoWriter.EndSubItem(token148, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SecondaryTargets)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token149 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SecondaryTargets)value, writer);
            ProtoWriter.EndSubItem(token149, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Components.Targets))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Targets), value.GetType());
        }
        global::System.Collections.Generic.List<int> v150 = value.TargetEntityIds;
        if (v150 != null)
        {
            foreach (int item151 in v150)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item151, writer);
            }
        }
        int v152 = value.OrderInLane;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v152, writer);
    }
    private static global::BravoNor.Engine.Components.Targets Read(global::BravoNor.Engine.Components.Targets value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (value != null && !(value is global::BravoNor.Engine.Components.PrimaryTargets))
                    {
                        global::BravoNor.Engine.Components.PrimaryTargets created = new global::BravoNor.Engine.Components.PrimaryTargets();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.Targets)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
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
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.Targets();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        global::System.Collections.Generic.List<int> items153 = value.TargetEntityIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token155 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item154 = default(int);
                                item154 = source.ReadInt32();
                                items153.Add(item154);
                            }
                            ProtoReader.EndSubItem(token155, source);
                        }
                        else
                        {
                            int item154 = default(int);
                            item154 = source.ReadInt32();
                            items153.Add(item154);
                        }
                    }
                    break;
                case 4:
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
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.Targets();
                        ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.Targets();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Components.TurnCounter value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TurnCounter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TurnCounter), value.GetType());
        }
        int v156 = value.Count;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v156, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.EffectEntitiesDescriptor value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.EffectEntitiesDescriptor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectEntitiesDescriptor), value.GetType());
        }
        global::System.Collections.Generic.List<global::BravoNor.Engine.Entity> v157 = value.Entities;
        if (v157 != null)
        {
            foreach (global::BravoNor.Engine.Entity item158 in v157)
            {
                if (item158 != null)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token159 = ProtoWriter.StartSubItem(item158, writer);
                    Write(item158, writer);
                    ProtoWriter.EndSubItem(token159, writer);
                }
            }
        }
    }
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
                        global::System.Collections.Generic.List<global::BravoNor.Engine.Entity> items160 = value.Entities;
                        global::BravoNor.Engine.Entity item161 = default(global::BravoNor.Engine.Entity);
                        SubItemToken token162 = ProtoReader.StartSubItem(source);
                        item161 = Read(default(global::BravoNor.Engine.Entity), source);
                        ProtoReader.EndSubItem(token162, source);
                        items160.Add(item161);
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
    private static void Write(global::BravoNor.Engine.Components.ScriptedPlay value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.ScriptedPlay))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ScriptedPlay), value.GetType());
        }
        int v163 = value.CardGuid;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v163, writer);
        int v164 = value.LaneIndex;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v164, writer);
        bool v165 = value.Executed;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v165, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.OrderedScriptedPlays value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.OrderedScriptedPlays))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.OrderedScriptedPlays), value.GetType());
        }
        global::System.Collections.Generic.List<int> v166 = value.ScriptedPlayEntities;
        if (v166 != null)
        {
            foreach (int item167 in v166)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item167, writer);
            }
        }
        int v168 = value.TurnNumber;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v168, writer);
        bool v169 = value.ContinuePlaying;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v169, writer);
        bool v170 = value.PlayDuringSurprise;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v170, writer);
    }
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
                        global::System.Collections.Generic.List<int> items171 = value.ScriptedPlayEntities;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token173 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item172 = default(int);
                                item172 = source.ReadInt32();
                                items171.Add(item172);
                            }
                            ProtoReader.EndSubItem(token173, source);
                        }
                        else
                        {
                            int item172 = default(int);
                            item172 = source.ReadInt32();
                            items171.Add(item172);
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
    private static void Write(global::BravoNor.Engine.Components.Rarity value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Rarity))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Rarity), value.GetType());
        }
        global::BravoNor.Engine.Components.RarityValue v174 = value.Value;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int wire175 = (int)v174;
        if (wire175 >= 0 && wire175 <= 3)
        {
            ProtoWriter.WriteInt32(wire175, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, v174);
        }
    }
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
                        int wire176 = source.ReadInt32();
                        if (wire176 >= 0 && wire176 <= 3)
                        {
                            value.Value = (global::BravoNor.Engine.Components.RarityValue)wire176;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.RarityValue), wire176);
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
    private static void Write(global::BravoNor.Engine.Components.CreateLane value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.CreateLane))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.CreateLane), value.GetType());
        }
        int v177 = value.TurnNumber;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v177, writer);
        int v178 = value.LaneIndex;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v178, writer);
        global::BravoNor.Engine.Components.LaneType v179 = value.LaneType;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        int wire180 = (int)v179;
        if (wire180 >= 0 && wire180 <= 3)
        {
            ProtoWriter.WriteInt32(wire180, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, v179);
        }
        string v181 = value.AssetId;
        if (v181 != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(v181, writer);
        }
    }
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
                        int wire182 = source.ReadInt32();
                        if (wire182 >= 0 && wire182 <= 3)
                        {
                            value.LaneType = (global::BravoNor.Engine.Components.LaneType)wire182;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.LaneType), wire182);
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
    private static void Write(global::BravoNor.Engine.Components.EffectEntityGrouping value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.EffectEntityGrouping))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectEntityGrouping), value.GetType());
        }
        int v183 = value.AbilityGroupId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v183, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.MoveCardToTopOfDeck value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.MoveCardToTopOfDeck))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.MoveCardToTopOfDeck), value.GetType());
        }
        int v184 = value.CardGuid;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v184, writer);
        global::BravoNor.Engine.EntityQuery v185 = value.PlayerQuery;
        if (v185 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token186 = ProtoWriter.StartSubItem(v185, writer);
            Write(v185, writer);
            ProtoWriter.EndSubItem(token186, writer);
        }
        int v187 = value.TurnNumber;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v187, writer);
    }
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
                        SubItemToken token188 = ProtoReader.StartSubItem(source);
                        value.PlayerQuery = Read(value.PlayerQuery, source);
                        ProtoReader.EndSubItem(token188, source);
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
    private static void Write(global::BravoNor.Engine.Components.ForcedSuperblock value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.ForcedSuperblock))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ForcedSuperblock), value.GetType());
        }
        int v189 = value.TurnNumber;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v189, writer);
        global::System.Type v190 = value.FactionType;
        if (v190 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteType(v190, writer);
        }
        int v191 = value.CardToDrawId;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v191, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.Subtypes value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Subtypes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Subtypes), value.GetType());
        }
        global::System.Collections.Generic.List<int> v192 = value.SubtypeList;
        if (v192 != null)
        {
            foreach (int item193 in v192)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item193, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.List<int> items194 = value.SubtypeList;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token196 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item195 = default(int);
                                item195 = source.ReadInt32();
                                items194.Add(item195);
                            }
                            ProtoReader.EndSubItem(token196, source);
                        }
                        else
                        {
                            int item195 = default(int);
                            item195 = source.ReadInt32();
                            items194.Add(item195);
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
    private static void Write(global::BravoNor.Engine.Components.Tags value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Tags))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Tags), value.GetType());
        }
        global::System.Collections.Generic.List<string> v197 = value.TagList;
        if (v197 != null)
        {
            foreach (string item198 in v197)
            {
                if (item198 != null)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(item198, writer);
                }
            }
        }
    }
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
                        global::System.Collections.Generic.List<string> items199 = value.TagList;
                        string item200 = default(string);
                        item200 = source.ReadString();
                        items199.Add(item200);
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
    private static void Write(global::BravoNor.Engine.Components.GrantableAbility value, ProtoWriter writer)
    {
        if (value is global::BravoNor.Engine.Components.DamageImmunity)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token201 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DamageImmunity)value, writer);
            ProtoWriter.EndSubItem(token201, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Deadly)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token202 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Deadly)value, writer);
            ProtoWriter.EndSubItem(token202, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Frenzy)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token203 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Frenzy)value, writer);
            ProtoWriter.EndSubItem(token203, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Truestrike)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token204 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Truestrike)value, writer);
            ProtoWriter.EndSubItem(token204, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Strikethrough)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token205 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Strikethrough)value, writer);
            ProtoWriter.EndSubItem(token205, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Afterlife)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token206 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Afterlife)value, writer);
            ProtoWriter.EndSubItem(token206, writer);
        }
        else if (value is global::BravoNor.Engine.Components.MinHealth)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            SubItemToken token207 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.MinHealth)value, writer);
            ProtoWriter.EndSubItem(token207, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Components.GrantableAbility))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.GrantableAbility), value.GetType());
        }
        global::BravoNor.Engine.Components.Data.ModifiableCounterGroup v208 = value.Counters;
        if (v208 != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            SubItemToken token209 = ProtoWriter.StartSubItem(v208, writer);
            Write(v208, writer);
            ProtoWriter.EndSubItem(token209, writer);
        }
    }
    private static global::BravoNor.Engine.Components.GrantableAbility Read(global::BravoNor.Engine.Components.GrantableAbility value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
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
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.GrantableAbility));
                    }
                    {
                        SubItemToken token210 = ProtoReader.StartSubItem(source);
                        Read(value.Counters, source);
                        ProtoReader.EndSubItem(token210, source);
                    }
                    break;
                default:
                    if (value == null)
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.GrantableAbility));
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.GrantableAbility));
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Components.Armor value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Armor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Armor), value.GetType());
        }
        global::BravoNor.Engine.Components.Data.ModifiableInt v211 = value.ArmorAmount;
        if (v211 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token212 = ProtoWriter.StartSubItem(v211, writer);
            Write(v211, writer);
            ProtoWriter.EndSubItem(token212, writer);
        }
    }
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
                        SubItemToken token213 = ProtoReader.StartSubItem(source);
                        value.ArmorAmount = Read(value.ArmorAmount, source);
                        ProtoReader.EndSubItem(token213, source);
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
    private static void Write(global::BravoNor.Engine.Components.LaneCombatHistory value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.LaneCombatHistory))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.LaneCombatHistory), value.GetType());
        }
        bool v214 = value.KilledACard;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v214, writer);
        global::System.Collections.Generic.List<int> v215 = value.PotentialVictims;
        if (v215 != null)
        {
            foreach (int item216 in v215)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item216, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.List<int> items217 = value.PotentialVictims;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token219 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item218 = default(int);
                                item218 = source.ReadInt32();
                                items217.Add(item218);
                            }
                            ProtoReader.EndSubItem(token219, source);
                        }
                        else
                        {
                            int item218 = default(int);
                            item218 = source.ReadInt32();
                            items217.Add(item218);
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
    private static void Write(global::BravoNor.Engine.Components.LethalDamageList value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.LethalDamageList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.LethalDamageList), value.GetType());
        }
        global::System.Collections.Generic.List<int> v220 = value.PotentialKillers;
        if (v220 != null)
        {
            foreach (int item221 in v220)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item221, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.List<int> items222 = value.PotentialKillers;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token224 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item223 = default(int);
                                item223 = source.ReadInt32();
                                items222.Add(item223);
                            }
                            ProtoReader.EndSubItem(token224, source);
                        }
                        else
                        {
                            int item223 = default(int);
                            item223 = source.ReadInt32();
                            items222.Add(item223);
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
    private static void Write(global::BravoNor.Engine.Components.PlayerIdData value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.PlayerIdData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.PlayerIdData), value.GetType());
        }
        int v225 = value.EntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v225, writer);
        string v226 = value.PlayerId;
        if (v226 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(v226, writer);
        }
    }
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
    private static void Write(global::BravoNor.Engine.Components.SuperBlockHistory value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SuperBlockHistory))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SuperBlockHistory), value.GetType());
        }
        global::System.Collections.Generic.Dictionary<int, bool> v227 = value.Rolls;
        if (v227 != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<int, bool> item228 in v227)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token229 = ProtoWriter.StartSubItem(null, writer);
                Write(item228, writer);
                ProtoWriter.EndSubItem(token229, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.Dictionary<int, bool> items230 = value.Rolls;
                        global::System.Collections.Generic.KeyValuePair<int, bool> item231 = default(global::System.Collections.Generic.KeyValuePair<int, bool>);
                        SubItemToken token232 = ProtoReader.StartSubItem(source);
                        item231 = Read(default(global::System.Collections.Generic.KeyValuePair<int, bool>), source);
                        ProtoReader.EndSubItem(token232, source);
                        items230[item231.Key] = item231.Value;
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
    private static void Write(global::BravoNor.Engine.Components.MinHealthSource value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.MinHealthSource))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.MinHealthSource), value.GetType());
        }
        global::System.Collections.Generic.List<int> v233 = value.TargetIds;
        if (v233 != null)
        {
            foreach (int item234 in v233)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item234, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.List<int> items235 = value.TargetIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token237 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item236 = default(int);
                                item236 = source.ReadInt32();
                                items235.Add(item236);
                            }
                            ProtoReader.EndSubItem(token237, source);
                        }
                        else
                        {
                            int item236 = default(int);
                            item236 = source.ReadInt32();
                            items235.Add(item236);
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
    private static void Write(global::BravoNor.Engine.Components.EffectValueDescriptor value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.EffectValueDescriptor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectValueDescriptor), value.GetType());
        }
        global::System.Collections.Generic.Dictionary<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue> v238 = value.DestToSourceMap;
        if (v238 != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue> item239 in v238)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token240 = ProtoWriter.StartSubItem(null, writer);
                Write(item239, writer);
                ProtoWriter.EndSubItem(token240, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.Dictionary<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue> items241 = value.DestToSourceMap;
                        global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue> item242 = default(global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue>);
                        SubItemToken token243 = ProtoReader.StartSubItem(source);
                        item242 = Read(default(global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue>), source);
                        ProtoReader.EndSubItem(token243, source);
                        items241[item242.Key] = item242.Value;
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
    private static void Write(global::BravoNor.Engine.Components.SplashDamage value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SplashDamage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SplashDamage), value.GetType());
        }
        int v244 = value.DamageAmount;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v244, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.Multiplier value, ProtoWriter writer)
    {
        if (value is global::BravoNor.Engine.Components.HeroHealthMultiplier)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token245 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.HeroHealthMultiplier)value, writer);
            ProtoWriter.EndSubItem(token245, writer);
        }
        else if (value is global::BravoNor.Engine.Components.QueryMultiplier)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token246 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.QueryMultiplier)value, writer);
            ProtoWriter.EndSubItem(token246, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TargetAttackMultiplier)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token247 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TargetAttackMultiplier)value, writer);
            ProtoWriter.EndSubItem(token247, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TargetHealthMultiplier)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token248 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TargetHealthMultiplier)value, writer);
            ProtoWriter.EndSubItem(token248, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SunGainedMultiplier)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token249 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SunGainedMultiplier)value, writer);
            ProtoWriter.EndSubItem(token249, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token250 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier)value, writer);
            ProtoWriter.EndSubItem(token250, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Components.Multiplier))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Multiplier), value.GetType());
        }
        int v251 = value.Divider;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v251, writer);
    }
    private static global::BravoNor.Engine.Components.Multiplier Read(global::BravoNor.Engine.Components.Multiplier value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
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
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Multiplier));
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Multiplier));
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Components.DamageEffectRedirectorContext value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DamageEffectRedirectorContext))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DamageEffectRedirectorContext), value.GetType());
        }
        int v252 = value.SourceId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v252, writer);
        int v253 = value.LaneId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v253, writer);
        bool v254 = value.ShowParticleEffect;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v254, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.ShowTriggeredIcon value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.ShowTriggeredIcon))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ShowTriggeredIcon), value.GetType());
        }
        global::System.Collections.Generic.List<int> v255 = value.NamedAbilities;
        if (v255 != null)
        {
            foreach (int item256 in v255)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item256, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.List<int> items257 = value.NamedAbilities;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token259 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item258 = default(int);
                                item258 = source.ReadInt32();
                                items257.Add(item258);
                            }
                            ProtoReader.EndSubItem(token259, source);
                        }
                        else
                        {
                            int item258 = default(int);
                            item258 = source.ReadInt32();
                            items257.Add(item258);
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
    private static void Write(global::BravoNor.Engine.Components.TurnTimer value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TurnTimer))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TurnTimer), value.GetType());
        }
        long v260 = value.StartTime;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(v260, writer);
    }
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
    private static void Write(global::BravoNor.Engine.Components.InLimbo value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.InLimbo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.InLimbo), value.GetType());
        }
        global::System.Collections.Generic.List<int> v261 = value.LastLocationIds;
        if (v261 != null)
        {
            foreach (int item262 in v261)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item262, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.List<int> items263 = value.LastLocationIds;
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token265 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item264 = default(int);
                                item264 = source.ReadInt32();
                                items263.Add(item264);
                            }
                            ProtoReader.EndSubItem(token265, source);
                        }
                        else
                        {
                            int item264 = default(int);
                            item264 = source.ReadInt32();
                            items263.Add(item264);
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
    private static void Write(global::BravoNor.Engine.Components.HeroHealthMultiplier value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.HeroHealthMultiplier))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.HeroHealthMultiplier), value.GetType());
        }
        global::BravoNor.Engine.FactionType v266 = value.Faction;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int wire267 = (int)v266;
        if (wire267 >= 0 && wire267 <= 2)
        {
            ProtoWriter.WriteInt32(wire267, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, v266);
        }
    }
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
                        int wire268 = source.ReadInt32();
                        if (wire268 >= 0 && wire268 <= 2)
                        {
                            value.Faction = (global::BravoNor.Engine.FactionType)wire268;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.FactionType), wire268);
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
    private static void Write(global::BravoNor.Engine.Components.QueryMultiplier value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.QueryMultiplier))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.QueryMultiplier), value.GetType());
        }
        global::BravoNor.Engine.EntityQuery v269 = value.Query;
        if (v269 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token270 = ProtoWriter.StartSubItem(v269, writer);
            Write(v269, writer);
            ProtoWriter.EndSubItem(token270, writer);
        }
    }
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
                        SubItemToken token271 = ProtoReader.StartSubItem(source);
                        value.Query = Read(value.Query, source);
                        ProtoReader.EndSubItem(token271, source);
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
    private static void Write(global::BravoNor.Engine.Components.TargetAttackMultiplier value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TargetAttackMultiplier))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TargetAttackMultiplier), value.GetType());
        }
    }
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
    private static void Write(global::BravoNor.Engine.Components.TargetHealthMultiplier value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TargetHealthMultiplier))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TargetHealthMultiplier), value.GetType());
        }
    }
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
    private static void Write(global::BravoNor.Engine.Components.SunGainedMultiplier value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SunGainedMultiplier))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SunGainedMultiplier), value.GetType());
        }
        global::BravoNor.Engine.FactionType v272 = value.Faction;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int wire273 = (int)v272;
        if (wire273 >= 0 && wire273 <= 2)
        {
            ProtoWriter.WriteInt32(wire273, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, v272);
        }
    }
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
                        int wire274 = source.ReadInt32();
                        if (wire274 >= 0 && wire274 <= 2)
                        {
                            value.Faction = (global::BravoNor.Engine.FactionType)wire274;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.FactionType), wire274);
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
    private static void Write(global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier), value.GetType());
        }
    }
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
    private static void Write(global::BravoNor.Engine.Component value, ProtoWriter writer)
    {
        if (value is global::BravoNor.Engine.Components.MarkerComponent)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token312 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.MarkerComponent)value, writer);
            ProtoWriter.EndSubItem(token312, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Lane)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token313 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Lane)value, writer);
            ProtoWriter.EndSubItem(token313, writer);
        }
        else if (value is global::BravoNor.Engine.Components.ActiveTargets)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token314 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.ActiveTargets)value, writer);
            ProtoWriter.EndSubItem(token314, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Attack)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token315 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Attack)value, writer);
            ProtoWriter.EndSubItem(token315, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Card)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            SubItemToken token316 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Card)value, writer);
            ProtoWriter.EndSubItem(token316, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Deck)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            SubItemToken token317 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Deck)value, writer);
            ProtoWriter.EndSubItem(token317, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DeckAssociation)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
            SubItemToken token318 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DeckAssociation)value, writer);
            ProtoWriter.EndSubItem(token318, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DeckElement)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
            SubItemToken token319 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DeckElement)value, writer);
            ProtoWriter.EndSubItem(token319, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DiscardPile)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
            SubItemToken token320 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DiscardPile)value, writer);
            ProtoWriter.EndSubItem(token320, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DiscardPileAssociation)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
            SubItemToken token321 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DiscardPileAssociation)value, writer);
            ProtoWriter.EndSubItem(token321, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DiscardPileElement)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
            SubItemToken token322 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DiscardPileElement)value, writer);
            ProtoWriter.EndSubItem(token322, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DrawConfig)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
            SubItemToken token323 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DrawConfig)value, writer);
            ProtoWriter.EndSubItem(token323, writer);
        }
        else if (value is global::BravoNor.Engine.Components.EffectEntities)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
            SubItemToken token324 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EffectEntities)value, writer);
            ProtoWriter.EndSubItem(token324, writer);
        }
        else if (value is global::BravoNor.Engine.Components.EffectEntity)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
            SubItemToken token325 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EffectEntity)value, writer);
            ProtoWriter.EndSubItem(token325, writer);
        }
        else if (value is global::BravoNor.Engine.Components.EntityFilter)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
            SubItemToken token326 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EntityFilter)value, writer);
            ProtoWriter.EndSubItem(token326, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Hand)
        {
            ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
            SubItemToken token327 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Hand)value, writer);
            ProtoWriter.EndSubItem(token327, writer);
        }
        else if (value is global::BravoNor.Engine.Components.HandAssociation)
        {
            ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
            SubItemToken token328 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.HandAssociation)value, writer);
            ProtoWriter.EndSubItem(token328, writer);
        }
        else if (value is global::BravoNor.Engine.Components.HandElement)
        {
            ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
            SubItemToken token329 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.HandElement)value, writer);
            ProtoWriter.EndSubItem(token329, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Health)
        {
            ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
            SubItemToken token330 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Health)value, writer);
            ProtoWriter.EndSubItem(token330, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Hero)
        {
            ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
            SubItemToken token331 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Hero)value, writer);
            ProtoWriter.EndSubItem(token331, writer);
        }
        else if (value is global::BravoNor.Engine.Components.LaneElement)
        {
            ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
            SubItemToken token332 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.LaneElement)value, writer);
            ProtoWriter.EndSubItem(token332, writer);
        }
        else if (value is global::BravoNor.Engine.Components.OneTimeEffectZone)
        {
            ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
            SubItemToken token333 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.OneTimeEffectZone)value, writer);
            ProtoWriter.EndSubItem(token333, writer);
        }
        else if (value is global::BravoNor.Engine.Components.OneTimeEffectZoneElement)
        {
            ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
            SubItemToken token334 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.OneTimeEffectZoneElement)value, writer);
            ProtoWriter.EndSubItem(token334, writer);
        }
        else if (value is global::BravoNor.Engine.Components.OrderedCardPool)
        {
            ProtoWriter.WriteFieldHeader(27, WireType.String, writer);
            SubItemToken token335 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.OrderedCardPool)value, writer);
            ProtoWriter.EndSubItem(token335, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Owner)
        {
            ProtoWriter.WriteFieldHeader(28, WireType.String, writer);
            SubItemToken token336 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Owner)value, writer);
            ProtoWriter.EndSubItem(token336, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SunCoins)
        {
            ProtoWriter.WriteFieldHeader(29, WireType.String, writer);
            SubItemToken token337 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SunCoins)value, writer);
            ProtoWriter.EndSubItem(token337, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SunCost)
        {
            ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
            SubItemToken token338 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SunCost)value, writer);
            ProtoWriter.EndSubItem(token338, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SunCounter)
        {
            ProtoWriter.WriteFieldHeader(31, WireType.String, writer);
            SubItemToken token339 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SunCounter)value, writer);
            ProtoWriter.EndSubItem(token339, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SuperBlocker)
        {
            ProtoWriter.WriteFieldHeader(32, WireType.String, writer);
            SubItemToken token340 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SuperBlocker)value, writer);
            ProtoWriter.EndSubItem(token340, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SuperpowerPool)
        {
            ProtoWriter.WriteFieldHeader(33, WireType.String, writer);
            SubItemToken token341 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SuperpowerPool)value, writer);
            ProtoWriter.EndSubItem(token341, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SuperpowerPoolAssociation)
        {
            ProtoWriter.WriteFieldHeader(34, WireType.String, writer);
            SubItemToken token342 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SuperpowerPoolAssociation)value, writer);
            ProtoWriter.EndSubItem(token342, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Targets)
        {
            ProtoWriter.WriteFieldHeader(35, WireType.String, writer);
            SubItemToken token343 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Targets)value, writer);
            ProtoWriter.EndSubItem(token343, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TurnCounter)
        {
            ProtoWriter.WriteFieldHeader(36, WireType.String, writer);
            SubItemToken token344 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TurnCounter)value, writer);
            ProtoWriter.EndSubItem(token344, writer);
        }
        else if (value is global::BravoNor.Engine.Components.EffectEntitiesDescriptor)
        {
            ProtoWriter.WriteFieldHeader(37, WireType.String, writer);
            SubItemToken token345 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EffectEntitiesDescriptor)value, writer);
            ProtoWriter.EndSubItem(token345, writer);
        }
        else if (value is global::BravoNor.Engine.Components.ScriptedPlay)
        {
            ProtoWriter.WriteFieldHeader(38, WireType.String, writer);
            SubItemToken token346 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.ScriptedPlay)value, writer);
            ProtoWriter.EndSubItem(token346, writer);
        }
        else if (value is global::BravoNor.Engine.Components.OrderedScriptedPlays)
        {
            ProtoWriter.WriteFieldHeader(39, WireType.String, writer);
            SubItemToken token347 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.OrderedScriptedPlays)value, writer);
            ProtoWriter.EndSubItem(token347, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Rarity)
        {
            ProtoWriter.WriteFieldHeader(40, WireType.String, writer);
            SubItemToken token348 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Rarity)value, writer);
            ProtoWriter.EndSubItem(token348, writer);
        }
        else if (value is global::BravoNor.Engine.Components.CreateLane)
        {
            ProtoWriter.WriteFieldHeader(41, WireType.String, writer);
            SubItemToken token349 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.CreateLane)value, writer);
            ProtoWriter.EndSubItem(token349, writer);
        }
        else if (value is global::BravoNor.Engine.Components.EffectEntityGrouping)
        {
            ProtoWriter.WriteFieldHeader(42, WireType.String, writer);
            SubItemToken token350 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EffectEntityGrouping)value, writer);
            ProtoWriter.EndSubItem(token350, writer);
        }
        else if (value is global::BravoNor.Engine.Components.MoveCardToTopOfDeck)
        {
            ProtoWriter.WriteFieldHeader(43, WireType.String, writer);
            SubItemToken token351 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.MoveCardToTopOfDeck)value, writer);
            ProtoWriter.EndSubItem(token351, writer);
        }
        else if (value is global::BravoNor.Engine.Components.ForcedSuperblock)
        {
            ProtoWriter.WriteFieldHeader(44, WireType.String, writer);
            SubItemToken token352 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.ForcedSuperblock)value, writer);
            ProtoWriter.EndSubItem(token352, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Subtypes)
        {
            ProtoWriter.WriteFieldHeader(45, WireType.String, writer);
            SubItemToken token353 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Subtypes)value, writer);
            ProtoWriter.EndSubItem(token353, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Tags)
        {
            ProtoWriter.WriteFieldHeader(46, WireType.String, writer);
            SubItemToken token354 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Tags)value, writer);
            ProtoWriter.EndSubItem(token354, writer);
        }
        else if (value is global::BravoNor.Engine.Components.GrantableAbility)
        {
            ProtoWriter.WriteFieldHeader(47, WireType.String, writer);
            SubItemToken token355 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.GrantableAbility)value, writer);
            ProtoWriter.EndSubItem(token355, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Armor)
        {
            ProtoWriter.WriteFieldHeader(48, WireType.String, writer);
            SubItemToken token356 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Armor)value, writer);
            ProtoWriter.EndSubItem(token356, writer);
        }
        else if (value is global::BravoNor.Engine.Components.LaneCombatHistory)
        {
            ProtoWriter.WriteFieldHeader(49, WireType.String, writer);
            SubItemToken token357 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.LaneCombatHistory)value, writer);
            ProtoWriter.EndSubItem(token357, writer);
        }
        else if (value is global::BravoNor.Engine.Components.LethalDamageList)
        {
            ProtoWriter.WriteFieldHeader(50, WireType.String, writer);
            SubItemToken token358 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.LethalDamageList)value, writer);
            ProtoWriter.EndSubItem(token358, writer);
        }
        else if (value is global::BravoNor.Engine.Components.PlayerIdData)
        {
            ProtoWriter.WriteFieldHeader(51, WireType.String, writer);
            SubItemToken token359 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.PlayerIdData)value, writer);
            ProtoWriter.EndSubItem(token359, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SuperBlockHistory)
        {
            ProtoWriter.WriteFieldHeader(52, WireType.String, writer);
            SubItemToken token360 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SuperBlockHistory)value, writer);
            ProtoWriter.EndSubItem(token360, writer);
        }
        else if (value is global::BravoNor.Engine.Components.MinHealthSource)
        {
            ProtoWriter.WriteFieldHeader(53, WireType.String, writer);
            SubItemToken token361 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.MinHealthSource)value, writer);
            ProtoWriter.EndSubItem(token361, writer);
        }
        else if (value is global::BravoNor.Engine.Components.EffectValueDescriptor)
        {
            ProtoWriter.WriteFieldHeader(54, WireType.String, writer);
            SubItemToken token362 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EffectValueDescriptor)value, writer);
            ProtoWriter.EndSubItem(token362, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SplashDamage)
        {
            ProtoWriter.WriteFieldHeader(55, WireType.String, writer);
            SubItemToken token363 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SplashDamage)value, writer);
            ProtoWriter.EndSubItem(token363, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Multiplier)
        {
            ProtoWriter.WriteFieldHeader(56, WireType.String, writer);
            SubItemToken token364 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Multiplier)value, writer);
            ProtoWriter.EndSubItem(token364, writer);
        }
        else if (value is global::BravoNor.Engine.Components.DamageEffectRedirectorContext)
        {
            ProtoWriter.WriteFieldHeader(57, WireType.String, writer);
            SubItemToken token365 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.DamageEffectRedirectorContext)value, writer);
            ProtoWriter.EndSubItem(token365, writer);
        }
        else if (value is global::BravoNor.Engine.Components.ShowTriggeredIcon)
        {
            ProtoWriter.WriteFieldHeader(58, WireType.String, writer);
            SubItemToken token366 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.ShowTriggeredIcon)value, writer);
            ProtoWriter.EndSubItem(token366, writer);
        }
        else if (value is global::BravoNor.Engine.Components.TurnTimer)
        {
            ProtoWriter.WriteFieldHeader(59, WireType.String, writer);
            SubItemToken token367 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.TurnTimer)value, writer);
            ProtoWriter.EndSubItem(token367, writer);
        }
        else if (value is global::BravoNor.Engine.Components.InLimbo)
        {
            ProtoWriter.WriteFieldHeader(60, WireType.String, writer);
            SubItemToken token368 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.InLimbo)value, writer);
            ProtoWriter.EndSubItem(token368, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Condition)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token369 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Condition)value, writer);
            ProtoWriter.EndSubItem(token369, writer);
        }
        else if (value is global::BravoNor.Engine.Components.Terrain)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token370 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.Terrain)value, writer);
            ProtoWriter.EndSubItem(token370, writer);
        }
        else if (value is global::BravoNor.Engine.Components.EffectDescriptor)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            SubItemToken token371 = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.EffectDescriptor)value, writer);
            ProtoWriter.EndSubItem(token371, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Component))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Component), value.GetType());
        }
    }
    private static global::BravoNor.Engine.Component Read(global::BravoNor.Engine.Component value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (value != null && !(value is global::BravoNor.Engine.Components.MarkerComponent))
                    {
                        global::BravoNor.Engine.Components.MarkerComponent created = new global::BravoNor.Engine.Components.MarkerComponent();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Component)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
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
                    if (value != null && !(value is global::BravoNor.Engine.Components.GrantableAbility))
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.GrantableAbility));
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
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
                    if (value != null && !(value is global::BravoNor.Engine.Components.Multiplier))
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.Multiplier));
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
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
            TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Component));
        }
        return value;
    }
}
