using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// Read/Write pieces of BitSmasher for the enums of keys 262 to 266 and the key/value pairs of keys 264 to 269. Enums go on the wire as
/// their own value, so what is written reads back the same.
/// A type keeps the field numbers the other pieces use for it; where no piece names one, its subtypes
/// take 1 to n in key order and its own members follow in declaration order. Value members are
/// always written, null references never; repeated fields read both packed and unpacked data.
/// </summary>
public sealed partial class BitSmasher : TypeModel
{
    private static void Write(global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int wire = (int)value;
        if (wire >= 0 && wire <= 2)
        {
            ProtoWriter.WriteInt32(wire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, value);
        }
    }
    private static global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction Read(global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction value, ProtoReader source)
    {
        global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction result = default(global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction);
        int wire453 = source.ReadInt32();
        if (wire453 >= 0 && wire453 <= 2)
        {
            result = (global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction)wire453;
        }
        else
        {
            source.ThrowEnumException(typeof(global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction), wire453);
        }
        return result;
    }
    private static void Write(global::BravoNor.Engine.Queries.StatComparisonOperator value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int wire = (int)value;
        if (wire >= 0 && wire <= 2)
        {
            ProtoWriter.WriteInt32(wire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, value);
        }
    }
    private static global::BravoNor.Engine.Queries.StatComparisonOperator Read(global::BravoNor.Engine.Queries.StatComparisonOperator value, ProtoReader source)
    {
        global::BravoNor.Engine.Queries.StatComparisonOperator result = default(global::BravoNor.Engine.Queries.StatComparisonOperator);
        int wire454 = source.ReadInt32();
        if (wire454 >= 0 && wire454 <= 2)
        {
            result = (global::BravoNor.Engine.Queries.StatComparisonOperator)wire454;
        }
        else
        {
            source.ThrowEnumException(typeof(global::BravoNor.Engine.Queries.StatComparisonOperator), wire454);
        }
        return result;
    }
    private static void Write(global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>> value, ProtoWriter writer)
    {
        int v455 = value.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v455, writer);
        global::System.Collections.Generic.List<int> v456 = value.Value;
        if (v456 != null)
        {
            foreach (int item457 in v456)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item457, writer);
            }
        }
    }
    private static global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>> Read(global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>> value, ProtoReader source)
    {
        int key = value.Key;
        global::System.Collections.Generic.List<int> val = value.Value;
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        key = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        global::System.Collections.Generic.List<int> items458 = val;
                        if (items458 == null)
                        {
                            items458 = new global::System.Collections.Generic.List<int>();
                            val = items458;
                        }
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token460 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item459 = default(int);
                                item459 = source.ReadInt32();
                                items458.Add(item459);
                            }
                            ProtoReader.EndSubItem(token460, source);
                        }
                        else
                        {
                            int item459 = default(int);
                            item459 = source.ReadInt32();
                            items458.Add(item459);
                        }
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        return new global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>>(key, val);
    }
    private static void Write(global::BravoNor.Engine.Components.RarityValue value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int wire = (int)value;
        if (wire >= 0 && wire <= 3)
        {
            ProtoWriter.WriteInt32(wire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, value);
        }
    }
    private static global::BravoNor.Engine.Components.RarityValue Read(global::BravoNor.Engine.Components.RarityValue value, ProtoReader source)
    {
        global::BravoNor.Engine.Components.RarityValue result = default(global::BravoNor.Engine.Components.RarityValue);
        int wire461 = source.ReadInt32();
        if (wire461 >= 0 && wire461 <= 3)
        {
            result = (global::BravoNor.Engine.Components.RarityValue)wire461;
        }
        else
        {
            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.RarityValue), wire461);
        }
        return result;
    }
    private static void Write(global::BravoNor.Engine.Components.LaneType value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int wire = (int)value;
        if (wire >= 0 && wire <= 3)
        {
            ProtoWriter.WriteInt32(wire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, value);
        }
    }
    private static global::BravoNor.Engine.Components.LaneType Read(global::BravoNor.Engine.Components.LaneType value, ProtoReader source)
    {
        global::BravoNor.Engine.Components.LaneType result = default(global::BravoNor.Engine.Components.LaneType);
        int wire462 = source.ReadInt32();
        if (wire462 >= 0 && wire462 <= 3)
        {
            result = (global::BravoNor.Engine.Components.LaneType)wire462;
        }
        else
        {
            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.LaneType), wire462);
        }
        return result;
    }
    private static void Write(global::System.Collections.Generic.KeyValuePair<int, bool> value, ProtoWriter writer)
    {
        int v463 = value.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v463, writer);
        bool v464 = value.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v464, writer);
    }
    private static global::System.Collections.Generic.KeyValuePair<int, bool> Read(global::System.Collections.Generic.KeyValuePair<int, bool> value, ProtoReader source)
    {
        int key = value.Key;
        bool val = value.Value;
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        key = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        val = source.ReadBoolean();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        return new global::System.Collections.Generic.KeyValuePair<int, bool>(key, val);
    }
    private static void Write(global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue> value, ProtoWriter writer)
    {
        global::BravoNor.Engine.Effects.EffectValue v465 = value.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int wire466 = (int)v465;
        if (wire466 >= 0 && wire466 <= 5)
        {
            ProtoWriter.WriteInt32(wire466, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, v465);
        }
        global::BravoNor.Engine.Effects.EffectValue v467 = value.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        int wire468 = (int)v467;
        if (wire468 >= 0 && wire468 <= 5)
        {
            ProtoWriter.WriteInt32(wire468, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, v467);
        }
    }
    private static global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue> Read(global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue> value, ProtoReader source)
    {
        global::BravoNor.Engine.Effects.EffectValue key = value.Key;
        global::BravoNor.Engine.Effects.EffectValue val = value.Value;
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        int wire469 = source.ReadInt32();
                        if (wire469 >= 0 && wire469 <= 5)
                        {
                            key = (global::BravoNor.Engine.Effects.EffectValue)wire469;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Effects.EffectValue), wire469);
                        }
                    }
                    break;
                case 2:
                    {
                        int wire470 = source.ReadInt32();
                        if (wire470 >= 0 && wire470 <= 5)
                        {
                            val = (global::BravoNor.Engine.Effects.EffectValue)wire470;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Effects.EffectValue), wire470);
                        }
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        return new global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue>(key, val);
    }
    private static void Write(global::System.Collections.Generic.KeyValuePair<int, int> value, ProtoWriter writer)
    {
        int v471 = value.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v471, writer);
        int v472 = value.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v472, writer);
    }
}
