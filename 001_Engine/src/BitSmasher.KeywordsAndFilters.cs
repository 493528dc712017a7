using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// Read/Write pieces of BitSmasher for the marker components of keys 115 to 154 and the entity filters, conditions,
/// target filters and targets of keys 204 to 216.
/// A type keeps the field numbers the other pieces use for it; where no piece names one, its subtypes
/// take 1 to n in key order and its own members follow in declaration order. Value members are
/// always written, null references never; repeated fields read both packed and unpacked data.
/// </summary>
public sealed partial class BitSmasher : TypeModel
{
    /// <summary>
    /// Burst has no serialized members, so nothing is written after the type check; nested as a
    /// sub-message it costs only its tag and a zero length, two bytes for field numbers 1 to 15.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Burst value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Burst))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Burst), value.GetType());
        }
    }
    /// <summary>
    /// With no members, every incoming field is skipped. An empty message still produces an
    /// instance through the check after the loop, so the result is never null.
    /// </summary>
    private static global::BravoNor.Engine.Components.Burst Read(global::BravoNor.Engine.Components.Burst value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Burst();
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
            value = new global::BravoNor.Engine.Components.Burst();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// value must not be null, as GetType is called on it first. Only the exact WaterTerrain type
    /// passes; a subclass throws.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.WaterTerrain value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.WaterTerrain))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.WaterTerrain), value.GetType());
        }
    }
    /// <summary>
    /// A WaterTerrain passed in comes back as the same object, since there is nothing to set on it.
    /// </summary>
    private static global::BravoNor.Engine.Components.WaterTerrain Read(global::BravoNor.Engine.Components.WaterTerrain value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.WaterTerrain();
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
            value = new global::BravoNor.Engine.Components.WaterTerrain();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Aquatic serializes to an empty message; all it carries is that an instance exists.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Aquatic value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Aquatic))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Aquatic), value.GetType());
        }
    }
    /// <summary>
    /// Fields found here are skipped and lost, so a message that does carry fields still loads as a
    /// plain Aquatic.
    /// </summary>
    private static global::BravoNor.Engine.Components.Aquatic Read(global::BravoNor.Engine.Components.Aquatic value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Aquatic();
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
            value = new global::BravoNor.Engine.Components.Aquatic();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// The exact-type check is all this writer does; a type deriving from Continuous throws, since
    /// no subtype field exists to record it.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Continuous value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Continuous))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Continuous), value.GetType());
        }
    }
    /// <summary>
    /// A new instance is registered with NoteObject as soon as it exists, so reference tracking
    /// sees it.
    /// </summary>
    private static global::BravoNor.Engine.Components.Continuous Read(global::BravoNor.Engine.Components.Continuous value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Continuous();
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
            value = new global::BravoNor.Engine.Components.Continuous();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// DestroyCardEffectDescriptor has no members; a valid instance always writes zero bytes.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DestroyCardEffectDescriptor value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DestroyCardEffectDescriptor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DestroyCardEffectDescriptor), value.GetType());
        }
    }
    /// <summary>
    /// Returns the given instance or a new one; never null, even for an empty message.
    /// </summary>
    private static global::BravoNor.Engine.Components.DestroyCardEffectDescriptor Read(global::BravoNor.Engine.Components.DestroyCardEffectDescriptor value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.DestroyCardEffectDescriptor();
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
            value = new global::BravoNor.Engine.Components.DestroyCardEffectDescriptor();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Exact-type check only; a subclass of DiscardFromPlayTrigger throws rather than being written
    /// as its base.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DiscardFromPlayTrigger value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DiscardFromPlayTrigger))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DiscardFromPlayTrigger), value.GetType());
        }
    }
    /// <summary>
    /// The instance is created on the first field or, for an empty message, after the loop; every
    /// field is skipped.
    /// </summary>
    private static global::BravoNor.Engine.Components.DiscardFromPlayTrigger Read(global::BravoNor.Engine.Components.DiscardFromPlayTrigger value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.DiscardFromPlayTrigger();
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
            value = new global::BravoNor.Engine.Components.DiscardFromPlayTrigger();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// ExtraAttackEffectDescriptor writes nothing after its type check, so its body is always
    /// empty.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.ExtraAttackEffectDescriptor value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.ExtraAttackEffectDescriptor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ExtraAttackEffectDescriptor), value.GetType());
        }
    }
    /// <summary>
    /// Unknown fields are skipped, so extra data inside this message is tolerated and dropped.
    /// </summary>
    private static global::BravoNor.Engine.Components.ExtraAttackEffectDescriptor Read(global::BravoNor.Engine.Components.ExtraAttackEffectDescriptor value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.ExtraAttackEffectDescriptor();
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
            value = new global::BravoNor.Engine.Components.ExtraAttackEffectDescriptor();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// FaceDown is written as an empty message; value must be non-null because GetType is called
    /// first.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.FaceDown value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.FaceDown))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.FaceDown), value.GetType());
        }
    }
    /// <summary>
    /// An empty FaceDown message reads back as a new FaceDown through the check after the loop.
    /// </summary>
    private static global::BravoNor.Engine.Components.FaceDown Read(global::BravoNor.Engine.Components.FaceDown value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.FaceDown();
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
            value = new global::BravoNor.Engine.Components.FaceDown();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// GrassTerrain has no members to write; only the runtime type is checked, and a derived type
    /// throws.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.GrassTerrain value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.GrassTerrain))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.GrassTerrain), value.GetType());
        }
    }
    /// <summary>
    /// A caller-supplied GrassTerrain is returned untouched; otherwise one is created, never
    /// leaving the result null.
    /// </summary>
    private static global::BravoNor.Engine.Components.GrassTerrain Read(global::BravoNor.Engine.Components.GrassTerrain value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.GrassTerrain();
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
            value = new global::BravoNor.Engine.Components.GrassTerrain();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// HighgroundTerrain always serializes to zero bytes; its presence is the only information.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.HighgroundTerrain value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.HighgroundTerrain))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.HighgroundTerrain), value.GetType());
        }
    }
    /// <summary>
    /// The switch has only a default case, so every field number in the data is skipped.
    /// </summary>
    private static global::BravoNor.Engine.Components.HighgroundTerrain Read(global::BravoNor.Engine.Components.HighgroundTerrain value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.HighgroundTerrain();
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
            value = new global::BravoNor.Engine.Components.HighgroundTerrain();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// MoveCardToLanesEffectDescriptor carries no members; the exact-type check rejects any
    /// subclass.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor), value.GetType());
        }
    }
    /// <summary>
    /// A new instance is noted with the reader on creation; with no members, nothing else happens
    /// to it.
    /// </summary>
    private static global::BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor Read(global::BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor();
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
            value = new global::BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Plants writes an empty body; a non-null value of exactly this type is required.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Plants value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Plants))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Plants), value.GetType());
        }
    }
    /// <summary>
    /// Always returns a Plants, never null: created on the first field or after the loop for an
    /// empty message.
    /// </summary>
    private static global::BravoNor.Engine.Components.Plants Read(global::BravoNor.Engine.Components.Plants value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Plants();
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
            value = new global::BravoNor.Engine.Components.Plants();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Player has no members here, so only the runtime type is checked and nothing is written.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Player value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Player))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Player), value.GetType());
        }
    }
    /// <summary>
    /// Any field inside a Player message is skipped; the returned instance has no state from the
    /// data.
    /// </summary>
    private static global::BravoNor.Engine.Components.Player Read(global::BravoNor.Engine.Components.Player value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Player();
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
            value = new global::BravoNor.Engine.Components.Player();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// PlaysFaceDown writes zero bytes; a subclass throws since nothing could record its type.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.PlaysFaceDown value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.PlaysFaceDown))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.PlaysFaceDown), value.GetType());
        }
    }
    /// <summary>
    /// An instance passed in is returned as is; when null, one is made and registered with
    /// NoteObject.
    /// </summary>
    private static global::BravoNor.Engine.Components.PlaysFaceDown Read(global::BravoNor.Engine.Components.PlaysFaceDown value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.PlaysFaceDown();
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
            value = new global::BravoNor.Engine.Components.PlaysFaceDown();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// PlayTrigger has no serialized members; the type check is the whole write.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.PlayTrigger value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.PlayTrigger))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.PlayTrigger), value.GetType());
        }
    }
    /// <summary>
    /// Skips every field and guarantees a non-null PlayTrigger on return.
    /// </summary>
    private static global::BravoNor.Engine.Components.PlayTrigger Read(global::BravoNor.Engine.Components.PlayTrigger value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.PlayTrigger();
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
            value = new global::BravoNor.Engine.Components.PlayTrigger();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// ReturnCardToPlayersDeckEffectDescriptor writes an empty body after checking its exact type.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor), value.GetType());
        }
    }
    /// <summary>
    /// The trailing check covers a zero-length message, where the loop never creates the instance.
    /// </summary>
    private static global::BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor Read(global::BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor();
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
            value = new global::BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// RevealTrigger is written as an empty message; value must not be null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.RevealTrigger value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.RevealTrigger))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.RevealTrigger), value.GetType());
        }
    }
    /// <summary>
    /// Fields in the data are skipped and dropped; the reader keeps no unknown data.
    /// </summary>
    private static global::BravoNor.Engine.Components.RevealTrigger Read(global::BravoNor.Engine.Components.RevealTrigger value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.RevealTrigger();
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
            value = new global::BravoNor.Engine.Components.RevealTrigger();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Slowed has no members; only an exact Slowed passes the check.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Slowed value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Slowed))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Slowed), value.GetType());
        }
    }
    /// <summary>
    /// Returns the given Slowed or a new one; an empty message yields a new instance, not null.
    /// </summary>
    private static global::BravoNor.Engine.Components.Slowed Read(global::BravoNor.Engine.Components.Slowed value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Slowed();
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
            value = new global::BravoNor.Engine.Components.Slowed();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// SlowEffectDescriptor writes nothing after the type check.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SlowEffectDescriptor value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SlowEffectDescriptor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SlowEffectDescriptor), value.GetType());
        }
    }
    /// <summary>
    /// Every field number is unknown to this reader and skipped.
    /// </summary>
    private static global::BravoNor.Engine.Components.SlowEffectDescriptor Read(global::BravoNor.Engine.Components.SlowEffectDescriptor value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SlowEffectDescriptor();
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
            value = new global::BravoNor.Engine.Components.SlowEffectDescriptor();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// SuperpowerPoolElement serializes to zero bytes; a derived type throws.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SuperpowerPoolElement value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SuperpowerPoolElement))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SuperpowerPoolElement), value.GetType());
        }
    }
    /// <summary>
    /// A caller-supplied SuperpowerPoolElement comes back as the same object, since there is
    /// nothing to set.
    /// </summary>
    private static global::BravoNor.Engine.Components.SuperpowerPoolElement Read(global::BravoNor.Engine.Components.SuperpowerPoolElement value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SuperpowerPoolElement();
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
            value = new global::BravoNor.Engine.Components.SuperpowerPoolElement();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Surprise writes an empty body; GetType on value means a null value cannot be passed.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Surprise value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Surprise))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Surprise), value.GetType());
        }
    }
    /// <summary>
    /// Creation happens lazily on the first field and again after the loop for an empty message, so
    /// null is never returned.
    /// </summary>
    private static global::BravoNor.Engine.Components.Surprise Read(global::BravoNor.Engine.Components.Surprise value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Surprise();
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
            value = new global::BravoNor.Engine.Components.Surprise();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// TargetedEffectComponent carries no serialized members; the exact-type check is all that
    /// runs.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TargetedEffectComponent value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TargetedEffectComponent))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TargetedEffectComponent), value.GetType());
        }
    }
    /// <summary>
    /// Any field is skipped; a new instance is registered with NoteObject when created.
    /// </summary>
    private static global::BravoNor.Engine.Components.TargetedEffectComponent Read(global::BravoNor.Engine.Components.TargetedEffectComponent value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.TargetedEffectComponent();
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
            value = new global::BravoNor.Engine.Components.TargetedEffectComponent();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// TargetsCardAndLaneComponent writes zero bytes; a subclass throws instead of being written as
    /// its base.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TargetsCardAndLaneComponent value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TargetsCardAndLaneComponent))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TargetsCardAndLaneComponent), value.GetType());
        }
    }
    /// <summary>
    /// Always returns a TargetsCardAndLaneComponent, never null.
    /// </summary>
    private static global::BravoNor.Engine.Components.TargetsCardAndLaneComponent Read(global::BravoNor.Engine.Components.TargetsCardAndLaneComponent value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.TargetsCardAndLaneComponent();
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
            value = new global::BravoNor.Engine.Components.TargetsCardAndLaneComponent();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Zombies has no members to write; only the runtime type is checked.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Zombies value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Zombies))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Zombies), value.GetType());
        }
    }
    /// <summary>
    /// Every field is skipped, so the result holds nothing from the data beyond its own existence.
    /// </summary>
    private static global::BravoNor.Engine.Components.Zombies Read(global::BravoNor.Engine.Components.Zombies value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Zombies();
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
            value = new global::BravoNor.Engine.Components.Zombies();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Superpower serializes to an empty message; value must be exactly a Superpower.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Superpower value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Superpower))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Superpower), value.GetType());
        }
    }
    /// <summary>
    /// Returns the given instance, or a new one for a null input, even when the message is empty.
    /// </summary>
    private static global::BravoNor.Engine.Components.Superpower Read(global::BravoNor.Engine.Components.Superpower value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Superpower();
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
            value = new global::BravoNor.Engine.Components.Superpower();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// FreeSunCost writes nothing after the type check; a subclass throws.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.FreeSunCost value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.FreeSunCost))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.FreeSunCost), value.GetType());
        }
    }
    /// <summary>
    /// Fields in the data are skipped; the instance is created once, on the first field or after
    /// the loop.
    /// </summary>
    private static global::BravoNor.Engine.Components.FreeSunCost Read(global::BravoNor.Engine.Components.FreeSunCost value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.FreeSunCost();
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
            value = new global::BravoNor.Engine.Components.FreeSunCost();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Teamup has no serialized members, so its body is always empty.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Teamup value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Teamup))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Teamup), value.GetType());
        }
    }
    /// <summary>
    /// A zero-length Teamup message still returns a new instance through the check after the loop.
    /// </summary>
    private static global::BravoNor.Engine.Components.Teamup Read(global::BravoNor.Engine.Components.Teamup value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Teamup();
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
            value = new global::BravoNor.Engine.Components.Teamup();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// TurnStartTrigger writes zero bytes; value must not be null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TurnStartTrigger value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TurnStartTrigger))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TurnStartTrigger), value.GetType());
        }
    }
    /// <summary>
    /// Every field is skipped; a caller-supplied instance is returned unchanged.
    /// </summary>
    private static global::BravoNor.Engine.Components.TurnStartTrigger Read(global::BravoNor.Engine.Components.TurnStartTrigger value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.TurnStartTrigger();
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
            value = new global::BravoNor.Engine.Components.TurnStartTrigger();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// ReturnToHandFromPlayEffectDescriptor writes an empty body after checking its exact type.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor), value.GetType());
        }
    }
    /// <summary>
    /// Any field present is skipped and lost; the result is never null.
    /// </summary>
    private static global::BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor Read(global::BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor();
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
            value = new global::BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Unplayable carries no members; only an exact Unplayable is accepted.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Unplayable value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Unplayable))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Unplayable), value.GetType());
        }
    }
    /// <summary>
    /// A new instance is noted with the reader on creation; nothing else is read into it.
    /// </summary>
    private static global::BravoNor.Engine.Components.Unplayable Read(global::BravoNor.Engine.Components.Unplayable value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Unplayable();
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
            value = new global::BravoNor.Engine.Components.Unplayable();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Mulligan writes nothing after the type check.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Mulligan value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Mulligan))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Mulligan), value.GetType());
        }
    }
    /// <summary>
    /// Returns the given Mulligan or a new one, even for an empty message.
    /// </summary>
    private static global::BravoNor.Engine.Components.Mulligan Read(global::BravoNor.Engine.Components.Mulligan value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.Mulligan();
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
            value = new global::BravoNor.Engine.Components.Mulligan();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// InitialDraw serializes to zero bytes; a derived type throws.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.InitialDraw value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.InitialDraw))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.InitialDraw), value.GetType());
        }
    }
    /// <summary>
    /// The only case is default, so every field is skipped.
    /// </summary>
    private static global::BravoNor.Engine.Components.InitialDraw Read(global::BravoNor.Engine.Components.InitialDraw value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.InitialDraw();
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
            value = new global::BravoNor.Engine.Components.InitialDraw();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// DamageTrigger has no members; the exact-type check is the whole write.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DamageTrigger value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DamageTrigger))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DamageTrigger), value.GetType());
        }
    }
    /// <summary>
    /// A DamageTrigger passed in comes back as the same object, since there is nothing to set.
    /// </summary>
    private static global::BravoNor.Engine.Components.DamageTrigger Read(global::BravoNor.Engine.Components.DamageTrigger value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.DamageTrigger();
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
            value = new global::BravoNor.Engine.Components.DamageTrigger();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// DeadlyDamage writes an empty body; value must not be null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DeadlyDamage value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DeadlyDamage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DeadlyDamage), value.GetType());
        }
    }
    /// <summary>
    /// An empty DeadlyDamage message yields a new instance through the trailing check.
    /// </summary>
    private static global::BravoNor.Engine.Components.DeadlyDamage Read(global::BravoNor.Engine.Components.DeadlyDamage value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.DeadlyDamage();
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
            value = new global::BravoNor.Engine.Components.DeadlyDamage();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// MarkedForDeath has no serialized members; a subclass throws.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.MarkedForDeath value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.MarkedForDeath))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.MarkedForDeath), value.GetType());
        }
    }
    /// <summary>
    /// Fields found here are skipped, so a MarkedForDeath read back holds no data beyond its type.
    /// </summary>
    private static global::BravoNor.Engine.Components.MarkedForDeath Read(global::BravoNor.Engine.Components.MarkedForDeath value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.MarkedForDeath();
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
            value = new global::BravoNor.Engine.Components.MarkedForDeath();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// LaneCombatEndTrigger writes zero bytes after checking its exact type.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.LaneCombatEndTrigger value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.LaneCombatEndTrigger))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.LaneCombatEndTrigger), value.GetType());
        }
    }
    /// <summary>
    /// Never returns null: created on the first field or after the loop.
    /// </summary>
    private static global::BravoNor.Engine.Components.LaneCombatEndTrigger Read(global::BravoNor.Engine.Components.LaneCombatEndTrigger value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.LaneCombatEndTrigger();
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
            value = new global::BravoNor.Engine.Components.LaneCombatEndTrigger();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// DrawCardTrigger carries no members; only the runtime type is checked.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.DrawCardTrigger value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.DrawCardTrigger))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.DrawCardTrigger), value.GetType());
        }
    }
    /// <summary>
    /// Every field is skipped; a new instance is registered with NoteObject when made.
    /// </summary>
    private static global::BravoNor.Engine.Components.DrawCardTrigger Read(global::BravoNor.Engine.Components.DrawCardTrigger value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.DrawCardTrigger();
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
            value = new global::BravoNor.Engine.Components.DrawCardTrigger();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// BuffTrigger writes an empty body; a derived type throws.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.BuffTrigger value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.BuffTrigger))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.BuffTrigger), value.GetType());
        }
    }
    /// <summary>
    /// Returns the given BuffTrigger or a new one; unknown fields are dropped.
    /// </summary>
    private static global::BravoNor.Engine.Components.BuffTrigger Read(global::BravoNor.Engine.Components.BuffTrigger value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.BuffTrigger();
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
            value = new global::BravoNor.Engine.Components.BuffTrigger();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// CreateInFront has no members, so nothing follows the type check.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.CreateInFront value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.CreateInFront))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.CreateInFront), value.GetType());
        }
    }
    /// <summary>
    /// A zero-length message still returns a CreateInFront, never null.
    /// </summary>
    private static global::BravoNor.Engine.Components.CreateInFront Read(global::BravoNor.Engine.Components.CreateInFront value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.CreateInFront();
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
            value = new global::BravoNor.Engine.Components.CreateInFront();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// SlowedTrigger serializes to zero bytes; value must be exactly a SlowedTrigger.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SlowedTrigger value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SlowedTrigger))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SlowedTrigger), value.GetType());
        }
    }
    /// <summary>
    /// All fields are skipped; a caller-supplied instance is returned as is.
    /// </summary>
    private static global::BravoNor.Engine.Components.SlowedTrigger Read(global::BravoNor.Engine.Components.SlowedTrigger value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SlowedTrigger();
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
            value = new global::BravoNor.Engine.Components.SlowedTrigger();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes the subtype first, as field 1 for PrimaryTargetFilter or field 2 for
    /// SecondaryTargetFilter, then the base members as fields 3 to 9. A plain TargetEntityFilter
    /// has no subtype field; any other derived type throws.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TargetEntityFilter value, ProtoWriter writer)
    {
        if (value is global::BravoNor.Engine.Components.PrimaryTargetFilter)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // The subtype's own body is empty, so field 1 or 2 is just a tag and a zero length:
            // two bytes that tell the reader which class to build.
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.PrimaryTargetFilter)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value is global::BravoNor.Engine.Components.SecondaryTargetFilter)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write((global::BravoNor.Engine.Components.SecondaryTargetFilter)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value.GetType() != typeof(global::BravoNor.Engine.Components.TargetEntityFilter))
        {
            // Reached only for a type that is neither subtype nor the base itself; a class
            // deriving from a subtype is caught by that subtype's own exact-type check instead.
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TargetEntityFilter), value.GetType());
        }
        // The subtype field must come before these, because Read builds the object from the first
        // field it sees; base fields first would make the reader create a base instance and
        // convert it later.
        global::BravoNor.Engine.Components.TargetSelectionType selectionType = value.SelectionType;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        int selectionTypeWire = (int)selectionType;
        // SelectionType is limited to 0 to 2; TargetScopeType and AdditionalTargetType below allow
        // 0 and 1, the two sort enums 0 to 2.
        if (selectionTypeWire >= 0 && selectionTypeWire <= 2)
        {
            ProtoWriter.WriteInt32(selectionTypeWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, selectionType);
        }
        // NumTargets is written as is, including 0 or negative values; no range is checked.
        int numTargets = value.NumTargets;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(numTargets, writer);
        global::BravoNor.Engine.Components.TargetScopeType targetScopeType = value.TargetScopeType;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        int targetScopeTypeWire = (int)targetScopeType;
        if (targetScopeTypeWire >= 0 && targetScopeTypeWire <= 1)
        {
            ProtoWriter.WriteInt32(targetScopeTypeWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, targetScopeType);
        }
        global::BravoNor.Engine.Components.TargetScopeSortValue targetScopeSortValue = value.TargetScopeSortValue;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        int targetScopeSortValueWire = (int)targetScopeSortValue;
        if (targetScopeSortValueWire >= 0 && targetScopeSortValueWire <= 2)
        {
            ProtoWriter.WriteInt32(targetScopeSortValueWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, targetScopeSortValue);
        }
        global::BravoNor.Engine.Components.TargetScopeSortMethod targetScopeSortMethod = value.TargetScopeSortMethod;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        int targetScopeSortMethodWire = (int)targetScopeSortMethod;
        if (targetScopeSortMethodWire >= 0 && targetScopeSortMethodWire <= 2)
        {
            ProtoWriter.WriteInt32(targetScopeSortMethodWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, targetScopeSortMethod);
        }
        global::BravoNor.Engine.Components.AdditionalTargetType additionalTargetType = value.AdditionalTargetType;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        int additionalTargetTypeWire = (int)additionalTargetType;
        if (additionalTargetTypeWire >= 0 && additionalTargetTypeWire <= 1)
        {
            ProtoWriter.WriteInt32(additionalTargetTypeWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, additionalTargetType);
        }
        global::BravoNor.Engine.EntityQuery additionalTargetQuery = value.AdditionalTargetQuery;
        // A null query writes nothing, and Read then leaves AdditionalTargetQuery as it found it.
        if (additionalTargetQuery != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            // The query is passed so the writer's recursion check covers it.
            SubItemToken token = ProtoWriter.StartSubItem(additionalTargetQuery, writer);
            Write(additionalTargetQuery, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Reads a TargetEntityFilter or one of its two subtypes, choosing the class from fields 1 and
    /// 2. In data from the writer above the subtype field comes first, so the object is created
    /// once, as the right class.
    /// </summary>
    private static global::BravoNor.Engine.Components.TargetEntityFilter Read(global::BravoNor.Engine.Components.TargetEntityFilter value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // If a base instance already exists, passed in or built from earlier base
                    // fields, a PrimaryTargetFilter is created and Merge carries the state read so
                    // far over to it, so no base member is lost by the change of class.
                    if (value != null && !(value is global::BravoNor.Engine.Components.PrimaryTargetFilter))
                    {
                        global::BravoNor.Engine.Components.PrimaryTargetFilter created = new global::BravoNor.Engine.Components.PrimaryTargetFilter();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.TargetEntityFilter)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // The cast holds: value is null, already a PrimaryTargetFilter, or the
                        // merged new one. When null, the subtype's Read creates the instance.
                        value = Read((global::BravoNor.Engine.Components.PrimaryTargetFilter)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 2:
                    // Same conversion for SecondaryTargetFilter. If both fields 1 and 2 appear,
                    // the later one decides the final class.
                    if (value != null && !(value is global::BravoNor.Engine.Components.SecondaryTargetFilter))
                    {
                        global::BravoNor.Engine.Components.SecondaryTargetFilter created = new global::BravoNor.Engine.Components.SecondaryTargetFilter();
                        ProtoReader.NoteObject(created, source);
                        value = (global::BravoNor.Engine.Components.TargetEntityFilter)ProtoReader.Merge(source, value, created);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        value = Read((global::BravoNor.Engine.Components.SecondaryTargetFilter)value, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 3:
                    // A base field arriving first fixes the class as TargetEntityFilter; a later
                    // field 1 or 2 then goes through the Merge path above.
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        int wire = source.ReadInt32();
                        // Out-of-range values throw rather than being stored; the bounds match the
                        // writer, so its data always passes.
                        if (wire >= 0 && wire <= 2)
                        {
                            value.SelectionType = (global::BravoNor.Engine.Components.TargetSelectionType)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.TargetSelectionType), wire);
                        }
                    }
                    break;
                case 4:
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Any int32 is taken, including 0 and negatives.
                        value.NumTargets = source.ReadInt32();
                    }
                    break;
                case 5:
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        int wire = source.ReadInt32();
                        if (wire >= 0 && wire <= 1)
                        {
                            value.TargetScopeType = (global::BravoNor.Engine.Components.TargetScopeType)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.TargetScopeType), wire);
                        }
                    }
                    break;
                case 6:
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        int wire = source.ReadInt32();
                        if (wire >= 0 && wire <= 2)
                        {
                            value.TargetScopeSortValue = (global::BravoNor.Engine.Components.TargetScopeSortValue)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.TargetScopeSortValue), wire);
                        }
                    }
                    break;
                case 7:
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        int wire = source.ReadInt32();
                        if (wire >= 0 && wire <= 2)
                        {
                            value.TargetScopeSortMethod = (global::BravoNor.Engine.Components.TargetScopeSortMethod)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.TargetScopeSortMethod), wire);
                        }
                    }
                    break;
                case 8:
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        int wire = source.ReadInt32();
                        if (wire >= 0 && wire <= 1)
                        {
                            value.AdditionalTargetType = (global::BravoNor.Engine.Components.AdditionalTargetType)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.AdditionalTargetType), wire);
                        }
                    }
                    break;
                case 9:
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // The existing query is passed in, so a second field 9 merges into the
                        // first instead of replacing it.
                        value.AdditionalTargetQuery = Read(value.AdditionalTargetQuery, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                default:
                    // Unknown fields still create a base instance, so a message of only unknown
                    // fields reads as a plain TargetEntityFilter.
                    if (value == null)
                    {
                        value = new global::BravoNor.Engine.Components.TargetEntityFilter();
                        ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        // An empty message becomes a plain TargetEntityFilter with untouched members, never null.
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.TargetEntityFilter();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// TriggerSourceFilter has no serialized members; only an exact TriggerSourceFilter passes.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TriggerSourceFilter value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TriggerSourceFilter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TriggerSourceFilter), value.GetType());
        }
    }
    /// <summary>
    /// Every field is skipped; the result is never null.
    /// </summary>
    private static global::BravoNor.Engine.Components.TriggerSourceFilter Read(global::BravoNor.Engine.Components.TriggerSourceFilter value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.TriggerSourceFilter();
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
            value = new global::BravoNor.Engine.Components.TriggerSourceFilter();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// TriggerTargetFilter writes an empty body after its type check.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TriggerTargetFilter value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TriggerTargetFilter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TriggerTargetFilter), value.GetType());
        }
    }
    /// <summary>
    /// A caller-supplied instance is returned unchanged; otherwise one is created and noted.
    /// </summary>
    private static global::BravoNor.Engine.Components.TriggerTargetFilter Read(global::BravoNor.Engine.Components.TriggerTargetFilter value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.TriggerTargetFilter();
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
            value = new global::BravoNor.Engine.Components.TriggerTargetFilter();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// SelfEntityFilter serializes to zero bytes; a derived type throws.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SelfEntityFilter value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SelfEntityFilter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SelfEntityFilter), value.GetType());
        }
    }
    /// <summary>
    /// Fields in the data are skipped and dropped.
    /// </summary>
    private static global::BravoNor.Engine.Components.SelfEntityFilter Read(global::BravoNor.Engine.Components.SelfEntityFilter value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SelfEntityFilter();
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
            value = new global::BravoNor.Engine.Components.SelfEntityFilter();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// SelfLaneEntityFilter carries no members; value must not be null.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SelfLaneEntityFilter value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SelfLaneEntityFilter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SelfLaneEntityFilter), value.GetType());
        }
    }
    /// <summary>
    /// An empty message still yields a SelfLaneEntityFilter through the trailing check.
    /// </summary>
    private static global::BravoNor.Engine.Components.SelfLaneEntityFilter Read(global::BravoNor.Engine.Components.SelfLaneEntityFilter value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SelfLaneEntityFilter();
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
            value = new global::BravoNor.Engine.Components.SelfLaneEntityFilter();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// TargetLaneEntityFilter writes nothing after checking its exact type.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.TargetLaneEntityFilter value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.TargetLaneEntityFilter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.TargetLaneEntityFilter), value.GetType());
        }
    }
    /// <summary>
    /// Returns the given instance or a new one; every field is skipped.
    /// </summary>
    private static global::BravoNor.Engine.Components.TargetLaneEntityFilter Read(global::BravoNor.Engine.Components.TargetLaneEntityFilter value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.TargetLaneEntityFilter();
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
            value = new global::BravoNor.Engine.Components.TargetLaneEntityFilter();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes Faction as field 1; it is always present, even at 0.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.PlayerInfoCondition value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.PlayerInfoCondition))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.PlayerInfoCondition), value.GetType());
        }
        global::BravoNor.Engine.FactionType faction = value.Faction;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int factionWire = (int)faction;
        // Only 0 to 2 are written, matching the range the reader below accepts.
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
    /// Reads Faction from field 1; a value outside 0 to 2 throws, and an empty message gives an
    /// instance with Faction as the new object has it.
    /// </summary>
    private static global::BravoNor.Engine.Components.PlayerInfoCondition Read(global::BravoNor.Engine.Components.PlayerInfoCondition value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.PlayerInfoCondition();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        int wire = source.ReadInt32();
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
            value = new global::BravoNor.Engine.Components.PlayerInfoCondition();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes Finder as field 1 only when non-null, then ConditionEvaluationType as field 2,
    /// always.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.QueryEntityCondition value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.QueryEntityCondition))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.QueryEntityCondition), value.GetType());
        }
        global::BravoNor.Engine.EntityQuery finder = value.Finder;
        if (finder != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // Finder is passed so the writer's recursion check covers it.
            SubItemToken token = ProtoWriter.StartSubItem(finder, writer);
            Write(finder, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        global::BravoNor.Engine.Components.QueryEntityConditionEvaluationType conditionEvaluationType = value.ConditionEvaluationType;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        int conditionEvaluationTypeWire = (int)conditionEvaluationType;
        // Only 0 and 1 are written; another cast value throws after its header is out.
        if (conditionEvaluationTypeWire >= 0 && conditionEvaluationTypeWire <= 1)
        {
            ProtoWriter.WriteInt32(conditionEvaluationTypeWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, conditionEvaluationType);
        }
    }
    private static global::BravoNor.Engine.Components.QueryEntityCondition Read(global::BravoNor.Engine.Components.QueryEntityCondition value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.QueryEntityCondition();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // The existing Finder is passed in, so repeated field 1 records merge into
                        // one query object.
                        value.Finder = Read(value.Finder, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 2:
                    {
                        int wire = source.ReadInt32();
                        // Bounds match the writer: 0 and 1 pass, 2 throws.
                        if (wire >= 0 && wire <= 1)
                        {
                            value.ConditionEvaluationType = (global::BravoNor.Engine.Components.QueryEntityConditionEvaluationType)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Components.QueryEntityConditionEvaluationType), wire);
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
            value = new global::BravoNor.Engine.Components.QueryEntityCondition();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes EffectValue, ValueAmount and ComparisonOperator as fields 1 to 3, all always present.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.EffectValueCondition value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.EffectValueCondition))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.EffectValueCondition), value.GetType());
        }
        global::BravoNor.Engine.Effects.EffectValue effectValue = value.EffectValue;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int effectValueWire = (int)effectValue;
        // EffectValue allows 0 to 5, wider than the other enums here; ComparisonOperator below
        // allows 0 to 2.
        if (effectValueWire >= 0 && effectValueWire <= 5)
        {
            ProtoWriter.WriteInt32(effectValueWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, effectValue);
        }
        int valueAmount = value.ValueAmount;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        // ValueAmount is unchecked; a negative amount costs ten bytes as a sign-extended varint.
        ProtoWriter.WriteInt32(valueAmount, writer);
        global::BravoNor.Engine.Queries.StatComparisonOperator comparisonOperator = value.ComparisonOperator;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        int comparisonOperatorWire = (int)comparisonOperator;
        if (comparisonOperatorWire >= 0 && comparisonOperatorWire <= 2)
        {
            ProtoWriter.WriteInt32(comparisonOperatorWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, comparisonOperator);
        }
    }
    private static global::BravoNor.Engine.Components.EffectValueCondition Read(global::BravoNor.Engine.Components.EffectValueCondition value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.EffectValueCondition();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        int wire = source.ReadInt32();
                        // Same 0 to 5 bound as the writer; 6 throws.
                        if (wire >= 0 && wire <= 5)
                        {
                            value.EffectValue = (global::BravoNor.Engine.Effects.EffectValue)wire;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.Effects.EffectValue), wire);
                        }
                    }
                    break;
                case 2:
                    {
                        value.ValueAmount = source.ReadInt32();
                    }
                    break;
                case 3:
                    {
                        int wire = source.ReadInt32();
                        // 0 to 2 are accepted; 3 throws.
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
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Components.EffectValueCondition();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// PrimaryTargetFilter has no members of its own; the TargetEntityFilter writer calls this for
    /// the empty subtype body and writes the base members itself.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.PrimaryTargetFilter value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.PrimaryTargetFilter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.PrimaryTargetFilter), value.GetType());
        }
    }
    /// <summary>
    /// Called inside field 1 of a TargetEntityFilter with the cast instance; a PrimaryTargetFilter
    /// is created only when it is given null.
    /// </summary>
    private static global::BravoNor.Engine.Components.PrimaryTargetFilter Read(global::BravoNor.Engine.Components.PrimaryTargetFilter value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.PrimaryTargetFilter();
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
            value = new global::BravoNor.Engine.Components.PrimaryTargetFilter();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// The field 2 counterpart of PrimaryTargetFilter; the body is always empty.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SecondaryTargetFilter value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SecondaryTargetFilter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SecondaryTargetFilter), value.GetType());
        }
    }
    /// <summary>
    /// Builds a SecondaryTargetFilter when given null; any field inside the field 2 body is
    /// skipped.
    /// </summary>
    private static global::BravoNor.Engine.Components.SecondaryTargetFilter Read(global::BravoNor.Engine.Components.SecondaryTargetFilter value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SecondaryTargetFilter();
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
            value = new global::BravoNor.Engine.Components.SecondaryTargetFilter();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// PrimaryTargets has no members, so it always writes an empty message.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.PrimaryTargets value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.PrimaryTargets))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.PrimaryTargets), value.GetType());
        }
    }
    /// <summary>
    /// An empty or unknown-only message yields a PrimaryTargets, never null.
    /// </summary>
    private static global::BravoNor.Engine.Components.PrimaryTargets Read(global::BravoNor.Engine.Components.PrimaryTargets value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.PrimaryTargets();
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
            value = new global::BravoNor.Engine.Components.PrimaryTargets();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// SecondaryTargets writes zero bytes; a derived type throws.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.SecondaryTargets value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.SecondaryTargets))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SecondaryTargets), value.GetType());
        }
    }
    /// <summary>
    /// Returns the given SecondaryTargets or a new one; every field is skipped.
    /// </summary>
    private static global::BravoNor.Engine.Components.SecondaryTargets Read(global::BravoNor.Engine.Components.SecondaryTargets value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Components.SecondaryTargets();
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
            value = new global::BravoNor.Engine.Components.SecondaryTargets();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
}
