/*
 * Converts engine enums and key/value pairs to and from protobuf-net's wire format. It does this
 * with overloaded static Write and Read methods, and C# overload resolution picks the right one by
 * parameter type. Each enum is mapped by hand to a fixed varint number, written as field 1. Each
 * pair is a small message with the key as field 1 and the value as field 2. Nested values are
 * bracketed by StartSubItem and EndSubItem and handed to other overloads of this class, such as
 * Write(Component). Pair readers take the current pair and return an updated copy, while enum
 * readers ignore the value they are given. An enum value with no mapping makes the writer raise an
 * exception, an unknown number makes the reader raise one, and unknown field numbers inside a pair
 * message are skipped.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads a KeyValuePair&lt;int, int&gt; stored as field 1 (key) and field 2 (value), both
    /// varints. Reading begins from the incoming pair, so a field missing from the data keeps the
    /// caller's value. For example, reading only {2: 7} into (3, 0) yields (3, 7).
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<int, int> Read(System.Collections.Generic.KeyValuePair<int, int> value, ProtoBuf.ProtoReader source)
    {
        int num = value.Key;
        int num2 = value.Value;
        int num3;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. A field that appears twice is read twice, and the later value wins.
        while ((num3 = source.ReadFieldHeader()) > 0)
        {
            switch (num3)
            {
                case 1:
                    num = source.ReadInt32();
                    break;
                case 2:
                    num2 = source.ReadInt32();
                    break;
                // Unknown field numbers are skipped rather than rejected, so data that carries
                // extra fields still reads.
                default:
                    source.SkipField();
                    break;
            }
        }
        // KeyValuePair has no setters, so the result is built afresh from the locals and returned;
        // the argument itself is only replaced locally.
        value = new System.Collections.Generic.KeyValuePair<int, int>(num, num2);
        return value;
    }
    /// <summary>
    /// Writes FactionType as varint field 1: Plants 0, Zombies 1, All 2. Any other value, such as
    /// an integer cast to the enum, goes to ThrowEnumException instead of producing a number.
    /// </summary>
    private static void Write(BravoNor.Engine.FactionType value, ProtoBuf.ProtoWriter dest)
    {
        // The writer emits its own field header, but the matching reader below reads none. The
        // caller of that reader must have consumed the header for field 1 before calling it.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        if (value != BravoNor.Engine.FactionType.Plants)
        {
            if (value != BravoNor.Engine.FactionType.Zombies)
            {
                if (value != BravoNor.Engine.FactionType.All)
                {
                    ProtoWriter.ThrowEnumException(dest, value);
                }
                else
                {
                    ProtoWriter.WriteInt32(2, dest);
                }
            }
            else
            {
                ProtoWriter.WriteInt32(1, dest);
            }
        }
        else
        {
            ProtoWriter.WriteInt32(0, dest);
        }
    }
    /// <summary>
    /// Maps the varint back: 0 Plants, 1 Zombies, 2 All. The value argument is never read; result
    /// starts at the enum default and is replaced by the matching member.
    /// </summary>
    private static BravoNor.Engine.FactionType Read(BravoNor.Engine.FactionType value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.FactionType result = default(BravoNor.Engine.FactionType);
        // ReadInt32 reads the payload of the field whose header was already read by the caller; no
        // field loop runs here.
        int num = source.ReadInt32();
        if (num != 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    // Any other number, such as 3 or -1, raises an exception through
                    // ThrowEnumException, so the default held in result is not what the caller
                    // sees for it.
                    source.ThrowEnumException(typeof(BravoNor.Engine.FactionType), num);
                }
                else
                {
                    result = BravoNor.Engine.FactionType.All;
                }
            }
            else
            {
                result = BravoNor.Engine.FactionType.Zombies;
            }
        }
        else
        {
            result = BravoNor.Engine.FactionType.Plants;
        }
        return result;
    }
    /// <summary>
    /// Two-member enum: Permanent is 0 and EndOfTurn is 1. Adding a member needs a matching
    /// case in both this writer and the reader below.
    /// </summary>
    private static void Write(BravoNor.Engine.Effects.EffectDuration value, ProtoBuf.ProtoWriter dest)
    {
        // Same pattern as the FactionType writer: varint field 1, and a value outside the two
        // members, such as a cast 5, ends in ThrowEnumException.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        if (value != BravoNor.Engine.Effects.EffectDuration.Permanent)
        {
            if (value != BravoNor.Engine.Effects.EffectDuration.EndOfTurn)
            {
                ProtoWriter.ThrowEnumException(dest, value);
            }
            else
            {
                ProtoWriter.WriteInt32(1, dest);
            }
        }
        else
        {
            ProtoWriter.WriteInt32(0, dest);
        }
    }
    /// <summary>
    /// The value argument is unused. 0 gives Permanent, 1 EndOfTurn, and any other number raises an
    /// exception.
    /// </summary>
    private static BravoNor.Engine.Effects.EffectDuration Read(BravoNor.Engine.Effects.EffectDuration value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.Effects.EffectDuration result = default(BravoNor.Engine.Effects.EffectDuration);
        int num = source.ReadInt32();
        if (num != 0)
        {
            if (num != 1)
            {
                // A stored 2 lands here rather than being clamped to a nearby member.
                source.ThrowEnumException(typeof(BravoNor.Engine.Effects.EffectDuration), num);
            }
            else
            {
                result = BravoNor.Engine.Effects.EffectDuration.EndOfTurn;
            }
        }
        else
        {
            result = BravoNor.Engine.Effects.EffectDuration.Permanent;
        }
        return result;
    }
    /// <summary>
    /// Immediate is 0 and NextTurn is 1. Both directions must change together.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.Data.ActivationTime value, ProtoBuf.ProtoWriter dest)
    {
        // Header for field 1 as a varint; the reader below expects its caller to have consumed it
        // already.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        if (value != BravoNor.Engine.Components.Data.ActivationTime.Immediate)
        {
            if (value != BravoNor.Engine.Components.Data.ActivationTime.NextTurn)
            {
                ProtoWriter.ThrowEnumException(dest, value);
            }
            else
            {
                ProtoWriter.WriteInt32(1, dest);
            }
        }
        else
        {
            ProtoWriter.WriteInt32(0, dest);
        }
    }
    /// <summary>
    /// Ignores the value argument. Reading 1 gives NextTurn, reading 0 gives Immediate, and
    /// anything else raises an exception.
    /// </summary>
    private static BravoNor.Engine.Components.Data.ActivationTime Read(BravoNor.Engine.Components.Data.ActivationTime value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.Components.Data.ActivationTime result = default(BravoNor.Engine.Components.Data.ActivationTime);
        int num = source.ReadInt32();
        if (num != 0)
        {
            if (num != 1)
            {
                source.ThrowEnumException(typeof(BravoNor.Engine.Components.Data.ActivationTime), num);
            }
            else
            {
                result = BravoNor.Engine.Components.Data.ActivationTime.NextTurn;
            }
        }
        else
        {
            result = BravoNor.Engine.Components.Data.ActivationTime.Immediate;
        }
        return result;
    }
    /// <summary>
    /// The wire order is Top 0, Bottom 1, Random 2, the engine's own numbering. Keep the
    /// numbers as they are rather than re-sorting the members.
    /// </summary>
    private static void Write(BravoNor.Engine.Effects.DeckPosition value, ProtoBuf.ProtoWriter dest)
    {
        // Three explicit comparisons decide the number: Top writes 0, Bottom 1, Random 2, and
        // anything else reaches ThrowEnumException.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        if (value != BravoNor.Engine.Effects.DeckPosition.Top)
        {
            if (value != BravoNor.Engine.Effects.DeckPosition.Bottom)
            {
                if (value != BravoNor.Engine.Effects.DeckPosition.Random)
                {
                    ProtoWriter.ThrowEnumException(dest, value);
                }
                else
                {
                    ProtoWriter.WriteInt32(2, dest);
                }
            }
            else
            {
                ProtoWriter.WriteInt32(1, dest);
            }
        }
        else
        {
            ProtoWriter.WriteInt32(0, dest);
        }
    }
    /// <summary>
    /// Reverse of the writer above: 0 Top, 1 Bottom, 2 Random. The value argument is not consulted,
    /// and any other number raises an exception.
    /// </summary>
    private static BravoNor.Engine.Effects.DeckPosition Read(BravoNor.Engine.Effects.DeckPosition value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.Effects.DeckPosition result = default(BravoNor.Engine.Effects.DeckPosition);
        int num = source.ReadInt32();
        if (num != 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    source.ThrowEnumException(typeof(BravoNor.Engine.Effects.DeckPosition), num);
                }
                else
                {
                    result = BravoNor.Engine.Effects.DeckPosition.Random;
                }
            }
            else
            {
                result = BravoNor.Engine.Effects.DeckPosition.Bottom;
            }
        }
        else
        {
            result = BravoNor.Engine.Effects.DeckPosition.Top;
        }
        return result;
    }
    /// <summary>
    /// Maps eight members to 0 through 7 with a switch. For example, Truestrike writes 4 and
    /// MinHealth writes 7. A value not listed, such as a cast 8, falls to the default branch and
    /// raises an exception.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.GrantableAbilityType value, ProtoBuf.ProtoWriter dest)
    {
        // Field 1 as a varint; the case labels below fix the numbers, independent of the members'
        // declared values.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case BravoNor.Engine.Components.GrantableAbilityType.None:
                ProtoWriter.WriteInt32(0, dest);
                break;
            case BravoNor.Engine.Components.GrantableAbilityType.Unhurtable:
                ProtoWriter.WriteInt32(1, dest);
                break;
            case BravoNor.Engine.Components.GrantableAbilityType.Deadly:
                ProtoWriter.WriteInt32(2, dest);
                break;
            case BravoNor.Engine.Components.GrantableAbilityType.Frenzy:
                ProtoWriter.WriteInt32(3, dest);
                break;
            case BravoNor.Engine.Components.GrantableAbilityType.Truestrike:
                ProtoWriter.WriteInt32(4, dest);
                break;
            case BravoNor.Engine.Components.GrantableAbilityType.Strikethrough:
                ProtoWriter.WriteInt32(5, dest);
                break;
            case BravoNor.Engine.Components.GrantableAbilityType.Afterlife:
                ProtoWriter.WriteInt32(6, dest);
                break;
            case BravoNor.Engine.Components.GrantableAbilityType.MinHealth:
                ProtoWriter.WriteInt32(7, dest);
                break;
            default:
                ProtoWriter.ThrowEnumException(dest, value);
                break;
        }
    }
    /// <summary>
    /// Reads 0 as None outside the switch, and 1 through 7 inside it in the same order the writer
    /// uses. For example, 5 reads back as Strikethrough. Negative numbers or numbers above 7 reach
    /// the default branch and raise an exception.
    /// </summary>
    private static BravoNor.Engine.Components.GrantableAbilityType Read(BravoNor.Engine.Components.GrantableAbilityType value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.Components.GrantableAbilityType result = default(BravoNor.Engine.Components.GrantableAbilityType);
        int num = source.ReadInt32();
        if (num != 0)
        {
            switch (num)
            {
                // The default branch is listed first, but switch order does not affect matching;
                // only numbers outside 1 to 7 reach it.
                default:
                    source.ThrowEnumException(typeof(BravoNor.Engine.Components.GrantableAbilityType), num);
                    break;
                case 1:
                    result = BravoNor.Engine.Components.GrantableAbilityType.Unhurtable;
                    break;
                case 2:
                    result = BravoNor.Engine.Components.GrantableAbilityType.Deadly;
                    break;
                case 3:
                    result = BravoNor.Engine.Components.GrantableAbilityType.Frenzy;
                    break;
                case 4:
                    result = BravoNor.Engine.Components.GrantableAbilityType.Truestrike;
                    break;
                case 5:
                    result = BravoNor.Engine.Components.GrantableAbilityType.Strikethrough;
                    break;
                case 6:
                    result = BravoNor.Engine.Components.GrantableAbilityType.Afterlife;
                    break;
                case 7:
                    result = BravoNor.Engine.Components.GrantableAbilityType.MinHealth;
                    break;
            }
        }
        else
        {
            result = BravoNor.Engine.Components.GrantableAbilityType.None;
        }
        return result;
    }
    /// <summary>
    /// All is 0, Manual 1 and Random 2.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.TargetSelectionType value, ProtoBuf.ProtoWriter dest)
    {
        // Nested comparisons test All, then Manual, then Random, writing 0, 1 or 2; any other
        // value raises an exception.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        if (value != BravoNor.Engine.Components.TargetSelectionType.All)
        {
            if (value != BravoNor.Engine.Components.TargetSelectionType.Manual)
            {
                if (value != BravoNor.Engine.Components.TargetSelectionType.Random)
                {
                    ProtoWriter.ThrowEnumException(dest, value);
                }
                else
                {
                    ProtoWriter.WriteInt32(2, dest);
                }
            }
            else
            {
                ProtoWriter.WriteInt32(1, dest);
            }
        }
        else
        {
            ProtoWriter.WriteInt32(0, dest);
        }
    }
    /// <summary>
    /// The value argument is unused. A 2 on the wire becomes Random, 1 becomes Manual, 0 becomes
    /// All, and any other number raises an exception.
    /// </summary>
    private static BravoNor.Engine.Components.TargetSelectionType Read(BravoNor.Engine.Components.TargetSelectionType value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.Components.TargetSelectionType result = default(BravoNor.Engine.Components.TargetSelectionType);
        int num = source.ReadInt32();
        if (num != 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    source.ThrowEnumException(typeof(BravoNor.Engine.Components.TargetSelectionType), num);
                }
                else
                {
                    result = BravoNor.Engine.Components.TargetSelectionType.Random;
                }
            }
            else
            {
                result = BravoNor.Engine.Components.TargetSelectionType.Manual;
            }
        }
        else
        {
            result = BravoNor.Engine.Components.TargetSelectionType.All;
        }
        return result;
    }
    /// <summary>
    /// Two members: All writes 0 and Sorted writes 1, as varint field 1. Anything else goes to
    /// ThrowEnumException.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.TargetScopeType value, ProtoBuf.ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        if (value != BravoNor.Engine.Components.TargetScopeType.All)
        {
            if (value != BravoNor.Engine.Components.TargetScopeType.Sorted)
            {
                ProtoWriter.ThrowEnumException(dest, value);
            }
            else
            {
                ProtoWriter.WriteInt32(1, dest);
            }
        }
        else
        {
            ProtoWriter.WriteInt32(0, dest);
        }
    }
    /// <summary>
    /// Decodes 0 to All and 1 to Sorted, ignoring the value argument. A 2 or any other number
    /// raises an exception.
    /// </summary>
    private static BravoNor.Engine.Components.TargetScopeType Read(BravoNor.Engine.Components.TargetScopeType value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.Components.TargetScopeType result = default(BravoNor.Engine.Components.TargetScopeType);
        int num = source.ReadInt32();
        if (num != 0)
        {
            if (num != 1)
            {
                source.ThrowEnumException(typeof(BravoNor.Engine.Components.TargetScopeType), num);
            }
            else
            {
                result = BravoNor.Engine.Components.TargetScopeType.Sorted;
            }
        }
        else
        {
            result = BravoNor.Engine.Components.TargetScopeType.All;
        }
        return result;
    }
    /// <summary>
    /// None is 0, Attack 1 and Health 2.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.TargetScopeSortValue value, ProtoBuf.ProtoWriter dest)
    {
        // Writes the member's number after its field 1 varint header; values outside the three
        // mapped members raise an exception.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        if (value != BravoNor.Engine.Components.TargetScopeSortValue.None)
        {
            if (value != BravoNor.Engine.Components.TargetScopeSortValue.Attack)
            {
                if (value != BravoNor.Engine.Components.TargetScopeSortValue.Health)
                {
                    ProtoWriter.ThrowEnumException(dest, value);
                }
                else
                {
                    ProtoWriter.WriteInt32(2, dest);
                }
            }
            else
            {
                ProtoWriter.WriteInt32(1, dest);
            }
        }
        else
        {
            ProtoWriter.WriteInt32(0, dest);
        }
    }
    /// <summary>
    /// 0 None, 1 Attack, 2 Health. The incoming value is not used, and other numbers raise an
    /// exception.
    /// </summary>
    private static BravoNor.Engine.Components.TargetScopeSortValue Read(BravoNor.Engine.Components.TargetScopeSortValue value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.Components.TargetScopeSortValue result = default(BravoNor.Engine.Components.TargetScopeSortValue);
        int num = source.ReadInt32();
        if (num != 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    source.ThrowEnumException(typeof(BravoNor.Engine.Components.TargetScopeSortValue), num);
                }
                else
                {
                    result = BravoNor.Engine.Components.TargetScopeSortValue.Health;
                }
            }
            else
            {
                result = BravoNor.Engine.Components.TargetScopeSortValue.Attack;
            }
        }
        else
        {
            result = BravoNor.Engine.Components.TargetScopeSortValue.None;
        }
        return result;
    }
    /// <summary>
    /// None is 0, Lowest 1 and Highest 2.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.TargetScopeSortMethod value, ProtoBuf.ProtoWriter dest)
    {
        // Same three-way mapping shape as the sort-value writer, with its own members; an unmapped
        // value raises an exception.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        if (value != BravoNor.Engine.Components.TargetScopeSortMethod.None)
        {
            if (value != BravoNor.Engine.Components.TargetScopeSortMethod.Lowest)
            {
                if (value != BravoNor.Engine.Components.TargetScopeSortMethod.Highest)
                {
                    ProtoWriter.ThrowEnumException(dest, value);
                }
                else
                {
                    ProtoWriter.WriteInt32(2, dest);
                }
            }
            else
            {
                ProtoWriter.WriteInt32(1, dest);
            }
        }
        else
        {
            ProtoWriter.WriteInt32(0, dest);
        }
    }
    /// <summary>
    /// 0 None, 1 Lowest, 2 Highest. The value argument is ignored, and other numbers raise an
    /// exception.
    /// </summary>
    private static BravoNor.Engine.Components.TargetScopeSortMethod Read(BravoNor.Engine.Components.TargetScopeSortMethod value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.Components.TargetScopeSortMethod result = default(BravoNor.Engine.Components.TargetScopeSortMethod);
        int num = source.ReadInt32();
        if (num != 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    source.ThrowEnumException(typeof(BravoNor.Engine.Components.TargetScopeSortMethod), num);
                }
                else
                {
                    result = BravoNor.Engine.Components.TargetScopeSortMethod.Highest;
                }
            }
            else
            {
                result = BravoNor.Engine.Components.TargetScopeSortMethod.Lowest;
            }
        }
        else
        {
            result = BravoNor.Engine.Components.TargetScopeSortMethod.None;
        }
        return result;
    }
    /// <summary>
    /// None is 0 and Query 1.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.AdditionalTargetType value, ProtoBuf.ProtoWriter dest)
    {
        // Only None and Query have numbers here; any other value raises an exception rather than
        // writing something the reader would reject.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        if (value != BravoNor.Engine.Components.AdditionalTargetType.None)
        {
            if (value != BravoNor.Engine.Components.AdditionalTargetType.Query)
            {
                ProtoWriter.ThrowEnumException(dest, value);
            }
            else
            {
                ProtoWriter.WriteInt32(1, dest);
            }
        }
        else
        {
            ProtoWriter.WriteInt32(0, dest);
        }
    }
    /// <summary>
    /// 0 gives None and 1 gives Query. The value argument is ignored, and any other number raises
    /// an exception.
    /// </summary>
    private static BravoNor.Engine.Components.AdditionalTargetType Read(BravoNor.Engine.Components.AdditionalTargetType value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.Components.AdditionalTargetType result = default(BravoNor.Engine.Components.AdditionalTargetType);
        int num = source.ReadInt32();
        if (num != 0)
        {
            if (num != 1)
            {
                source.ThrowEnumException(typeof(BravoNor.Engine.Components.AdditionalTargetType), num);
            }
            else
            {
                result = BravoNor.Engine.Components.AdditionalTargetType.Query;
            }
        }
        else
        {
            result = BravoNor.Engine.Components.AdditionalTargetType.None;
        }
        return result;
    }
    /// <summary>
    /// All is 0 and Any 1.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.QueryEntityConditionEvaluationType value, ProtoBuf.ProtoWriter dest)
    {
        // Writes field 1 as a varint with All 0 and Any 1; any other value raises an exception.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        if (value != BravoNor.Engine.Components.QueryEntityConditionEvaluationType.All)
        {
            if (value != BravoNor.Engine.Components.QueryEntityConditionEvaluationType.Any)
            {
                ProtoWriter.ThrowEnumException(dest, value);
            }
            else
            {
                ProtoWriter.WriteInt32(1, dest);
            }
        }
        else
        {
            ProtoWriter.WriteInt32(0, dest);
        }
    }
    /// <summary>
    /// Decodes 0 to All and 1 to Any, ignoring the value argument. A 2 or higher raises an
    /// exception.
    /// </summary>
    private static BravoNor.Engine.Components.QueryEntityConditionEvaluationType Read(BravoNor.Engine.Components.QueryEntityConditionEvaluationType value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.Components.QueryEntityConditionEvaluationType result = default(BravoNor.Engine.Components.QueryEntityConditionEvaluationType);
        int num = source.ReadInt32();
        if (num != 0)
        {
            if (num != 1)
            {
                source.ThrowEnumException(typeof(BravoNor.Engine.Components.QueryEntityConditionEvaluationType), num);
            }
            else
            {
                result = BravoNor.Engine.Components.QueryEntityConditionEvaluationType.Any;
            }
        }
        else
        {
            result = BravoNor.Engine.Components.QueryEntityConditionEvaluationType.All;
        }
        return result;
    }
    /// <summary>
    /// Six members map to 0 through 5 in switch order. For example, HealAmount writes 2 and
    /// TotalBuffAmount writes 5. Unlisted values raise an exception.
    /// </summary>
    private static void Write(BravoNor.Engine.Effects.EffectValue value, ProtoBuf.ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case BravoNor.Engine.Effects.EffectValue.None:
                ProtoWriter.WriteInt32(0, dest);
                break;
            case BravoNor.Engine.Effects.EffectValue.DamageAmount:
                ProtoWriter.WriteInt32(1, dest);
                break;
            case BravoNor.Engine.Effects.EffectValue.HealAmount:
                ProtoWriter.WriteInt32(2, dest);
                break;
            case BravoNor.Engine.Effects.EffectValue.AttackBuffAmount:
                ProtoWriter.WriteInt32(3, dest);
                break;
            case BravoNor.Engine.Effects.EffectValue.HealthBuffAmount:
                ProtoWriter.WriteInt32(4, dest);
                break;
            case BravoNor.Engine.Effects.EffectValue.TotalBuffAmount:
                ProtoWriter.WriteInt32(5, dest);
                break;
            default:
                ProtoWriter.ThrowEnumException(dest, value);
                break;
        }
    }
    /// <summary>
    /// 0 is handled outside the switch as None, and 1 to 5 map in the writer's order. For example,
    /// 3 reads as AttackBuffAmount. Anything else raises an exception.
    /// </summary>
    private static BravoNor.Engine.Effects.EffectValue Read(BravoNor.Engine.Effects.EffectValue value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.Effects.EffectValue result = default(BravoNor.Engine.Effects.EffectValue);
        int num = source.ReadInt32();
        if (num != 0)
        {
            switch (num)
            {
                default:
                    source.ThrowEnumException(typeof(BravoNor.Engine.Effects.EffectValue), num);
                    break;
                case 1:
                    result = BravoNor.Engine.Effects.EffectValue.DamageAmount;
                    break;
                case 2:
                    result = BravoNor.Engine.Effects.EffectValue.HealAmount;
                    break;
                case 3:
                    result = BravoNor.Engine.Effects.EffectValue.AttackBuffAmount;
                    break;
                case 4:
                    result = BravoNor.Engine.Effects.EffectValue.HealthBuffAmount;
                    break;
                case 5:
                    result = BravoNor.Engine.Effects.EffectValue.TotalBuffAmount;
                    break;
            }
        }
        else
        {
            result = BravoNor.Engine.Effects.EffectValue.None;
        }
        return result;
    }
    /// <summary>
    /// Writes a Type/Component pair. The key is field 1, written by WriteType as a string, and is
    /// left out entirely when null. The component is field 2, a length-delimited sub-item, and is
    /// also left out when null.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<System.Type, BravoNor.Engine.Component> value, ProtoBuf.ProtoWriter dest)
    {
        System.Type key = value.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteType(key, dest);
        }
        BravoNor.Engine.Component val = value.Value;
        if (val != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            // StartSubItem and EndSubItem bracket the nested message so it is length-prefixed.
            // Write(val, dest) between them resolves to the Component overload of this class,
            // which writes the component's own fields.
            SubItemToken token = ProtoWriter.StartSubItem(val, dest);
            Write(val, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }
    /// <summary>
    /// Rebuilds a Type/Component pair, starting from the incoming pair, so absent fields keep their
    /// old key or component.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<System.Type, BravoNor.Engine.Component> Read(System.Collections.Generic.KeyValuePair<System.Type, BravoNor.Engine.Component> value, ProtoBuf.ProtoReader source)
    {
        System.Type type = value.Key;
        BravoNor.Engine.Component component = value.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // A null from ReadType leaves the previous key in place rather than
                        // clearing it.
                        System.Type type5 = source.ReadType();
                        if (type5 != null)
                        {
                            type = type5;
                        }
                        break;
                    }
                case 2:
                    {
                        // The sub-item token limits the nested read, so ReadFieldHeader inside
                        // Read(Component) returns 0 at the sub-item's end. The current component
                        // is passed in for that overload to fill or replace, and a null result
                        // keeps the previous one.
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        BravoNor.Engine.Component component4 = Read(component, source);
                        ProtoReader.EndSubItem(token, source);
                        if (component4 != null)
                        {
                            component = component4;
                        }
                        break;
                    }
                default:
                    source.SkipField();
                    break;
            }
        }
        value = new System.Collections.Generic.KeyValuePair<System.Type, BravoNor.Engine.Component>(type, component);
        return value;
    }
    /// <summary>
    /// The int key is always written as varint field 1, even when it is 0. The record goes out as
    /// sub-item field 2 only when non-null.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<int, BravoNor.Engine.Data.NodeWinLossRecord> value, ProtoBuf.ProtoWriter dest)
    {
        int num = value.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        BravoNor.Engine.Data.NodeWinLossRecord val = value.Value;
        if (val != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(val, dest);
            Write(val, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }
    /// <summary>
    /// Starts from the incoming key and record. Field 1 replaces the key, and field 2 is read
    /// through the NodeWinLossRecord overload, which receives the current record. Unknown fields
    /// are skipped.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<int, BravoNor.Engine.Data.NodeWinLossRecord> Read(System.Collections.Generic.KeyValuePair<int, BravoNor.Engine.Data.NodeWinLossRecord> value, ProtoBuf.ProtoReader source)
    {
        int num = value.Key;
        BravoNor.Engine.Data.NodeWinLossRecord v = value.Value;
        int num2;
        while ((num2 = source.ReadFieldHeader()) > 0)
        {
            switch (num2)
            {
                case 1:
                    num = source.ReadInt32();
                    break;
                case 2:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        BravoNor.Engine.Data.NodeWinLossRecord v4 = Read(v, source);
                        ProtoReader.EndSubItem(token, source);
                        // A null record from the nested read keeps the earlier one, so a pair
                        // never loses its value this way.
                        if (v4 != null)
                        {
                            v = v4;
                        }
                        break;
                    }
                default:
                    source.SkipField();
                    break;
            }
        }
        value = new System.Collections.Generic.KeyValuePair<int, BravoNor.Engine.Data.NodeWinLossRecord>(num, v);
        return value;
    }
    /// <summary>
    /// Same layout as the win/loss pair: the key is always written as field 1, and the
    /// ProgressionNodeRecord is written as sub-item field 2 only when non-null.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<int, BravoNor.Engine.Data.ProgressionNodeRecord> value, ProtoBuf.ProtoWriter dest)
    {
        int num = value.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        BravoNor.Engine.Data.ProgressionNodeRecord val = value.Value;
        if (val != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(val, dest);
            // Resolves to the ProgressionNodeRecord overload of Write, inside the length-prefixed
            // sub-item opened just above.
            Write(val, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }
    /// <summary>
    /// Mirrors the writer. Absent fields keep the incoming values, and a null nested result leaves
    /// the previous record.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<int, BravoNor.Engine.Data.ProgressionNodeRecord> Read(System.Collections.Generic.KeyValuePair<int, BravoNor.Engine.Data.ProgressionNodeRecord> value, ProtoBuf.ProtoReader source)
    {
        int num = value.Key;
        BravoNor.Engine.Data.ProgressionNodeRecord v = value.Value;
        int num2;
        while ((num2 = source.ReadFieldHeader()) > 0)
        {
            switch (num2)
            {
                case 1:
                    num = source.ReadInt32();
                    break;
                case 2:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        BravoNor.Engine.Data.ProgressionNodeRecord v4 = Read(v, source);
                        ProtoReader.EndSubItem(token, source);
                        if (v4 != null)
                        {
                            v = v4;
                        }
                        break;
                    }
                default:
                    source.SkipField();
                    break;
            }
        }
        value = new System.Collections.Generic.KeyValuePair<int, BravoNor.Engine.Data.ProgressionNodeRecord>(num, v);
        return value;
    }
    /// <summary>
    /// Each side is written only when non-null. A pair with a null key writes no field 1, and on
    /// reading it keeps whatever key the reader starts from.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<string, string> value, ProtoBuf.ProtoWriter dest)
    {
        string text = value.Key;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(text, dest);
        }
        string text2 = value.Value;
        if (text2 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(text2, dest);
        }
    }
    /// <summary>
    /// Both strings start from the incoming pair, and a null from ReadString never overwrites them.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<string, string> Read(System.Collections.Generic.KeyValuePair<string, string> value, ProtoBuf.ProtoReader source)
    {
        string text = value.Key;
        string text2 = value.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    source.SkipField();
                    break;
                case 1:
                    {
                        string text3 = source.ReadString();
                        if (text3 != null)
                        {
                            text = text3;
                        }
                        break;
                    }
                case 2:
                    {
                        string text4 = source.ReadString();
                        if (text4 != null)
                        {
                            text2 = text4;
                        }
                        break;
                    }
            }
        }
        value = new System.Collections.Generic.KeyValuePair<string, string>(text, text2);
        return value;
    }
    /// <summary>
    /// The string key is optional, but the int value is always written as varint field 2, so a
    /// value of 0 is still present on the wire.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<string, int> value, ProtoBuf.ProtoWriter dest)
    {
        string text = value.Key;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(text, dest);
        }
        int num = value.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
    }
    /// <summary>
    /// Field 1 updates the key only when ReadString returns non-null. Field 2 overwrites the int,
    /// and other fields are skipped.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<string, int> Read(System.Collections.Generic.KeyValuePair<string, int> value, ProtoBuf.ProtoReader source)
    {
        string text = value.Key;
        int num = value.Value;
        int num2;
        while ((num2 = source.ReadFieldHeader()) > 0)
        {
            switch (num2)
            {
                case 1:
                    {
                        string text3 = source.ReadString();
                        if (text3 != null)
                        {
                            text = text3;
                        }
                        break;
                    }
                case 2:
                    num = source.ReadInt32();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        value = new System.Collections.Generic.KeyValuePair<string, int>(text, num);
        return value;
    }
    /// <summary>
    /// Writes the key as field 1, then each dictionary entry as its own repeated field 2 sub-item,
    /// in the dictionary's enumeration order. A null dictionary and an empty one both produce no
    /// field 2, so the two look the same on the wire.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, long>> value, ProtoBuf.ProtoWriter dest)
    {
        string text = value.Key;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(text, dest);
        }
        System.Collections.Generic.Dictionary<string, long> val = value.Value;
        if (val != null)
        {
            System.Collections.Generic.Dictionary<string, long> val2 = val;
            foreach (System.Collections.Generic.KeyValuePair<string, long> item in val2)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                // StartSubItem is given null as the instance here; the token still marks where
                // this entry's length prefix goes, and each entry gets its own token.
                SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                // Resolves to the KeyValuePair<string, long> overload of this class, which writes
                // the entry's own key and value fields inside the sub-item.
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }
}
