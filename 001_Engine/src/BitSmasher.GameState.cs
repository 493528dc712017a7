using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// Read/Write pieces of BitSmasher for EntityModel and Entity (the game state), the halves of ModifiableCounterGroup, User, LocalData and
/// PlayerSelectionData whose other half is in the ProgressionAndCounters, InventoryAndPacks, LocalData and
/// PvpConfigAndJoinDtos pieces (same numbers and members), and
/// the DTOs of keys 259 to 261.
/// A type keeps the field numbers the other pieces use for it; where no piece names one, its subtypes
/// take 1 to n in key order and its own members follow in declaration order. Value members are
/// always written, null references never; repeated fields read both packed and unpacked data.
/// </summary>
public sealed partial class BitSmasher : TypeModel
{
    /// <summary>
    /// Writes NextEntityId as field 1, then every non-null entity as its own field 2. Only an exact
    /// EntityModel is accepted; a derived instance throws, since nothing written here could record
    /// which subtype it was.
    /// </summary>
    private static void Write(global::BravoNor.Engine.EntityModel value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.EntityModel))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.EntityModel), value.GetType());
        }
        // Always written, even when 0. A negative id is still legal but takes ten bytes, because
        // int32 varints are sign-extended to 64 bits.
        int nextEntityId = value.NextEntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(nextEntityId, writer);
        global::System.Collections.Generic.List<global::BravoNor.Engine.Entity> entities = value.Entities;
        if (entities != null)
        {
            // Entities go out in list order and Read appends them in arrival order, so order
            // survives a round trip. Null entries are dropped: [a, null, b] comes back as [a, b].
            foreach (global::BravoNor.Engine.Entity item in entities)
            {
                if (item != null)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // The entity is handed to StartSubItem so protobuf-net can run its recursion
                    // check on this nested message.
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
    /// <summary>
    /// Loops until ReadFieldHeader returns 0 at the end of the message or enclosing sub-item. A
    /// model passed in is read into, and members absent from the data keep their current values.
    /// </summary>
    private static global::BravoNor.Engine.EntityModel Read(global::BravoNor.Engine.EntityModel value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // The model is created only once a field arrives, so a caller-supplied instance is
            // reused instead of replaced.
            if (value == null)
            {
                value = new global::BravoNor.Engine.EntityModel();
                // NoteObject registers the new instance with the reader before any member is read,
                // so reference tracking sees it where it was created.
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.NextEntityId = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        // The list is only ever appended to. Reading data with 3 entities into a
                        // model that already holds 2 leaves 5.
                        global::System.Collections.Generic.List<global::BravoNor.Engine.Entity> entities = value.Entities;
                        if (entities == null)
                        {
                            entities = new global::System.Collections.Generic.List<global::BravoNor.Engine.Entity>();
                            value.Entities = entities;
                        }
                        global::BravoNor.Engine.Entity item = default(global::BravoNor.Engine.Entity);
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // default is passed, so each entity is read into a new instance rather
                        // than merged into an existing list element.
                        item = Read(default(global::BravoNor.Engine.Entity), source);
                        ProtoReader.EndSubItem(token, source);
                        entities.Add(item);
                    }
                    break;
                default:
                    // Unknown field numbers are skipped, so data carrying more fields than this
                    // reader knows still loads.
                    source.SkipField();
                    break;
            }
        }
        // An empty message has no fields, so the loop never created the model; this keeps the
        // result non-null, and an empty EntityModel round-trips as an instance.
        if (value == null)
        {
            value = new global::BravoNor.Engine.EntityModel();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes each component map entry as field 1, then Id as field 2. Entries follow Dictionary
    /// enumeration order, which .NET does not define, so equal entities need not give identical
    /// bytes.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Entity value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Entity))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Entity), value.GetType());
        }
        global::System.Collections.Generic.Dictionary<global::System.Type, global::BravoNor.Engine.Component> componentMap = value.ComponentMap;
        if (componentMap != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<global::System.Type, global::BravoNor.Engine.Component> item in componentMap)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // A KeyValuePair is a struct with no identity to track, so null is passed instead
                // of an instance.
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Id comes after the components; Read accepts fields in any order, so nothing depends on
        // this sequence.
        int id = value.Id;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(id, writer);
    }
    private static global::BravoNor.Engine.Entity Read(global::BravoNor.Engine.Entity value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Entity();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        global::System.Collections.Generic.Dictionary<global::System.Type, global::BravoNor.Engine.Component> componentMap = value.ComponentMap;
                        global::System.Collections.Generic.KeyValuePair<global::System.Type, global::BravoNor.Engine.Component> item = default(global::System.Collections.Generic.KeyValuePair<global::System.Type, global::BravoNor.Engine.Component>);
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        item = Read(default(global::System.Collections.Generic.KeyValuePair<global::System.Type, global::BravoNor.Engine.Component>), source);
                        ProtoReader.EndSubItem(token, source);
                        // The indexer is used rather than Add, so a key repeated in the data keeps
                        // its last value instead of throwing.
                        componentMap[item.Key] = item.Value;
                    }
                    break;
                case 2:
                    {
                        value.Id = source.ReadInt32();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Entity();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes IsPersistent as field 1 and each duration as a separate, unpacked field 2 varint. A
    /// null Durations list and an empty one both write nothing, so a reader cannot tell them apart.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.Data.ModifiableCounterGroup value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Data.ModifiableCounterGroup))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Data.ModifiableCounterGroup), value.GetType());
        }
        bool isPersistent = value.IsPersistent;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(isPersistent, writer);
        global::System.Collections.Generic.List<global::BravoNor.Engine.Effects.EffectDuration> durations = value.Durations;
        if (durations != null)
        {
            foreach (global::BravoNor.Engine.Effects.EffectDuration item in durations)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                // Only 0 and 1 are written. Any other cast value throws after the field header is
                // already out, so the partial output has to be discarded.
                int itemWire = (int)item;
                if (itemWire >= 0 && itemWire <= 1)
                {
                    ProtoWriter.WriteInt32(itemWire, writer);
                }
                else
                {
                    ProtoWriter.ThrowEnumException(writer, item);
                }
            }
        }
    }
    /// <summary>
    /// Reads User fields 1 to 5; these numbers must stay equal to the ones the User writer in its
    /// other piece uses, or stored data lands in the wrong members.
    /// </summary>
    private static global::BravoNor.Engine.Data.User Read(global::BravoNor.Engine.Data.User value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Data.User();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.LegacyProperty_Id = source.ReadString();
                    }
                    break;
                case 2:
                    {
                        // The date arrives as the nested message BclHelpers.WriteDateTime
                        // produces, so both sides must use BclHelpers for this field.
                        value.LegacyProperty_InstallDateTime = BclHelpers.ReadDateTime(source);
                    }
                    break;
                case 3:
                    {
                        global::System.Collections.Generic.Dictionary<string, int> tagCounters = value.TagCounters;
                        global::System.Collections.Generic.KeyValuePair<string, int> item = default(global::System.Collections.Generic.KeyValuePair<string, int>);
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        item = Read(default(global::System.Collections.Generic.KeyValuePair<string, int>), source);
                        ProtoReader.EndSubItem(token, source);
                        // A key repeated in the data keeps the last value read.
                        tagCounters[item.Key] = item.Value;
                    }
                    break;
                case 4:
                    {
                        // The outer map is created on first use. Each entry's inner map is read
                        // whole and assigned, so a repeated outer key replaces rather than merges:
                        // "a" with {x: 1} then "a" with {y: 2} leaves "a" holding {y: 2}.
                        global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, long>> namedDates = value.NamedDates;
                        if (namedDates == null)
                        {
                            namedDates = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, long>>();
                            value.NamedDates = namedDates;
                        }
                        global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<string, long>> item = default(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<string, long>>);
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        item = Read(default(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<string, long>>), source);
                        ProtoReader.EndSubItem(token, source);
                        namedDates[item.Key] = item.Value;
                    }
                    break;
                case 5:
                    {
                        value.BatchIdentifier = source.ReadString();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Data.User();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Writes LocalData fields 1 to 26 in number order. Bools, floats, dates and enums are always
    /// written, so reading restores false or 0 explicitly, overriding any other value the instance
    /// started with.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Data.LocalData value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Data.LocalData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Data.LocalData), value.GetType());
        }
        global::System.Collections.Generic.HashSet<int> seenCards = value.SeenCards;
        if (seenCards != null)
        {
            // HashSet enumeration order is not defined, so the order of the field 1 records can
            // vary between writes of equal data.
            foreach (int item in seenCards)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
        global::System.Collections.Generic.HashSet<int> seenCardCopies = value.SeenCardCopies;
        if (seenCardCopies != null)
        {
            foreach (int item in seenCardCopies)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
        global::System.Collections.Generic.HashSet<string> seenHeroes = value.SeenHeroes;
        if (seenHeroes != null)
        {
            foreach (string item in seenHeroes)
            {
                // A null name is skipped, since a protobuf string field has no null value; a set
                // holding null reads back without it.
                if (item != null)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    ProtoWriter.WriteString(item, writer);
                }
            }
        }
        // A DateTime goes as a nested message built by BclHelpers, which is why its header uses
        // the length-delimited String wire type.
        global::System.DateTime lastGameCompleted = value.LastGameCompleted;
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        BclHelpers.WriteDateTime(lastGameCompleted, writer);
        float sfxVolume = value.SfxVolume;
        // Floats use Fixed32, so each volume always costs four bytes plus its one-byte header,
        // whatever its value.
        ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(sfxVolume, writer);
        float musicVolume = value.MusicVolume;
        ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(musicVolume, writer);
        bool sendNotifications = value.SendNotifications;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(sendNotifications, writer);
        bool enableUsageSharing = value.EnableUsageSharing;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(enableUsageSharing, writer);
        global::System.DateTime birthdate = value.Birthdate;
        ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
        BclHelpers.WriteDateTime(birthdate, writer);
        bool isAgeCompliant = value.IsAgeCompliant;
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(isAgeCompliant, writer);
        string lastNodeAttempted = value.LastNodeAttempted;
        // A null value writes nothing, leaving the reader's member as it was; an empty string
        // still writes a zero-length field 11.
        if (lastNodeAttempted != null)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
            ProtoWriter.WriteString(lastNodeAttempted, writer);
        }
        global::System.DateTime lastQuestRefresh = value.LastQuestRefresh;
        ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
        BclHelpers.WriteDateTime(lastQuestRefresh, writer);
        global::System.Collections.Generic.List<string> narrativesSeen = value.NarrativesSeen;
        if (narrativesSeen != null)
        {
            foreach (string item in narrativesSeen)
            {
                if (item != null)
                {
                    ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                    ProtoWriter.WriteString(item, writer);
                }
            }
        }
        bool clickedOnRateUsDraperAd = value.ClickedOnRateUsDraperAd;
        ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(clickedOnRateUsDraperAd, writer);
        global::System.Collections.Generic.Dictionary<string, global::System.DateTime> lastDeckRefreshSuggestedForHero = value.LastDeckRefreshSuggestedForHero;
        if (lastDeckRefreshSuggestedForHero != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<string, global::System.DateTime> item in lastDeckRefreshSuggestedForHero)
            {
                ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
                // Each entry is a nested key/value message under field 15; KeyValuePair is a
                // struct, so no instance is passed.
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        global::System.Collections.Generic.Dictionary<string, global::System.DateTime> lastDeckRefreshedForHero = value.LastDeckRefreshedForHero;
        if (lastDeckRefreshedForHero != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<string, global::System.DateTime> item in lastDeckRefreshedForHero)
            {
                ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        global::System.DateTime lastReceivedNewCards = value.LastReceivedNewCards;
        ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
        BclHelpers.WriteDateTime(lastReceivedNewCards, writer);
        bool swrveHasEverBeenFullyInitialized = value.SwrveHasEverBeenFullyInitialized;
        ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(swrveHasEverBeenFullyInitialized, writer);
        // RecentDecks (field 19) and RecentDeckLists (field 24) both key by FactionType; each
        // entry is written by the KeyValuePair overload for its own value type.
        global::System.Collections.Generic.Dictionary<global::BravoNor.Engine.FactionType, global::System.Collections.Generic.KeyValuePair<string, string>> recentDecks = value.RecentDecks;
        if (recentDecks != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.FactionType, global::System.Collections.Generic.KeyValuePair<string, string>> item in recentDecks)
            {
                ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        global::BravoNor.Engine.FactionType pvpFaction = value.PvpFaction;
        ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
        // PvpFaction is written only for 0 to 2, the same bounds the FactionType reads in this
        // file enforce; PvpMode below allows 0 to 3.
        int pvpFactionWire = (int)pvpFaction;
        if (pvpFactionWire >= 0 && pvpFactionWire <= 2)
        {
            ProtoWriter.WriteInt32(pvpFactionWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, pvpFaction);
        }
        global::BravoNor.Engine.PvpMode pvpMode = value.PvpMode;
        ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
        int pvpModeWire = (int)pvpMode;
        if (pvpModeWire >= 0 && pvpModeWire <= 3)
        {
            ProtoWriter.WriteInt32(pvpModeWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, pvpMode);
        }
        bool hasCompletedFtue = value.HasCompletedFtue;
        ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(hasCompletedFtue, writer);
        global::System.Collections.Generic.List<global::BravoNor.Engine.Data.UnopenedBoosterPack> unopenedBoosterPacks = value.UnopenedBoosterPacks;
        if (unopenedBoosterPacks != null)
        {
            foreach (global::BravoNor.Engine.Data.UnopenedBoosterPack item in unopenedBoosterPacks)
            {
                if (item != null)
                {
                    ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
                    // The pack is passed to StartSubItem so the writer's recursion check covers
                    // it.
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        global::System.Collections.Generic.Dictionary<global::BravoNor.Engine.FactionType, global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, string>>> recentDeckLists = value.RecentDeckLists;
        if (recentDeckLists != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.FactionType, global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, string>>> item in recentDeckLists)
            {
                ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // PlayerDataLevel allows only 0 and 1; a bad value throws after its header, leaving a
        // partial field in the output.
        global::BravoNor.Engine.Data.PlayerDataLevel playerDataLevel = value.PlayerDataLevel;
        ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
        int playerDataLevelWire = (int)playerDataLevel;
        if (playerDataLevelWire >= 0 && playerDataLevelWire <= 1)
        {
            ProtoWriter.WriteInt32(playerDataLevelWire, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, playerDataLevel);
        }
        string lastKnownPvpMatchId = value.LastKnownPvpMatchId;
        if (lastKnownPvpMatchId != null)
        {
            ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
            ProtoWriter.WriteString(lastKnownPvpMatchId, writer);
        }
    }
    /// <summary>
    /// Reads PlayerSelectionData fields 1 to 10. Unknown numbers are skipped and members absent
    /// from the data keep their current values.
    /// </summary>
    private static global::BravoNor.Engine.Dtos.PlayerSelectionData Read(global::BravoNor.Engine.Dtos.PlayerSelectionData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Dtos.PlayerSelectionData();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.PlayerId = source.ReadString();
                    }
                    break;
                case 2:
                    {
                        value.DeckId = source.ReadString();
                    }
                    break;
                case 3:
                    {
                        value.DeckName = source.ReadString();
                    }
                    break;
                case 4:
                    {
                        value.HeroId = source.ReadString();
                    }
                    break;
                case 5:
                    {
                        int wire = source.ReadInt32();
                        // Only 0 to 2 become a FactionType; 3 or -1 throws instead of storing an
                        // undefined enum value.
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
                case 6:
                    {
                        value.HeroAssetId = source.ReadString();
                    }
                    break;
                case 7:
                    {
                        // The deck map is created on first use. A repeated key replaces its inner
                        // map whole; inner maps are not merged.
                        global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, int>> deck = value.Deck;
                        if (deck == null)
                        {
                            deck = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, int>>();
                            value.Deck = deck;
                        }
                        global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<int, int>> item = default(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<int, int>>);
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        item = Read(default(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<int, int>>), source);
                        ProtoReader.EndSubItem(token, source);
                        deck[item.Key] = item.Value;
                    }
                    break;
                case 8:
                    {
                        value.PlayerName = source.ReadString();
                    }
                    break;
                case 9:
                    {
                        value.TrackingSamplingKey = source.ReadDouble();
                    }
                    break;
                case 10:
                    {
                        value.IsTracked = source.ReadBoolean();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Dtos.PlayerSelectionData();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Each of the three members is written only when non-null; an envelope with all three null is
    /// a zero-byte message that reads back as a new, empty envelope.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Dtos.PvpEnvelopeMessage value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Dtos.PvpEnvelopeMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.PvpEnvelopeMessage), value.GetType());
        }
        string type = value.Type;
        if (type != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(type, writer);
        }
        string dataType = value.DataType;
        if (dataType != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(dataType, writer);
        }
        byte[] data = value.Data;
        if (data != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            // Data goes as one length-prefixed blob. An empty array is still written, as a
            // zero-length field, while null writes nothing.
            ProtoWriter.WriteBytes(data, writer);
        }
    }
    private static global::BravoNor.Engine.Dtos.PvpEnvelopeMessage Read(global::BravoNor.Engine.Dtos.PvpEnvelopeMessage value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Dtos.PvpEnvelopeMessage();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.Type = source.ReadString();
                    }
                    break;
                case 2:
                    {
                        value.DataType = source.ReadString();
                    }
                    break;
                case 3:
                    {
                        // Passing null makes each field 3 replace Data instead of extending it:
                        // two field-3 records of 4 and 6 bytes leave a 6-byte array.
                        value.Data = ProtoReader.AppendBytes(null, source);
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Dtos.PvpEnvelopeMessage();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Sku is field 1 and is written only when non-null, so a null Sku gives a zero-byte message.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Dtos.CommitGemsPurchaseRequestDto value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Dtos.CommitGemsPurchaseRequestDto))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.CommitGemsPurchaseRequestDto), value.GetType());
        }
        string sku = value.Sku;
        if (sku != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(sku, writer);
        }
    }
    private static global::BravoNor.Engine.Dtos.CommitGemsPurchaseRequestDto Read(global::BravoNor.Engine.Dtos.CommitGemsPurchaseRequestDto value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.Dtos.CommitGemsPurchaseRequestDto();
                ProtoReader.NoteObject(value, source);
            }
            switch (field)
            {
                case 1:
                    {
                        value.Sku = source.ReadString();
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.Dtos.CommitGemsPurchaseRequestDto();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    /// <summary>
    /// Id is field 1; each card is a separate unpacked field 2 varint. A null Id or null Cards
    /// writes nothing for that member.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Dtos.DeckResponseDto value, ProtoWriter writer)
    {
        string id = value.Id;
        if (id != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(id, writer);
        }
        global::System.Collections.Generic.List<int> cards = value.Cards;
        if (cards != null)
        {
            foreach (int item in cards)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
    }
    /// <summary>
    /// No instance is created here: fields are read onto the value passed in and that same value is
    /// returned.
    /// </summary>
    private static global::BravoNor.Engine.Dtos.DeckResponseDto Read(global::BravoNor.Engine.Dtos.DeckResponseDto value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        value.Id = source.ReadString();
                    }
                    break;
                case 2:
                    {
                        // Cards is created on first use and then appended to, so cards from packed
                        // and unpacked records end up in one list in arrival order.
                        global::System.Collections.Generic.List<int> cards = value.Cards;
                        if (cards == null)
                        {
                            cards = new global::System.Collections.Generic.List<int>();
                            value.Cards = cards;
                        }
                        // Both encodings are accepted. Cards [3, 7] unpacked is 10 03 10 07;
                        // packed it is 12 02 03 07, one length-delimited field whose varints the
                        // inner loop reads.
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // HasSubValue turns false at the end of the packed block, so the loop
                            // stops at its declared length.
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item = default(int);
                                item = source.ReadInt32();
                                cards.Add(item);
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int item = default(int);
                            item = source.ReadInt32();
                            cards.Add(item);
                        }
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        return value;
    }
}
