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
    /// <summary>
    /// Always writes field 1 as a varint. Only 0 to 2 are written; any other value, such as a cast
    /// from an undefined number, throws instead.
    /// </summary>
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
    /// <summary>
    /// The incoming value is not used. The result starts at the enum default and is replaced only
    /// by a wire value from 0 to 2; anything else throws, so an unknown member from a newer writer
    /// fails here.
    /// </summary>
    private static global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction Read(global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction value, ProtoReader source)
    {
        global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction result = default(global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction);
        int wire = source.ReadInt32();
        if (wire >= 0 && wire <= 2)
        {
            result = (global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction)wire;
        }
        else
        {
            source.ThrowEnumException(typeof(global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction), wire);
        }
        return result;
    }
    /// <summary>
    /// Written like Direction, with the same range of 0 to 2.
    /// </summary>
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
        int wire = source.ReadInt32();
        if (wire >= 0 && wire <= 2)
        {
            result = (global::BravoNor.Engine.Queries.StatComparisonOperator)wire;
        }
        else
        {
            source.ThrowEnumException(typeof(global::BravoNor.Engine.Queries.StatComparisonOperator), wire);
        }
        return result;
    }
    /// <summary>
    /// Key 7 with the list [3, 5] writes field 1 = 7, then field 2 = 3 and field 2 = 5, one header
    /// per item and not packed. A null list and an empty list both write no field 2, so the reader
    /// cannot tell them apart.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>> value, ProtoWriter writer)
    {
        int key = value.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(key, writer);
        global::System.Collections.Generic.List<int> pairValue = value.Value;
        if (pairValue != null)
        {
            foreach (int item in pairValue)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// Starts from the key and list of the pair passed in. A field missing from the data keeps that
    /// value, so a pair without field 2 reads back with the incoming list, which may be null.
    /// </summary>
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
                        // Items are appended to any list the incoming pair already held. The list
                        // is created only when the first item arrives.
                        global::System.Collections.Generic.List<int> items = val;
                        if (items == null)
                        {
                            items = new global::System.Collections.Generic.List<int>();
                            val = items;
                        }
                        // Length-delimited data is a packed block of varints read up to its end.
                        // Any other wire type is one unpacked item, so both layouts read into the
                        // same list.
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                items.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            items.Add(item);
                        }
                    }
                    break;
                // Unknown field numbers are skipped, not rejected, so extra fields in the data do
                // not break the read.
                default:
                    source.SkipField();
                    break;
            }
        }
        // KeyValuePair cannot be changed in place, so a new pair is built from the values gathered
        // above.
        return new global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>>(key, val);
    }
    /// <summary>
    /// Same layout as the other enums, but the allowed range is 0 to 3.
    /// </summary>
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
    /// <summary>
    /// Reads field 1 only as 0 to 3; any other value throws.
    /// </summary>
    private static global::BravoNor.Engine.Components.RarityValue Read(global::BravoNor.Engine.Components.RarityValue value, ProtoReader source)
    {
        global::BravoNor.Engine.Components.RarityValue result = default(global::BravoNor.Engine.Components.RarityValue);
        int wire = source.ReadInt32();
        if (wire >= 0 && wire <= 3)
        {
            result = (global::BravoNor.Engine.Components.RarityValue)wire;
        }
        else
        {
            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.RarityValue), wire);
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
        int wire = source.ReadInt32();
        if (wire >= 0 && wire <= 3)
        {
            result = (global::BravoNor.Engine.Components.LaneType)wire;
        }
        else
        {
            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.LaneType), wire);
        }
        return result;
    }
    /// <summary>
    /// Both fields are always written, even for key 0 or false, so a round trip never falls back to
    /// the incoming pair's values.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<int, bool> value, ProtoWriter writer)
    {
        int key = value.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(key, writer);
        bool pairValue = value.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(pairValue, writer);
    }
    /// <summary>
    /// A missing field keeps the value of the pair passed in.
    /// </summary>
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
    /// <summary>
    /// Both sides must lie in 0 to 5. The key is checked and written before the value, so an
    /// out-of-range value throws only after field 1 is already in the stream.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue> value, ProtoWriter writer)
    {
        global::BravoNor.Engine.Effects.EffectValue key = value.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int keyWire = (int)key;
        if (keyWire >= 0 && keyWire <= 5)
        {
            ProtoWriter.WriteInt32(keyWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, key);
        }
        global::BravoNor.Engine.Effects.EffectValue pairValue = value.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        int pairValueWire = (int)pairValue;
        if (pairValueWire >= 0 && pairValueWire <= 5)
        {
            ProtoWriter.WriteInt32(pairValueWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, pairValue);
        }
    }
    /// <summary>
    /// Each side is checked on its own against 0 to 5. A missing side keeps the incoming pair's
    /// value, without a range check.
    /// </summary>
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
                        int wire = source.ReadInt32();
                        if (wire >= 0 && wire <= 5)
                        {
                            key = (global::BravoNor.Engine.Effects.EffectValue)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Effects.EffectValue), wire);
                        }
                    }
                    break;
                case 2:
                    {
                        int wire = source.ReadInt32();
                        if (wire >= 0 && wire <= 5)
                        {
                            val = (global::BravoNor.Engine.Effects.EffectValue)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Effects.EffectValue), wire);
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
    /// <summary>
    /// Both fields are always written. A negative int as a varint takes 10 bytes.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<int, int> value, ProtoWriter writer)
    {
        int key = value.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(key, writer);
        int pairValue = value.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(pairValue, writer);
    }
}
