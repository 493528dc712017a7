/*
 * Serializes and deserializes card effect descriptors to and from protobuf with protobuf-net's
 * ProtoWriter and ProtoReader, one Write and one Read overload per descriptor type, all on the
 * TypeModel subclass BitSmasher. RemovableEffectDescriptor is written as a wrapper that nests
 * exactly one subtype's fields inside a length-prefixed sub-message (field 1, 2 or 3), and its
 * Read uses that field number to pick or upgrade the concrete instance before handing the nested
 * bytes to the subtype's own Read. Each other Write emits its fields in ascending field-number
 * order. Each other Read loops over field headers until the reader reports the end of the current
 * message, creating the target lazily on the first header and skipping unknown fields. Enum-valued
 * fields are translated through explicit switch tables in both directions, so the write table and
 * read table must be kept as exact inverses.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class BitSmasher : TypeModel
    {
        /// <summary>
        /// Writes only the subtype part of a removable effect. The concrete subtype picks the
        /// wrapper field number (Buff 1, GrantAbility 2, ModifySunCost 3), and the subtype's fields
        /// go inside a nested sub-message under that number. An instance of exactly
        /// RemovableEffectDescriptor produces no fields at all. Any other type throws.
        /// </summary>
        private static void Write(BravoNor.Engine.Components.RemovableEffectDescriptor descriptor, ProtoBuf.ProtoWriter writer)
        {
            // The 'as' tests run in a fixed order, and the first match wins. A class that derives
            // from one of these subtypes would be written under that subtype's field number.
            BravoNor.Engine.Components.BuffEffectDescriptor buff = descriptor as BravoNor.Engine.Components.BuffEffectDescriptor;
            if ((object)buff != null)
            {
                // Field 1 with wire type String gives the header byte 0x0A, (1 << 3) | 2. A length
                // prefix and the nested Buff fields follow it.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // Passing null starts a length-delimited sub-item whose length is filled in when
                // the item ends. The returned token must go back to EndSubItem for this same item,
                // with nothing else ended in between.
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(buff, writer);
                // Ending the sub-item closes the nested message. Without this call the length
                // prefix would not be completed and later fields would land inside the Buff
                // payload.
                ProtoWriter.EndSubItem(token, writer);
            }
            else if ((object)(descriptor as BravoNor.Engine.Components.GrantAbilityEffectDescriptor) != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
                Write(descriptor as BravoNor.Engine.Components.GrantAbilityEffectDescriptor, writer);
                ProtoWriter.EndSubItem(token2, writer);
            }
            else if ((object)(descriptor as BravoNor.Engine.Components.ModifySunCostEffectDescriptor) != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken token3 = ProtoWriter.StartSubItem(null, writer);
                Write(descriptor as BravoNor.Engine.Components.ModifySunCostEffectDescriptor, writer);
                ProtoWriter.EndSubItem(token3, writer);
            }
            else if (descriptor.GetType() != typeof(BravoNor.Engine.Components.RemovableEffectDescriptor))
            {
                ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.RemovableEffectDescriptor), descriptor.GetType());
            }
        }
        /// <summary>
        /// Reads the wrapper written by the matching Write. Each of fields 1 to 3 makes sure the
        /// instance is the right subtype and then reads that subtype's nested fields. Unknown
        /// fields are skipped, but only once an instance exists, because a bare
        /// RemovableEffectDescriptor is never created here. Returns the possibly replaced instance,
        /// so callers must use the return value rather than the argument they passed in.
        /// </summary>
        private static BravoNor.Engine.Components.RemovableEffectDescriptor Read(BravoNor.Engine.Components.RemovableEffectDescriptor descriptor, ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop. Each case must consume its whole field so that the next header is read
            // from the right position.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        // Replacement happens only when an instance exists and is not already a
                        // Buff. A null descriptor skips this block and reaches the cast below as
                        // null, leaving creation to the Buff overload. An existing Buff is reused
                        // as it is.
                        if (descriptor != null && !((object)descriptor is BravoNor.Engine.Components.BuffEffectDescriptor))
                        {
                            BravoNor.Engine.Components.RemovableEffectDescriptor aNew = descriptor;
                            BravoNor.Engine.Components.BuffEffectDescriptor newInstance = new BravoNor.Engine.Components.BuffEffectDescriptor();
                            // The new instance is registered with the reader before the merge, so
                            // any reference tracking the reader does sees the object that will
                            // survive.
                            ProtoReader.NoteObject(newInstance, reader);
                            // Merge moves the values already held by the old instance onto the new
                            // Buff instance, so fields read earlier are not lost when the object
                            // changes type.
                            descriptor = (BravoNor.Engine.Components.RemovableEffectDescriptor)ProtoReader.Merge(reader, aNew, newInstance);
                        }
                        // This cast cannot fail here: descriptor is now either null or a Buff, and
                        // a null reference casts to null.
                        BravoNor.Engine.Components.BuffEffectDescriptor aNew1 = (BravoNor.Engine.Components.BuffEffectDescriptor)descriptor;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The Buff overload reads only inside the sub-item bounds. It returns the
                        // instance to keep, which may be a new object when null was passed in.
                        BravoNor.Engine.Components.BuffEffectDescriptor aNew2 = Read(aNew1, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // Whatever came back replaces the descriptor. If another wrapper field
                        // follows, for example field 2 after field 1, the next case upgrades this
                        // Buff into a GrantAbility through the same merge path.
                        descriptor = aNew2;
                        break;
                    case 2:
                        // Same upgrade rule as field 1, with GrantAbilityEffectDescriptor as the
                        // target type. A null descriptor falls through to the overload for that
                        // type.
                        if (descriptor != null && !((object)descriptor is BravoNor.Engine.Components.GrantAbilityEffectDescriptor))
                        {
                            BravoNor.Engine.Components.RemovableEffectDescriptor aNew3 = descriptor;
                            BravoNor.Engine.Components.GrantAbilityEffectDescriptor newInstance3 = new BravoNor.Engine.Components.GrantAbilityEffectDescriptor();
                            ProtoReader.NoteObject(newInstance3, reader);
                            descriptor = (BravoNor.Engine.Components.RemovableEffectDescriptor)ProtoReader.Merge(reader, aNew3, newInstance3);
                        }
                        BravoNor.Engine.Components.GrantAbilityEffectDescriptor aNew4 = (BravoNor.Engine.Components.GrantAbilityEffectDescriptor)descriptor;
                        SubItemToken token2 = ProtoReader.StartSubItem(reader);
                        BravoNor.Engine.Components.GrantAbilityEffectDescriptor aNew5 = Read(aNew4, reader);
                        ProtoReader.EndSubItem(token2, reader);
                        descriptor = aNew5;
                        break;
                    case 3:
                        // Same upgrade rule again, this time for ModifySunCostEffectDescriptor
                        // under field 3.
                        if (descriptor != null && !((object)descriptor is BravoNor.Engine.Components.ModifySunCostEffectDescriptor))
                        {
                            BravoNor.Engine.Components.RemovableEffectDescriptor aNew6 = descriptor;
                            BravoNor.Engine.Components.ModifySunCostEffectDescriptor newInstance6 = new BravoNor.Engine.Components.ModifySunCostEffectDescriptor();
                            ProtoReader.NoteObject(newInstance6, reader);
                            descriptor = (BravoNor.Engine.Components.RemovableEffectDescriptor)ProtoReader.Merge(reader, aNew6, newInstance6);
                        }
                        BravoNor.Engine.Components.ModifySunCostEffectDescriptor aNew7 = (BravoNor.Engine.Components.ModifySunCostEffectDescriptor)descriptor;
                        SubItemToken token3 = ProtoReader.StartSubItem(reader);
                        BravoNor.Engine.Components.ModifySunCostEffectDescriptor aNew8 = Read(aNew7, reader);
                        ProtoReader.EndSubItem(token3, reader);
                        descriptor = aNew8;
                        break;
                    default:
                        // An unknown field that arrives before any subtype field finds no instance
                        // to attach to. The base type is not instantiated, so this path goes to
                        // ThrowCannotCreateInstance instead of skipping. When an instance exists,
                        // the unknown field is only skipped.
                        if ((object)descriptor == null)
                        {
                            ThrowCannotCreateInstance(typeof(BravoNor.Engine.Components.RemovableEffectDescriptor));
                            descriptor = null;
                        }
                        reader.SkipField();
                        break;
                }
            // An empty wrapper, which is exactly what Write produces for a plain
            // RemovableEffectDescriptor, leaves a null input still null here and reaches the
            // throw. Only a caller that passes in an existing instance gets that empty message
            // back as a value.
            if ((object)descriptor == null)
            {
                ThrowCannotCreateInstance(typeof(BravoNor.Engine.Components.RemovableEffectDescriptor));
                descriptor = null;
            }
            return descriptor;
        }
        /// <summary>
        /// Writes DrawAmount as field 1. The exact-type check rejects subclasses, whose extra
        /// members this method would otherwise drop without notice.
        /// </summary>
        private static void Write(BravoNor.Engine.Components.DrawCardEffectDescriptor descriptor, ProtoBuf.ProtoWriter writer)
        {
            // GetType compares exact runtime types, so a derived instance fails even though it is
            // assignable to DrawCardEffectDescriptor.
            if (descriptor.GetType() != typeof(BravoNor.Engine.Components.DrawCardEffectDescriptor))
                ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.DrawCardEffectDescriptor), descriptor.GetType());
            int DrawAmount1 = descriptor.DrawAmount;
            // The field is written even when it is zero. A DrawAmount of 3 becomes the bytes 0x08
            // 0x03, and a negative int32 becomes a 10-byte sign-extended varint.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(DrawAmount1, writer);
        }
        /// <summary>
        /// Reads DrawAmount from field 1 into the given instance, or into a new one created on the
        /// first header of any kind. Unknown fields are skipped, so data with extra fields still
        /// loads.
        /// </summary>
        private static BravoNor.Engine.Components.DrawCardEffectDescriptor Read(BravoNor.Engine.Components.DrawCardEffectDescriptor descriptor, ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        // Creation is lazy and repeated in every case, so whichever field comes
                        // first creates the object. A field that appears twice just overwrites
                        // DrawAmount, and the last value wins.
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.DrawCardEffectDescriptor aNew = new BravoNor.Engine.Components.DrawCardEffectDescriptor();
                            // The object is registered right after construction and before any
                            // member is set, following the same order as the wrapper's upgrade
                            // path.
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        int DrawAmount = reader.ReadInt32();
                        descriptor.DrawAmount = DrawAmount;
                        break;
                    default:
                        // Skipped fields still force creation, so a message that holds only
                        // unknown fields still yields an instance.
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.DrawCardEffectDescriptor aNew = new BravoNor.Engine.Components.DrawCardEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        reader.SkipField();
                        break;
                }
            // An empty message yields a new instance with DrawAmount left at whatever the
            // constructor sets, rather than null. This differs from the wrapper Read, which throws
            // in that case.
            if (descriptor == null)
            {
                BravoNor.Engine.Components.DrawCardEffectDescriptor aNew = new BravoNor.Engine.Components.DrawCardEffectDescriptor();
                ProtoReader.NoteObject(aNew, reader);
                descriptor = aNew;
            }
            return descriptor;
        }
        /// <summary>
        /// Same single-field layout as the draw descriptor, with HealAmount as field 1 varint and
        /// subclasses rejected.
        /// </summary>
        private static void Write(BravoNor.Engine.Components.HealEffectDescriptor descriptor, ProtoBuf.ProtoWriter writer)
        {
            if (descriptor.GetType() != typeof(BravoNor.Engine.Components.HealEffectDescriptor))
                ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.HealEffectDescriptor), descriptor.GetType());
            int HealAmount = descriptor.HealAmount;
            // HealAmount is always written, including 0, so a reader never has to supply a
            // default. The value 0 costs two bytes, 0x08 0x00.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(HealAmount, writer);
        }
        /// <summary>
        /// Mirror of the heal Write. An existing instance is updated in place, and a null input
        /// gets a new instance on the first header or at the end.
        /// </summary>
        private static BravoNor.Engine.Components.HealEffectDescriptor Read(BravoNor.Engine.Components.HealEffectDescriptor descriptor, ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.HealEffectDescriptor aNew = new BravoNor.Engine.Components.HealEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        int HealAmount = reader.ReadInt32();
                        descriptor.HealAmount = HealAmount;
                        break;
                    default:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.HealEffectDescriptor aNew = new BravoNor.Engine.Components.HealEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        reader.SkipField();
                        break;
                }
            if (descriptor == null)
            {
                BravoNor.Engine.Components.HealEffectDescriptor aNew = new BravoNor.Engine.Components.HealEffectDescriptor();
                ProtoReader.NoteObject(aNew, reader);
                descriptor = aNew;
            }
            return descriptor;
        }
        /// <summary>
        /// Writes DamageAmount as field 1 varint. Only exact AttackInLaneEffectDescriptor instances
        /// pass the type check.
        /// </summary>
        private static void Write(BravoNor.Engine.Components.AttackInLaneEffectDescriptor descriptor, ProtoBuf.ProtoWriter writer)
        {
            if (descriptor.GetType() != typeof(BravoNor.Engine.Components.AttackInLaneEffectDescriptor))
                ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.AttackInLaneEffectDescriptor), descriptor.GetType());
            int DamageAmount1 = descriptor.DamageAmount;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(DamageAmount1, writer);
        }
        /// <summary>
        /// Reads DamageAmount from field 1. The lazy-create, skip and empty-message rules are the
        /// same as in the other single-field readers.
        /// </summary>
        private static BravoNor.Engine.Components.AttackInLaneEffectDescriptor Read(BravoNor.Engine.Components.AttackInLaneEffectDescriptor descriptor, ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.AttackInLaneEffectDescriptor aNew = new BravoNor.Engine.Components.AttackInLaneEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        int DamageAmount = reader.ReadInt32();
                        descriptor.DamageAmount = DamageAmount;
                        break;
                    default:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.AttackInLaneEffectDescriptor aNew = new BravoNor.Engine.Components.AttackInLaneEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        reader.SkipField();
                        break;
                }
            if (descriptor == null)
            {
                BravoNor.Engine.Components.AttackInLaneEffectDescriptor aNew = new BravoNor.Engine.Components.AttackInLaneEffectDescriptor();
                ProtoReader.NoteObject(aNew, reader);
                descriptor = aNew;
            }
            return descriptor;
        }
        /// <summary>
        /// Writes Amount, Duration and ActivationTime as fields 1, 2 and 3, all as varints. The two
        /// enums go out as fixed wire numbers, not as their underlying CLR values, so reordering or
        /// renumbering an enum does not change the wire format.
        /// </summary>
        private static void Write(BravoNor.Engine.Components.GainSunEffectDescriptor descriptor, ProtoBuf.ProtoWriter writer)
        {
            if (descriptor.GetType() != typeof(BravoNor.Engine.Components.GainSunEffectDescriptor))
                ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.GainSunEffectDescriptor), descriptor.GetType());
            int Amount = descriptor.Amount;
            // Amount is always present. An Amount of 2 gives 0x08 0x02, and the Duration header
            // that follows is 0x10.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(Amount, writer);
            BravoNor.Engine.Effects.EffectDuration Duration = descriptor.Duration;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // Mapping: Permanent becomes 0 and EndOfTurn becomes 1. Any other Duration value throws
            // instead of writing an unreadable number. The field header is already out by then,
            // but the throw aborts the write.
            switch (Duration)
            {
                case BravoNor.Engine.Effects.EffectDuration.Permanent:
                    ProtoWriter.WriteInt32(0, writer);
                    break;
                case BravoNor.Engine.Effects.EffectDuration.EndOfTurn:
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, Duration);
                    break;
            }
            BravoNor.Engine.Components.Data.ActivationTime ActivationTime = descriptor.ActivationTime;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            // Mapping: Immediate becomes 0 and NextTurn becomes 1. Other values throw.
            switch (ActivationTime)
            {
                case BravoNor.Engine.Components.Data.ActivationTime.Immediate:
                    ProtoWriter.WriteInt32(0, writer);
                    break;
                case BravoNor.Engine.Components.Data.ActivationTime.NextTurn:
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, ActivationTime);
                    break;
            }
        }
        /// <summary>
        /// Reads the three fields of the sun-gain descriptor in whatever order they arrive. Each
        /// enum field goes through a switch that accepts only 0 or 1, and any other number throws
        /// rather than assigning an undefined enum value.
        /// </summary>
        private static BravoNor.Engine.Components.GainSunEffectDescriptor Read(BravoNor.Engine.Components.GainSunEffectDescriptor descriptor, ProtoBuf.ProtoReader reader)
        {
            // These locals carry the decoded enum values from the switch to the property
            // assignment. Starting them at default keeps them definitely assigned even on the
            // throwing path.
            BravoNor.Engine.Effects.EffectDuration Duration = default(BravoNor.Engine.Effects.EffectDuration);
            BravoNor.Engine.Components.Data.ActivationTime ActivationTime = default(BravoNor.Engine.Components.Data.ActivationTime);
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.GainSunEffectDescriptor aNew = new BravoNor.Engine.Components.GainSunEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        int Amount = reader.ReadInt32();
                        descriptor.Amount = Amount;
                        break;
                    case 2:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.GainSunEffectDescriptor aNew = new BravoNor.Engine.Components.GainSunEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        int durationValue = reader.ReadInt32();
                        // This must stay the exact inverse of the write mapping, with 0 as Permanent
                        // and 1 as EndOfTurn. A wire value such as 2 throws instead of producing
                        // an undefined enum.
                        switch (durationValue)
                        {
                            case 0:
                                Duration = BravoNor.Engine.Effects.EffectDuration.Permanent;
                                break;
                            case 1:
                                Duration = BravoNor.Engine.Effects.EffectDuration.EndOfTurn;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(BravoNor.Engine.Effects.EffectDuration), durationValue);
                                break;
                        }
                        // The property is set only after a successful decode, so a wire value of 1
                        // sets Duration to EndOfTurn on the instance.
                        descriptor.Duration = Duration;
                        break;
                    case 3:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.GainSunEffectDescriptor aNew = new BravoNor.Engine.Components.GainSunEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        int activationValue = reader.ReadInt32();
                        // This is the inverse of the write mapping: 0 is Immediate and 1 is
                        // NextTurn. Anything else throws.
                        switch (activationValue)
                        {
                            case 0:
                                ActivationTime = BravoNor.Engine.Components.Data.ActivationTime.Immediate;
                                break;
                            case 1:
                                ActivationTime = BravoNor.Engine.Components.Data.ActivationTime.NextTurn;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(BravoNor.Engine.Components.Data.ActivationTime), activationValue);
                                break;
                        }
                        // As with Duration, the decoded ActivationTime is stored only once the
                        // switch has matched 0 or 1.
                        descriptor.ActivationTime = ActivationTime;
                        break;
                    default:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.GainSunEffectDescriptor aNew = new BravoNor.Engine.Components.GainSunEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        reader.SkipField();
                        break;
                }
            // An empty message returns a new instance with constructor defaults, and Duration and
            // ActivationTime are not set from the locals.
            if (descriptor == null)
            {
                BravoNor.Engine.Components.GainSunEffectDescriptor aNew = new BravoNor.Engine.Components.GainSunEffectDescriptor();
                ProtoReader.NoteObject(aNew, reader);
                descriptor = aNew;
            }
            return descriptor;
        }
        /// <summary>
        /// Writes CardGuid as field 1 and ForceFaceDown as field 2. Both are always emitted,
        /// whatever their values.
        /// </summary>
        private static void Write(BravoNor.Engine.Components.CreateCardEffectDescriptor descriptor, ProtoBuf.ProtoWriter writer)
        {
            if (descriptor.GetType() != typeof(BravoNor.Engine.Components.CreateCardEffectDescriptor))
                ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.CreateCardEffectDescriptor), descriptor.GetType());
            int CardGuid = descriptor.CardGuid;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(CardGuid, writer);
            bool ForceFaceDown = descriptor.ForceFaceDown;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // A bool is sent as a varint of 0 or 1, so ForceFaceDown true becomes 0x10 0x01.
            ProtoWriter.WriteBoolean(ForceFaceDown, writer);
        }
        /// <summary>
        /// Reads CardGuid and ForceFaceDown. A message missing field 2 leaves ForceFaceDown at the
        /// instance's existing value, or at the constructor value for a new instance.
        /// </summary>
        private static BravoNor.Engine.Components.CreateCardEffectDescriptor Read(BravoNor.Engine.Components.CreateCardEffectDescriptor descriptor, ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.CreateCardEffectDescriptor aNew = new BravoNor.Engine.Components.CreateCardEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        int CardGuid = reader.ReadInt32();
                        descriptor.CardGuid = CardGuid;
                        break;
                    case 2:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.CreateCardEffectDescriptor aNew = new BravoNor.Engine.Components.CreateCardEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        // ReadBoolean reads the varint written by WriteBoolean. A single field
                        // appearing twice keeps the later value.
                        bool ForceFaceDown = reader.ReadBoolean();
                        descriptor.ForceFaceDown = ForceFaceDown;
                        break;
                    default:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.CreateCardEffectDescriptor aNew = new BravoNor.Engine.Components.CreateCardEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        reader.SkipField();
                        break;
                }
            if (descriptor == null)
            {
                BravoNor.Engine.Components.CreateCardEffectDescriptor aNew = new BravoNor.Engine.Components.CreateCardEffectDescriptor();
                ProtoReader.NoteObject(aNew, reader);
                descriptor = aNew;
            }
            return descriptor;
        }
        /// <summary>
        /// Writes the optional Subset string as field 1 and the always-present ForceFaceDown as
        /// field 2.
        /// </summary>
        private static void Write(BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor descriptor, ProtoBuf.ProtoWriter writer)
        {
            if (descriptor.GetType() != typeof(BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor))
                ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor), descriptor.GetType());
            string Subset = descriptor.Subset;
            // A null Subset leaves field 1 out entirely. On read, that leaves Subset as the target
            // instance already had it instead of setting it to null.
            if (Subset != null)
            {
                // Wire type String is length-delimited. A two-character ASCII subset is the header
                // 0x0A, a length byte of 2, then the two UTF-8 bytes.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(Subset, writer);
            }
            bool ForceFaceDown = descriptor.ForceFaceDown;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(ForceFaceDown, writer);
        }
        /// <summary>
        /// Reads Subset and ForceFaceDown. The null check before the Subset assignment means a read
        /// can only set the string, never clear it.
        /// </summary>
        private static BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor Read(BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor descriptor, ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor aNew = new BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        string V = reader.ReadString();
                        // Only a non-null string overwrites Subset, so merging into an existing
                        // instance keeps its Subset unless the data sets one.
                        if (V != null)
                            descriptor.Subset = V;
                        break;
                    case 2:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor aNew = new BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        bool ForceFaceDown = reader.ReadBoolean();
                        descriptor.ForceFaceDown = ForceFaceDown;
                        break;
                    default:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor aNew = new BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        reader.SkipField();
                        break;
                }
            if (descriptor == null)
            {
                BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor aNew = new BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor();
                ProtoReader.NoteObject(aNew, reader);
                descriptor = aNew;
            }
            return descriptor;
        }
        /// <summary>
        /// Writes the optional Subset as field 1 and DrawAmount as field 2. The null-skip rule for
        /// Subset is the same as in the create-from-subset writer.
        /// </summary>
        private static void Write(BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor descriptor, ProtoBuf.ProtoWriter writer)
        {
            if (descriptor.GetType() != typeof(BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor))
                ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor), descriptor.GetType());
            string Subset = descriptor.Subset;
            if (Subset != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(Subset, writer);
            }
            // DrawAmount is written unconditionally after the optional Subset, so a null Subset
            // produces a message that starts directly with header 0x10.
            int DrawAmount = descriptor.DrawAmount;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(DrawAmount, writer);
        }
        /// <summary>
        /// Reads Subset and DrawAmount. The field order on the wire does not matter, because each
        /// header is dispatched by number.
        /// </summary>
        private static BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor Read(BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor descriptor, ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor aNew = new BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        string V = reader.ReadString();
                        if (V != null)
                            descriptor.Subset = V;
                        break;
                    case 2:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor aNew = new BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        int DrawAmount = reader.ReadInt32();
                        descriptor.DrawAmount = DrawAmount;
                        break;
                    default:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor aNew = new BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        reader.SkipField();
                        break;
                }
            if (descriptor == null)
            {
                BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor aNew = new BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor();
                ProtoReader.NoteObject(aNew, reader);
                descriptor = aNew;
            }
            return descriptor;
        }
        /// <summary>
        /// Writes only the optional Subset string as field 1. When Subset is null the message is
        /// empty, and the reader then returns an instance with its defaults.
        /// </summary>
        private static void Write(BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor descriptor, ProtoBuf.ProtoWriter writer)
        {
            if (descriptor.GetType() != typeof(BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor))
                ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor), descriptor.GetType());
            string Subset = descriptor.Subset;
            if (Subset != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(Subset, writer);
            }
        }
        /// <summary>
        /// Reads field 1 into Subset when present. With an empty message, a null input still gets a
        /// fresh instance from the final check.
        /// </summary>
        private static BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor Read(BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor descriptor, ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor aNew = new BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        string V = reader.ReadString();
                        if (V != null)
                            descriptor.Subset = V;
                        break;
                    default:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor aNew = new BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        reader.SkipField();
                        break;
                }
            if (descriptor == null)
            {
                BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor aNew = new BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor();
                ProtoReader.NoteObject(aNew, reader);
                descriptor = aNew;
            }
            return descriptor;
        }
        /// <summary>
        /// Writes ChargeAmount as field 1 varint. Only exact ChargeBlockMeterEffectDescriptor
        /// instances pass the type check.
        /// </summary>
        private static void Write(BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor descriptor, ProtoBuf.ProtoWriter writer)
        {
            if (descriptor.GetType() != typeof(BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor))
                ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor), descriptor.GetType());
            int ChargeAmount = descriptor.ChargeAmount;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(ChargeAmount, writer);
        }
        /// <summary>
        /// Reads ChargeAmount. Like the other single-field readers, it never returns null and skips
        /// unknown fields after ensuring an instance exists.
        /// </summary>
        private static BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor Read(BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor descriptor, ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor aNew = new BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        int ChargeAmount = reader.ReadInt32();
                        descriptor.ChargeAmount = ChargeAmount;
                        break;
                    default:
                        if (descriptor == null)
                        {
                            BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor aNew = new BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor();
                            ProtoReader.NoteObject(aNew, reader);
                            descriptor = aNew;
                        }
                        reader.SkipField();
                        break;
                }
            if (descriptor == null)
            {
                BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor aNew = new BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor();
                ProtoReader.NoteObject(aNew, reader);
                descriptor = aNew;
            }
            return descriptor;
        }
        /// <summary>
        /// Writes CardGuid, AmountToCreate and DeckPosition as fields 1 to 3. DeckPosition uses its
        /// own fixed wire numbers, and the type check rejects subclasses.
        /// </summary>
        private static void Write(BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor descriptor, ProtoBuf.ProtoWriter writer)
        {
            if (descriptor.GetType() != typeof(BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor))
                ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor), descriptor.GetType());
            int CardGuid = descriptor.CardGuid;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(CardGuid, writer);
            // AmountToCreate is written even when zero. A value of 4 gives 0x10 0x04, and the
            // DeckPosition header 0x18 follows it.
            int AmountToCreate = descriptor.AmountToCreate;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(AmountToCreate, writer);
            BravoNor.Engine.Effects.DeckPosition DeckPosition = descriptor.DeckPosition;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            // Mapping: Top becomes 0, Bottom becomes 1 and Random becomes 2. Any decoder for this
            // field has to use the same numbers, so Random read back as 2.
            switch (DeckPosition)
            {
                case BravoNor.Engine.Effects.DeckPosition.Top:
                    ProtoWriter.WriteInt32(0, writer);
                    break;
                case BravoNor.Engine.Effects.DeckPosition.Bottom:
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                case BravoNor.Engine.Effects.DeckPosition.Random:
                    ProtoWriter.WriteInt32(2, writer);
                    break;
                default:
                    // Any DeckPosition outside the three mapped members throws. The header for
                    // field 3 has already been written, but the exception aborts the write.
                    ProtoWriter.ThrowEnumException(writer, DeckPosition);
                    break;
            }
        }
    }
