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
    private static void Write(global::BravoNor.Engine.EntityModel value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.EntityModel))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.EntityModel), value.GetType());
        }
        int v372 = value.NextEntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v372, writer);
        global::System.Collections.Generic.List<global::BravoNor.Engine.Entity> v373 = value.Entities;
        if (v373 != null)
        {
            foreach (global::BravoNor.Engine.Entity item374 in v373)
            {
                if (item374 != null)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token375 = ProtoWriter.StartSubItem(item374, writer);
                    Write(item374, writer);
                    ProtoWriter.EndSubItem(token375, writer);
                }
            }
        }
    }
    private static global::BravoNor.Engine.EntityModel Read(global::BravoNor.Engine.EntityModel value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::BravoNor.Engine.EntityModel();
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
                        global::System.Collections.Generic.List<global::BravoNor.Engine.Entity> items376 = value.Entities;
                        if (items376 == null)
                        {
                            items376 = new global::System.Collections.Generic.List<global::BravoNor.Engine.Entity>();
                            value.Entities = items376;
                        }
                        global::BravoNor.Engine.Entity item377 = default(global::BravoNor.Engine.Entity);
                        SubItemToken token378 = ProtoReader.StartSubItem(source);
                        item377 = Read(default(global::BravoNor.Engine.Entity), source);
                        ProtoReader.EndSubItem(token378, source);
                        items376.Add(item377);
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new global::BravoNor.Engine.EntityModel();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
    private static void Write(global::BravoNor.Engine.Entity value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Entity))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Entity), value.GetType());
        }
        global::System.Collections.Generic.Dictionary<global::System.Type, global::BravoNor.Engine.Component> v379 = value.ComponentMap;
        if (v379 != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<global::System.Type, global::BravoNor.Engine.Component> item380 in v379)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token381 = ProtoWriter.StartSubItem(null, writer);
                Write(item380, writer);
                ProtoWriter.EndSubItem(token381, writer);
            }
        }
        int v382 = value.Id;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(v382, writer);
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
                        global::System.Collections.Generic.Dictionary<global::System.Type, global::BravoNor.Engine.Component> items383 = value.ComponentMap;
                        global::System.Collections.Generic.KeyValuePair<global::System.Type, global::BravoNor.Engine.Component> item384 = default(global::System.Collections.Generic.KeyValuePair<global::System.Type, global::BravoNor.Engine.Component>);
                        SubItemToken token385 = ProtoReader.StartSubItem(source);
                        item384 = Read(default(global::System.Collections.Generic.KeyValuePair<global::System.Type, global::BravoNor.Engine.Component>), source);
                        ProtoReader.EndSubItem(token385, source);
                        items383[item384.Key] = item384.Value;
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
    private static void Write(global::BravoNor.Engine.Components.Data.ModifiableCounterGroup value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Components.Data.ModifiableCounterGroup))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Data.ModifiableCounterGroup), value.GetType());
        }
        bool v386 = value.IsPersistent;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v386, writer);
        global::System.Collections.Generic.List<global::BravoNor.Engine.Effects.EffectDuration> v387 = value.Durations;
        if (v387 != null)
        {
            foreach (global::BravoNor.Engine.Effects.EffectDuration item388 in v387)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                int wire389 = (int)item388;
                if (wire389 >= 0 && wire389 <= 1)
                {
                    ProtoWriter.WriteInt32(wire389, writer);
                }
                else
                {
                    ProtoWriter.ThrowEnumException(writer, item388);
                }
            }
        }
    }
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
                        value.LegacyProperty_InstallDateTime = BclHelpers.ReadDateTime(source);
                    }
                    break;
                case 3:
                    {
                        global::System.Collections.Generic.Dictionary<string, int> items390 = value.TagCounters;
                        global::System.Collections.Generic.KeyValuePair<string, int> item391 = default(global::System.Collections.Generic.KeyValuePair<string, int>);
                        SubItemToken token392 = ProtoReader.StartSubItem(source);
                        item391 = Read(default(global::System.Collections.Generic.KeyValuePair<string, int>), source);
                        ProtoReader.EndSubItem(token392, source);
                        items390[item391.Key] = item391.Value;
                    }
                    break;
                case 4:
                    {
                        global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, long>> items393 = value.NamedDates;
                        if (items393 == null)
                        {
                            items393 = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, long>>();
                            value.NamedDates = items393;
                        }
                        global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<string, long>> item394 = default(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<string, long>>);
                        SubItemToken token395 = ProtoReader.StartSubItem(source);
                        item394 = Read(default(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<string, long>>), source);
                        ProtoReader.EndSubItem(token395, source);
                        items393[item394.Key] = item394.Value;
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
    private static void Write(global::BravoNor.Engine.Data.LocalData value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Data.LocalData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Data.LocalData), value.GetType());
        }
        global::System.Collections.Generic.HashSet<int> v396 = value.SeenCards;
        if (v396 != null)
        {
            foreach (int item397 in v396)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item397, writer);
            }
        }
        global::System.Collections.Generic.HashSet<int> v398 = value.SeenCardCopies;
        if (v398 != null)
        {
            foreach (int item399 in v398)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item399, writer);
            }
        }
        global::System.Collections.Generic.HashSet<string> v400 = value.SeenHeroes;
        if (v400 != null)
        {
            foreach (string item401 in v400)
            {
                if (item401 != null)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    ProtoWriter.WriteString(item401, writer);
                }
            }
        }
        global::System.DateTime v402 = value.LastGameCompleted;
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        BclHelpers.WriteDateTime(v402, writer);
        float v403 = value.SfxVolume;
        ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(v403, writer);
        float v404 = value.MusicVolume;
        ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(v404, writer);
        bool v405 = value.SendNotifications;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v405, writer);
        bool v406 = value.EnableUsageSharing;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v406, writer);
        global::System.DateTime v407 = value.Birthdate;
        ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
        BclHelpers.WriteDateTime(v407, writer);
        bool v408 = value.IsAgeCompliant;
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v408, writer);
        string v409 = value.LastNodeAttempted;
        if (v409 != null)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
            ProtoWriter.WriteString(v409, writer);
        }
        global::System.DateTime v410 = value.LastQuestRefresh;
        ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
        BclHelpers.WriteDateTime(v410, writer);
        global::System.Collections.Generic.List<string> v411 = value.NarrativesSeen;
        if (v411 != null)
        {
            foreach (string item412 in v411)
            {
                if (item412 != null)
                {
                    ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                    ProtoWriter.WriteString(item412, writer);
                }
            }
        }
        bool v413 = value.ClickedOnRateUsDraperAd;
        ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v413, writer);
        global::System.Collections.Generic.Dictionary<string, global::System.DateTime> v414 = value.LastDeckRefreshSuggestedForHero;
        if (v414 != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<string, global::System.DateTime> item415 in v414)
            {
                ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
                SubItemToken token416 = ProtoWriter.StartSubItem(null, writer);
                Write(item415, writer);
                ProtoWriter.EndSubItem(token416, writer);
            }
        }
        global::System.Collections.Generic.Dictionary<string, global::System.DateTime> v417 = value.LastDeckRefreshedForHero;
        if (v417 != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<string, global::System.DateTime> item418 in v417)
            {
                ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
                SubItemToken token419 = ProtoWriter.StartSubItem(null, writer);
                Write(item418, writer);
                ProtoWriter.EndSubItem(token419, writer);
            }
        }
        global::System.DateTime v420 = value.LastReceivedNewCards;
        ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
        BclHelpers.WriteDateTime(v420, writer);
        bool v421 = value.SwrveHasEverBeenFullyInitialized;
        ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v421, writer);
        global::System.Collections.Generic.Dictionary<global::BravoNor.Engine.FactionType, global::System.Collections.Generic.KeyValuePair<string, string>> v422 = value.RecentDecks;
        if (v422 != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.FactionType, global::System.Collections.Generic.KeyValuePair<string, string>> item423 in v422)
            {
                ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
                SubItemToken token424 = ProtoWriter.StartSubItem(null, writer);
                Write(item423, writer);
                ProtoWriter.EndSubItem(token424, writer);
            }
        }
        global::BravoNor.Engine.FactionType v425 = value.PvpFaction;
        ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
        int wire426 = (int)v425;
        if (wire426 >= 0 && wire426 <= 2)
        {
            ProtoWriter.WriteInt32(wire426, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, v425);
        }
        global::BravoNor.Engine.PvpMode v427 = value.PvpMode;
        ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
        int wire428 = (int)v427;
        if (wire428 >= 0 && wire428 <= 3)
        {
            ProtoWriter.WriteInt32(wire428, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, v427);
        }
        bool v429 = value.HasCompletedFtue;
        ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(v429, writer);
        global::System.Collections.Generic.List<global::BravoNor.Engine.Data.UnopenedBoosterPack> v430 = value.UnopenedBoosterPacks;
        if (v430 != null)
        {
            foreach (global::BravoNor.Engine.Data.UnopenedBoosterPack item431 in v430)
            {
                if (item431 != null)
                {
                    ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
                    SubItemToken token432 = ProtoWriter.StartSubItem(item431, writer);
                    Write(item431, writer);
                    ProtoWriter.EndSubItem(token432, writer);
                }
            }
        }
        global::System.Collections.Generic.Dictionary<global::BravoNor.Engine.FactionType, global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, string>>> v433 = value.RecentDeckLists;
        if (v433 != null)
        {
            foreach (global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.FactionType, global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, string>>> item434 in v433)
            {
                ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
                SubItemToken token435 = ProtoWriter.StartSubItem(null, writer);
                Write(item434, writer);
                ProtoWriter.EndSubItem(token435, writer);
            }
        }
        global::BravoNor.Engine.Data.PlayerDataLevel v436 = value.PlayerDataLevel;
        ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
        int wire437 = (int)v436;
        if (wire437 >= 0 && wire437 <= 1)
        {
            ProtoWriter.WriteInt32(wire437, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, v436);
        }
        string v438 = value.LastKnownPvpMatchId;
        if (v438 != null)
        {
            ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
            ProtoWriter.WriteString(v438, writer);
        }
    }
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
                        int wire439 = source.ReadInt32();
                        if (wire439 >= 0 && wire439 <= 2)
                        {
                            value.Faction = (global::BravoNor.Engine.FactionType)wire439;
                        }
                        else
                        {
                            source.ThrowEnumException(typeof(global::BravoNor.Engine.FactionType), wire439);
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
                        global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, int>> items440 = value.Deck;
                        if (items440 == null)
                        {
                            items440 = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<int, int>>();
                            value.Deck = items440;
                        }
                        global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<int, int>> item441 = default(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<int, int>>);
                        SubItemToken token442 = ProtoReader.StartSubItem(source);
                        item441 = Read(default(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<int, int>>), source);
                        ProtoReader.EndSubItem(token442, source);
                        items440[item441.Key] = item441.Value;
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
    private static void Write(global::BravoNor.Engine.Dtos.PvpEnvelopeMessage value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Dtos.PvpEnvelopeMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.PvpEnvelopeMessage), value.GetType());
        }
        string v443 = value.Type;
        if (v443 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(v443, writer);
        }
        string v444 = value.DataType;
        if (v444 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(v444, writer);
        }
        byte[] v445 = value.Data;
        if (v445 != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteBytes(v445, writer);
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
    private static void Write(global::BravoNor.Engine.Dtos.CommitGemsPurchaseRequestDto value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::BravoNor.Engine.Dtos.CommitGemsPurchaseRequestDto))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.CommitGemsPurchaseRequestDto), value.GetType());
        }
        string v446 = value.Sku;
        if (v446 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(v446, writer);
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
    private static void Write(global::BravoNor.Engine.Dtos.DeckResponseDto value, ProtoWriter writer)
    {
        string v447 = value.Id;
        if (v447 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(v447, writer);
        }
        global::System.Collections.Generic.List<int> v448 = value.Cards;
        if (v448 != null)
        {
            foreach (int item449 in v448)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item449, writer);
            }
        }
    }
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
                        global::System.Collections.Generic.List<int> items450 = value.Cards;
                        if (items450 == null)
                        {
                            items450 = new global::System.Collections.Generic.List<int>();
                            value.Cards = items450;
                        }
                        if (source.WireType == WireType.String)
                        {
                            SubItemToken token452 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                int item451 = default(int);
                                item451 = source.ReadInt32();
                                items450.Add(item451);
                            }
                            ProtoReader.EndSubItem(token452, source);
                        }
                        else
                        {
                            int item451 = default(int);
                            item451 = source.ReadInt32();
                            items450.Add(item451);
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
