public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes one LocalData message from the reader, field by field, into the object passed in, or
    /// into a new one if null is passed. Scalar fields overwrite the current value. Collection
    /// fields are appended to the existing collection; a new collection is created and assigned
    /// only when the property is null. Field numbers 1 to 26 each map to one property. Any other
    /// number is skipped. The method never returns null: even an empty message yields a fresh
    /// LocalData.
    /// </summary>
    private static BravoNor.Engine.Data.LocalData Read(BravoNor.Engine.Data.LocalData instance, ProtoBuf.ProtoReader source)
    {
        // These three locals hold the decoded enum values for fields 20, 21 and 25. They are
        // declared outside the loop and assigned in the matching switch before each use.
        BravoNor.Engine.FactionType value = default;
        BravoNor.Engine.PvpMode value2 = default;
        BravoNor.Engine.Data.PlayerDataLevel value3 = default;
        int field = default;
        // ReadFieldHeader returns zero when the current message or sub-message has no more fields,
        // which ends the loop. Each header also sets source.FieldNumber and source.WireType, which
        // the cases below read.
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // These temporaries are shared by the collection cases so that one local can serve
            // several fields. Each case assigns them before reading them.
            System.Collections.Generic.HashSet<int> set, oldSet;
            int num;
            switch (field)
            {
            case 1:
                // Every case repeats this lazy creation. The first field read builds the object,
                // and later fields find instance already set and skip the block. A caller that
                // passes an existing instance never reaches it.
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData = new BravoNor.Engine.Data.LocalData();
                    // The new object is registered with the reader right after construction and
                    // before any of its fields are filled.
                    ProtoBuf.ProtoReader.NoteObject(localData, source);
                    instance = localData;
                }
                // The property's current reference is kept in oldSet. After decoding, it shows
                // whether the set used below is the one already on the instance or a newly created
                // one.
                set = instance.SeenCards;
                oldSet = set;
                if (set == null)
                {
                    set = new System.Collections.Generic.HashSet<int>();
                }
                // Repeated integers can arrive in two layouts. Any wire type other than String
                // means unpacked, with one header per value. String means packed, where a single
                // length-delimited block holds many varints.
                if (source.WireType != ProtoBuf.WireType.String)
                {
                    // The field number is captured so the loop can keep reading values while the
                    // next header repeats it. For example, records 1:4, 1:9, 1:4 in a row add 4
                    // and 9, and the repeated 4 is absorbed by the HashSet.
                    num = source.FieldNumber;
                    do
                    {
                        set.Add(source.ReadInt32());
                    }
                    while (source.TryReadFieldHeader(num));
                }
                else
                {
                    // In the packed layout, HasSubValue stays true while unread bytes remain
                    // inside the block. EndSubItem then checks that the reader stopped exactly at
                    // the block's end.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                    {
                        set.Add(source.ReadInt32());
                    }
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                }
                // This is a reference comparison. If SeenCards already existed, oldSet == set, so
                // the result is null and nothing is reassigned, because the values went straight
                // into the live set. If SeenCards was null, the new set is assigned once here.
                oldSet = ((object)oldSet == (object)set) ? null : set;
                if (oldSet != null)
                {
                    instance.SeenCards = oldSet;
                }
                break;
            case 2:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData2 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData2, source);
                    instance = localData2;
                }
                // The variable roles are swapped compared with field 1. Here oldSet is the set
                // being filled and set keeps the original reference. The logic is the same.
                oldSet = instance.SeenCardCopies;
                set = oldSet;
                if (oldSet == null)
                {
                    oldSet = new System.Collections.Generic.HashSet<int>();
                }
                if (source.WireType != ProtoBuf.WireType.String)
                {
                    num = source.FieldNumber;
                    do
                    {
                        oldSet.Add(source.ReadInt32());
                    }
                    while (source.TryReadFieldHeader(num));
                }
                else
                {
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                    {
                        oldSet.Add(source.ReadInt32());
                    }
                    ProtoBuf.ProtoReader.EndSubItem(token2, source);
                }
                // The comparison runs in the opposite direction for the same reason. The property
                // is written only when it was null and a new set had to be made.
                set = ((object)set == (object)oldSet) ? null : oldSet;
                if (set != null)
                {
                    instance.SeenCardCopies = set;
                }
                break;
            case 3:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData3 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData3, source);
                    instance = localData3;
                }
                System.Collections.Generic.HashSet<string> set2;
                set2 = instance.SeenHeroes;
                System.Collections.Generic.HashSet<string> set3;
                set3 = set2;
                if (set2 == null)
                {
                    set2 = new System.Collections.Generic.HashSet<string>();
                }
                // Strings have no packed form, so only the one-header-per-value layout is read
                // here. Several consecutive field-3 records all land in SeenHeroes, with duplicate
                // names stored once.
                num = source.FieldNumber;
                do
                {
                    set2.Add(source.ReadString());
                }
                while (source.TryReadFieldHeader(num));
                // SeenHeroes is assigned only if the working set was newly created. An existing
                // set was extended in place.
                set3 = ((object)set3 == (object)set2) ? null : set2;
                if (set3 != null)
                {
                    instance.SeenHeroes = set3;
                }
                break;
            case 4:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData4 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData4, source);
                    instance = localData4;
                }
                System.DateTime dateTime;
                // ReadDateTime decodes the protobuf-net date/time encoding and returns a DateTime.
                // The value overwrites whatever LastGameCompleted held.
                dateTime = ProtoBuf.BclHelpers.ReadDateTime(source);
                instance.LastGameCompleted = dateTime;
                break;
            case 5:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData5 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData5, source);
                    instance = localData5;
                }
                float single;
                // The volume is read as a 32-bit float exactly as written, with no clamping or
                // range check. Any float on the wire is stored.
                single = source.ReadSingle();
                instance.SfxVolume = single;
                break;
            case 6:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData6 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData6, source);
                    instance = localData6;
                }
                // The single, boolean and dateTime locals are reused by later cases of the same
                // type. Each case assigns them before use, so nothing carries over between fields.
                single = source.ReadSingle();
                instance.MusicVolume = single;
                break;
            case 7:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData7 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData7, source);
                    instance = localData7;
                }
                bool boolean;
                boolean = source.ReadBoolean();
                instance.SendNotifications = boolean;
                break;
            case 8:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData8 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData8, source);
                    instance = localData8;
                }
                boolean = source.ReadBoolean();
                instance.EnableUsageSharing = boolean;
                break;
            case 9:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData9 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData9, source);
                    instance = localData9;
                }
                dateTime = ProtoBuf.BclHelpers.ReadDateTime(source);
                instance.Birthdate = dateTime;
                break;
            case 10:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData10 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData10, source);
                    instance = localData10;
                }
                boolean = source.ReadBoolean();
                instance.IsAgeCompliant = boolean;
                break;
            case 11:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData11 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData11, source);
                    instance = localData11;
                }
                string @string;
                // A null result leaves the current LastNodeAttempted unchanged rather than
                // clearing it. An empty string is still assigned.
                @string = source.ReadString();
                if (@string != null)
                {
                    instance.LastNodeAttempted = @string;
                }
                break;
            case 12:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData12 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData12, source);
                    instance = localData12;
                }
                dateTime = ProtoBuf.BclHelpers.ReadDateTime(source);
                instance.LastQuestRefresh = dateTime;
                break;
            case 13:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData13 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData13, source);
                    instance = localData13;
                }
                System.Collections.Generic.List<string> list;
                // NarrativesSeen is a List, not a set, so repeated or duplicated entries are all
                // kept in arrival order and appended after any existing items.
                list = instance.NarrativesSeen;
                System.Collections.Generic.List<string> list2;
                list2 = list;
                if (list == null)
                {
                    list = new System.Collections.Generic.List<string>();
                }
                num = source.FieldNumber;
                do
                {
                    list.Add(source.ReadString());
                }
                while (source.TryReadFieldHeader(num));
                // As with the sets above, the list property is reassigned only if it started out
                // null.
                list2 = ((object)list2 == (object)list) ? null : list;
                if (list2 != null)
                {
                    instance.NarrativesSeen = list2;
                }
                break;
            case 14:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData14 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData14, source);
                    instance = localData14;
                }
                boolean = source.ReadBoolean();
                instance.ClickedOnRateUsDraperAd = boolean;
                break;
            case 15:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData15 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData15, source);
                    instance = localData15;
                }
                System.Collections.Generic.Dictionary<string, System.DateTime> dictionary;
                dictionary = instance.LastDeckRefreshSuggestedForHero;
                System.Collections.Generic.Dictionary<string, System.DateTime> dictionary2;
                dictionary2 = dictionary;
                if (dictionary == null)
                {
                    dictionary = new System.Collections.Generic.Dictionary<string, System.DateTime>();
                }
                // Each dictionary entry is its own length-delimited record with field number 15.
                // The loop keeps reading entries while the next header carries the same number.
                num = source.FieldNumber;
                do
                {
                    System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, System.DateTime>> entries;
                    entries = dictionary;
                    System.Collections.Generic.KeyValuePair<string, System.DateTime> keyValuePair;
                    keyValuePair = default(System.Collections.Generic.KeyValuePair<string, System.DateTime>);
                    System.Collections.Generic.KeyValuePair<string, System.DateTime> dict;
                    dict = keyValuePair;
                    ProtoBuf.SubItemToken token3;
                    // StartSubItem limits the reader to the entry's bytes, so the nested Read
                    // cannot run into the next field. EndSubItem restores the outer limit.
                    token3 = ProtoBuf.ProtoReader.StartSubItem(source);
                    System.Collections.Generic.KeyValuePair<string, System.DateTime> kVP;
                    // Overload resolution on the KeyValuePair<string, DateTime> argument picks the
                    // entry reader. The default pair passed in only selects the overload; the
                    // decoded pair is returned.
                    kVP = Read(dict, source);
                    ProtoBuf.ProtoReader.EndSubItem(token3, source);
                    // Adding through ICollection<KeyValuePair> calls the dictionary's Add. A key
                    // that repeats in the stream, or that is already present in an existing
                    // dictionary, throws ArgumentException and stops the whole read.
                    entries.Add(kVP);
                }
                while (source.TryReadFieldHeader(num));
                // LastDeckRefreshSuggestedForHero is replaced only when the dictionary was created
                // here. Otherwise entries were added to the live dictionary.
                dictionary2 = ((object)dictionary2 == (object)dictionary) ? null : dictionary;
                if (dictionary2 != null)
                {
                    instance.LastDeckRefreshSuggestedForHero = dictionary2;
                }
                break;
            case 16:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData16 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData16, source);
                    instance = localData16;
                }
                // The roles are swapped as in field 2. dictionary2 is the working dictionary and
                // dictionary keeps the original reference for the check below.
                dictionary2 = instance.LastDeckRefreshedForHero;
                dictionary = dictionary2;
                if (dictionary2 == null)
                {
                    dictionary2 = new System.Collections.Generic.Dictionary<string, System.DateTime>();
                }
                num = source.FieldNumber;
                do
                {
                    System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, System.DateTime>> entries2;
                    // This follows the same per-entry pattern as field 16's twin, field 15, and
                    // has the same duplicate-key rule.
                    entries2 = dictionary2;
                    System.Collections.Generic.KeyValuePair<string, System.DateTime> keyValuePair2;
                    keyValuePair2 = default(System.Collections.Generic.KeyValuePair<string, System.DateTime>);
                    System.Collections.Generic.KeyValuePair<string, System.DateTime> dict2;
                    dict2 = keyValuePair2;
                    ProtoBuf.SubItemToken token4;
                    token4 = ProtoBuf.ProtoReader.StartSubItem(source);
                    System.Collections.Generic.KeyValuePair<string, System.DateTime> kVP2;
                    kVP2 = Read(dict2, source);
                    ProtoBuf.ProtoReader.EndSubItem(token4, source);
                    entries2.Add(kVP2);
                }
                while (source.TryReadFieldHeader(num));
                dictionary = ((object)dictionary == (object)dictionary2) ? null : dictionary2;
                if (dictionary != null)
                {
                    instance.LastDeckRefreshedForHero = dictionary;
                }
                break;
            case 17:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData17 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData17, source);
                    instance = localData17;
                }
                dateTime = ProtoBuf.BclHelpers.ReadDateTime(source);
                instance.LastReceivedNewCards = dateTime;
                break;
            case 18:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData18 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData18, source);
                    instance = localData18;
                }
                boolean = source.ReadBoolean();
                instance.SwrveHasEverBeenFullyInitialized = boolean;
                break;
            case 19:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData19 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData19, source);
                    instance = localData19;
                }
                // RecentDecks maps a faction to a pair of strings. Each entry is decoded by the
                // KeyValuePair<FactionType, KeyValuePair<string, string>> reader overload.
                System.Collections.Generic.Dictionary<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>> dictionary3;
                dictionary3 = instance.RecentDecks;
                System.Collections.Generic.Dictionary<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>> dictionary4;
                dictionary4 = dictionary3;
                if (dictionary3 == null)
                {
                    dictionary3 = new System.Collections.Generic.Dictionary<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>>();
                }
                num = source.FieldNumber;
                do
                {
                    System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>>> entries3;
                    entries3 = dictionary3;
                    System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>> keyValuePair3;
                    keyValuePair3 = default(System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>>);
                    System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>> dict3;
                    dict3 = keyValuePair3;
                    ProtoBuf.SubItemToken token5;
                    token5 = ProtoBuf.ProtoReader.StartSubItem(source);
                    System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>> kVP3;
                    kVP3 = Read(dict3, source);
                    ProtoBuf.ProtoReader.EndSubItem(token5, source);
                    // A faction key seen twice, or one already present, makes Add throw. So at
                    // most one entry per faction can be decoded.
                    entries3.Add(kVP3);
                }
                while (source.TryReadFieldHeader(num));
                dictionary4 = ((object)dictionary4 == (object)dictionary3) ? null : dictionary3;
                if (dictionary4 != null)
                {
                    instance.RecentDecks = dictionary4;
                }
                break;
            case 20:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData20 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData20, source);
                    instance = localData20;
                }
                // The enum is stored on the wire as a plain int32 and mapped through an explicit
                // switch rather than a cast. Only 0, 1 and 2 are accepted here. For example, a 1
                // yields Zombies.
                num = source.ReadInt32();
                switch (num)
                {
                case 0:
                    value = BravoNor.Engine.FactionType.Plants;
                    break;
                case 1:
                    value = BravoNor.Engine.FactionType.Zombies;
                    break;
                case 2:
                    value = BravoNor.Engine.FactionType.All;
                    break;
                default:
                    // Any other number, such as 3 or -1, throws. PvpFaction is therefore never
                    // assigned an undefined enum value.
                    source.ThrowEnumException(typeof(BravoNor.Engine.FactionType), num);
                    break;
                }
                // This runs only after a recognized value was mapped.
                instance.PvpFaction = value;
                break;
            case 21:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData21 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData21, source);
                    instance = localData21;
                }
                // num is reused here to hold the raw enum number rather than a field number.
                // Nothing later in this case needs the field number.
                num = source.ReadInt32();
                switch (num)
                {
                case 0:
                    value2 = BravoNor.Engine.PvpMode.None;
                    break;
                case 1:
                    value2 = BravoNor.Engine.PvpMode.Casual;
                    break;
                case 2:
                    value2 = BravoNor.Engine.PvpMode.Ranked;
                    break;
                case 3:
                    value2 = BravoNor.Engine.PvpMode.Challenge;
                    break;
                default:
                    // Wire values are fixed: 0 None, 1 Casual, 2 Ranked, 3 Challenge. An unknown
                    // mode aborts the read like an unknown faction does.
                    source.ThrowEnumException(typeof(BravoNor.Engine.PvpMode), num);
                    break;
                }
                instance.PvpMode = value2;
                break;
            case 22:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData22 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData22, source);
                    instance = localData22;
                }
                boolean = source.ReadBoolean();
                // Like the other boolean fields, this overwrites the current value. Fields absent
                // from the stream keep whatever the instance already had.
                instance.HasCompletedFtue = boolean;
                break;
            case 23:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData23 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData23, source);
                    instance = localData23;
                }
                System.Collections.Generic.List<BravoNor.Engine.Data.UnopenedBoosterPack> list3;
                // Booster packs are appended after any packs already in the list. Each pack is a
                // separate length-delimited record with field number 23.
                list3 = instance.UnopenedBoosterPacks;
                System.Collections.Generic.List<BravoNor.Engine.Data.UnopenedBoosterPack> list4;
                list4 = list3;
                if (list3 == null)
                {
                    list3 = new System.Collections.Generic.List<BravoNor.Engine.Data.UnopenedBoosterPack>();
                }
                num = source.FieldNumber;
                do
                {
                    System.Collections.Generic.List<BravoNor.Engine.Data.UnopenedBoosterPack> packs;
                    packs = list3;
                    ProtoBuf.SubItemToken token6;
                    token6 = ProtoBuf.ProtoReader.StartSubItem(source);
                    BravoNor.Engine.Data.UnopenedBoosterPack item;
                    // Passing null makes the pack reader build a fresh UnopenedBoosterPack for
                    // every record, so no two list items share an object.
                    item = Read((BravoNor.Engine.Data.UnopenedBoosterPack)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token6, source);
                    packs.Add(item);
                }
                while (source.TryReadFieldHeader(num));
                // The list is assigned back only when it was created here because the property was
                // null.
                list4 = ((object)list4 == (object)list3) ? null : list3;
                if (list4 != null)
                {
                    instance.UnopenedBoosterPacks = list4;
                }
                break;
            case 24:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData24 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData24, source);
                    instance = localData24;
                }
                // RecentDeckLists maps a faction to a list of string pairs. Each entry is decoded
                // by the matching KeyValuePair reader overload.
                System.Collections.Generic.Dictionary<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> dictionary5;
                dictionary5 = instance.RecentDeckLists;
                System.Collections.Generic.Dictionary<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> dictionary6;
                dictionary6 = dictionary5;
                if (dictionary5 == null)
                {
                    dictionary5 = new System.Collections.Generic.Dictionary<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>();
                }
                num = source.FieldNumber;
                do
                {
                    System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>> entries4;
                    entries4 = dictionary5;
                    System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> keyValuePair4;
                    keyValuePair4 = default(System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>);
                    System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> dict4;
                    dict4 = keyValuePair4;
                    ProtoBuf.SubItemToken token7;
                    token7 = ProtoBuf.ProtoReader.StartSubItem(source);
                    System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> kVP4;
                    kVP4 = Read(dict4, source);
                    ProtoBuf.ProtoReader.EndSubItem(token7, source);
                    // As with RecentDecks, a repeated or pre-existing faction key throws from Add.
                    entries4.Add(kVP4);
                }
                while (source.TryReadFieldHeader(num));
                dictionary6 = ((object)dictionary6 == (object)dictionary5) ? null : dictionary5;
                if (dictionary6 != null)
                {
                    instance.RecentDeckLists = dictionary6;
                }
                break;
            case 25:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData25 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData25, source);
                    instance = localData25;
                }
                // Only 0 and 1 are valid for this enum. Any other number throws before
                // PlayerDataLevel is touched.
                num = source.ReadInt32();
                switch (num)
                {
                case 0:
                    value3 = BravoNor.Engine.Data.PlayerDataLevel.None;
                    break;
                case 1:
                    value3 = BravoNor.Engine.Data.PlayerDataLevel.WorldWide;
                    break;
                default:
                    source.ThrowEnumException(typeof(BravoNor.Engine.Data.PlayerDataLevel), num);
                    break;
                }
                instance.PlayerDataLevel = value3;
                break;
            case 26:
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData26 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData26, source);
                    instance = localData26;
                }
                // As with field 11, a null string leaves LastKnownPvpMatchId unchanged.
                @string = source.ReadString();
                if (@string != null)
                {
                    instance.LastKnownPvpMatchId = @string;
                }
                break;
            default:
                // Even an unrecognized field creates the instance first, so a message made only of
                // unknown fields still returns an object.
                if (instance == null)
                {
                    BravoNor.Engine.Data.LocalData localData27 = new BravoNor.Engine.Data.LocalData();
                    ProtoBuf.ProtoReader.NoteObject(localData27, source);
                    instance = localData27;
                }
                // SkipField uses the header's wire type to step over the value. The fields after
                // it then decode normally.
                source.SkipField();
                break;
            }
        }
        // This handles a message with no fields at all, where the loop body never ran. The caller
        // still gets an object rather than null.
        if (instance == null)
        {
            BravoNor.Engine.Data.LocalData localData28 = new BravoNor.Engine.Data.LocalData();
            ProtoBuf.ProtoReader.NoteObject(localData28, source);
            instance = localData28;
        }
        return instance;
    }
    /// <summary>
    /// Encodes a CustomDeckList in field order: three optional strings (1 to 3), then one record
    /// per card (4). This is the layout that the CustomDeckList Read below accepts.
    /// </summary>
    private static void Write(BravoNor.Engine.Data.CustomDeckList instance, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact CustomDeckList type is accepted. A derived instance throws here instead
        // of being written with only its base fields.
        if (((object)instance).GetType() != typeof(BravoNor.Engine.Data.CustomDeckList))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Data.CustomDeckList), ((object)instance).GetType());
        }
        string deckName;
        deckName = instance.DeckName;
        // Null strings are omitted entirely. On reading, the missing field leaves the target
        // property as the new object's default.
        if (deckName != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(deckName, dest);
        }
        string deckFileName;
        deckFileName = instance.DeckFileName;
        if (deckFileName != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(deckFileName, dest);
        }
        string themeName;
        themeName = instance.ThemeName;
        if (themeName != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(themeName, dest);
        }
        System.Collections.Generic.List<int> cards;
        cards = instance.Cards;
        // Cards are written unpacked, each with its own field-4 Variant header. For example, [10,
        // 20] produces two records, 4:10 and 4:20. A null or empty list writes nothing.
        if (cards != null)
        {
            System.Collections.Generic.List<int>.Enumerator enumerator;
            // The List<int> enumerator is a struct. It is disposed in finally so disposal also
            // happens if a write throws partway through.
            enumerator = cards.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    int current;
                    current = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(current, dest);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
    }
    /// <summary>
    /// Decodes a CustomDeckList into the given instance, or a new one if null is passed. Strings
    /// overwrite their properties, card numbers are appended, unknown fields are skipped, and the
    /// result is never null.
    /// </summary>
    private static BravoNor.Engine.Data.CustomDeckList Read(BravoNor.Engine.Data.CustomDeckList instance, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            string @string;
            switch (field)
            {
            case 1:
                if (instance == null)
                {
                    BravoNor.Engine.Data.CustomDeckList customDeckList = new BravoNor.Engine.Data.CustomDeckList();
                    ProtoBuf.ProtoReader.NoteObject(customDeckList, source);
                    instance = customDeckList;
                }
                // A null string keeps the current DeckName. The same rule holds for DeckFileName
                // and ThemeName below.
                @string = source.ReadString();
                if (@string != null)
                {
                    instance.DeckName = @string;
                }
                break;
            case 2:
                if (instance == null)
                {
                    BravoNor.Engine.Data.CustomDeckList customDeckList2 = new BravoNor.Engine.Data.CustomDeckList();
                    ProtoBuf.ProtoReader.NoteObject(customDeckList2, source);
                    instance = customDeckList2;
                }
                @string = source.ReadString();
                if (@string != null)
                {
                    instance.DeckFileName = @string;
                }
                break;
            case 3:
                if (instance == null)
                {
                    BravoNor.Engine.Data.CustomDeckList customDeckList3 = new BravoNor.Engine.Data.CustomDeckList();
                    ProtoBuf.ProtoReader.NoteObject(customDeckList3, source);
                    instance = customDeckList3;
                }
                @string = source.ReadString();
                if (@string != null)
                {
                    instance.ThemeName = @string;
                }
                break;
            case 4:
                if (instance == null)
                {
                    BravoNor.Engine.Data.CustomDeckList customDeckList4 = new BravoNor.Engine.Data.CustomDeckList();
                    ProtoBuf.ProtoReader.NoteObject(customDeckList4, source);
                    instance = customDeckList4;
                }
                System.Collections.Generic.List<int> list;
                // Cards is a List, so repeated card numbers are all kept. They are appended after
                // any cards already on the instance.
                list = instance.Cards;
                System.Collections.Generic.List<int> list2;
                list2 = list;
                if (list == null)
                {
                    list = new System.Collections.Generic.List<int>();
                }
                // Both layouts are accepted, as with SeenCards. Write above always emits the
                // unpacked form, but a packed block in field 4 also decodes.
                if (source.WireType != ProtoBuf.WireType.String)
                {
                    int num;
                    num = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadInt32());
                    }
                    while (source.TryReadFieldHeader(num));
                }
                else
                {
                    ProtoBuf.SubItemToken token;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                    {
                        list.Add(source.ReadInt32());
                    }
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                }
                // Cards is replaced only when the list was created here because the property was
                // null.
                list2 = ((object)list2 == (object)list) ? null : list;
                if (list2 != null)
                {
                    instance.Cards = list2;
                }
                break;
            default:
                if (instance == null)
                {
                    BravoNor.Engine.Data.CustomDeckList customDeckList5 = new BravoNor.Engine.Data.CustomDeckList();
                    ProtoBuf.ProtoReader.NoteObject(customDeckList5, source);
                    instance = customDeckList5;
                }
                source.SkipField();
                break;
            }
        }
        // An empty message still produces a CustomDeckList with default values.
        if (instance == null)
        {
            BravoNor.Engine.Data.CustomDeckList customDeckList6 = new BravoNor.Engine.Data.CustomDeckList();
            ProtoBuf.ProtoReader.NoteObject(customDeckList6, source);
            instance = customDeckList6;
        }
        return instance;
    }
    /// <summary>
    /// Encodes the collection as one field-1 record per dictionary entry, in the dictionary's
    /// enumeration order. A null or empty dictionary writes no fields.
    /// </summary>
    private static void Write(BravoNor.Engine.Data.CustomDeckListCollection instance, ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(BravoNor.Engine.Data.CustomDeckListCollection))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Data.CustomDeckListCollection), ((object)instance).GetType());
        }
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>> customDecks;
        customDecks = instance.CustomDecks;
        if (customDecks != null)
        {
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>>.Enumerator enumerator;
            enumerator = customDecks.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>> current;
                    current = enumerator.Current;
                    // The String wire type marks the entry as length-delimited, which is what the
                    // Read below expects for field 1.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token;
                    // StartSubItem reserves room for the entry's length. EndSubItem fills it in
                    // once the nested Write has produced the key and list.
                    token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    // Overload resolution on the KeyValuePair<string, List<CustomDeckList>>
                    // argument picks the entry writer for the key and its list of decks.
                    Write(current, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
    }
    /// <summary>
    /// Decodes a CustomDeckListCollection, adding each field-1 entry to CustomDecks. The dictionary
    /// is created only if it is null, and the method never returns null.
    /// </summary>
    private static BravoNor.Engine.Data.CustomDeckListCollection Read(BravoNor.Engine.Data.CustomDeckListCollection instance, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1:
                if (instance == null)
                {
                    BravoNor.Engine.Data.CustomDeckListCollection customDeckListCollection = new BravoNor.Engine.Data.CustomDeckListCollection();
                    ProtoBuf.ProtoReader.NoteObject(customDeckListCollection, source);
                    instance = customDeckListCollection;
                }
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>> dictionary;
                dictionary = instance.CustomDecks;
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>> dictionary2;
                dictionary2 = dictionary;
                if (dictionary == null)
                {
                    dictionary = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>>();
                }
                int num;
                num = source.FieldNumber;
                do
                {
                    System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>>> entries;
                    entries = dictionary;
                    System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>> keyValuePair;
                    keyValuePair = default(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>>);
                    System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>> dict;
                    dict = keyValuePair;
                    ProtoBuf.SubItemToken token;
                    // Each entry's bytes are bounded by StartSubItem and EndSubItem, so the nested
                    // reader stops at that entry's end.
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>> kVP;
                    kVP = Read(dict, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // Dictionary Add through ICollection throws ArgumentException on a key already
                    // present. That includes keys left over in an existing CustomDecks dictionary.
                    entries.Add(kVP);
                }
                while (source.TryReadFieldHeader(num));
                // CustomDecks is assigned only if a new dictionary was made. Otherwise entries
                // went into the live dictionary.
                dictionary2 = ((object)dictionary2 == (object)dictionary) ? null : dictionary;
                if (dictionary2 != null)
                {
                    instance.CustomDecks = dictionary2;
                }
                break;
            default:
                if (instance == null)
                {
                    BravoNor.Engine.Data.CustomDeckListCollection customDeckListCollection2 = new BravoNor.Engine.Data.CustomDeckListCollection();
                    ProtoBuf.ProtoReader.NoteObject(customDeckListCollection2, source);
                    instance = customDeckListCollection2;
                }
                source.SkipField();
                break;
            }
        }
        // With no fields in the stream, a fresh CustomDeckListCollection is returned, and its
        // CustomDecks is whatever the constructor leaves.
        if (instance == null)
        {
            BravoNor.Engine.Data.CustomDeckListCollection customDeckListCollection3 = new BravoNor.Engine.Data.CustomDeckListCollection();
            ProtoBuf.ProtoReader.NoteObject(customDeckListCollection3, source);
            instance = customDeckListCollection3;
        }
        return instance;
    }
}
