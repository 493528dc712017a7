public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// When value is non-null it is cast back to BoosterPackContents and handed, with the same
    /// reader, to the Read overload for that type. When value is null, default(BoosterPackContents)
    /// is passed instead, so Read always gets a typed argument. Its result comes back boxed as
    /// object. A non-null value of some other type makes the cast throw InvalidCastException before
    /// the reader is touched.
    /// </summary>
    internal static object _232(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Data.BoosterPackContents)value, reader); } else { return Read(default(BravoNor.Engine.Data.BoosterPackContents), reader); } }
    /// <summary>
    /// Which Read overload runs is fixed at compile time by the type named in the cast and in
    /// default(...), so those two type names must match each other and the type this helper is
    /// meant to deserialize. Changing either one would send DeckResponseDto input to a different
    /// overload.
    /// </summary>
    internal static object _261(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Dtos.DeckResponseDto)value, reader); } else { return Read(default(BravoNor.Engine.Dtos.DeckResponseDto), reader); } }
    /// <summary>
    /// For a nested enum like Direction, the null branch passes the enum's zero value. A C# enum
    /// can hold zero even when no member is declared with that value.
    /// </summary>
    internal static object _262(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction)value, reader); } else { return Read(default(BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction), reader); } }
    internal static object _263(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Queries.StatComparisonOperator)value, reader); } else { return Read(default(BravoNor.Engine.Queries.StatComparisonOperator), reader); } }
    /// <summary>
    /// KeyValuePair is a struct, so the null branch still passes a real pair: Key is 0 and Value is
    /// default(List&lt;int&gt;), which is null, not an empty list.
    /// </summary>
    internal static object _264(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<int>>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<int>>), reader); } }
    internal static object _265(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Components.RarityValue)value, reader); } else { return Read(default(BravoNor.Engine.Components.RarityValue), reader); } }
    internal static object _266(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Components.LaneType)value, reader); } else { return Read(default(BravoNor.Engine.Components.LaneType), reader); } }
    /// <summary>
    /// Example: a null argument reaches Read as the pair (0, false), the defaults of int and bool.
    /// </summary>
    internal static object _267(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<int, bool>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<int, bool>), reader); } }
    /// <summary>
    /// In the null case both Key and Value are default(EffectValue), so they start out equal,
    /// whatever kind of type EffectValue is.
    /// </summary>
    internal static object _268(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<BravoNor.Engine.Effects.EffectValue, BravoNor.Engine.Effects.EffectValue>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<BravoNor.Engine.Effects.EffectValue, BravoNor.Engine.Effects.EffectValue>), reader); } }
    /// <summary>
    /// Passing null here reaches Read with the same argument as passing a boxed new
    /// KeyValuePair&lt;int, int&gt;(0, 0). Read therefore cannot tell the two calls apart.
    /// </summary>
    internal static object _269(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<int, int>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<int, int>), reader); } }
    /// <summary>
    /// FactionType is also used as a key in the pair helpers further down, so this single-value
    /// helper and those pair helpers all depend on the same FactionType Read behaviour.
    /// </summary>
    internal static object _270(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.FactionType)value, reader); } else { return Read(default(BravoNor.Engine.FactionType), reader); } }
    internal static object _271(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Effects.EffectDuration)value, reader); } else { return Read(default(BravoNor.Engine.Effects.EffectDuration), reader); } }
    internal static object _272(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Components.Data.ActivationTime)value, reader); } else { return Read(default(BravoNor.Engine.Components.Data.ActivationTime), reader); } }
    internal static object _273(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Effects.DeckPosition)value, reader); } else { return Read(default(BravoNor.Engine.Effects.DeckPosition), reader); } }
    internal static object _274(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Components.GrantableAbilityType)value, reader); } else { return Read(default(BravoNor.Engine.Components.GrantableAbilityType), reader); } }
    internal static object _275(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Components.TargetSelectionType)value, reader); } else { return Read(default(BravoNor.Engine.Components.TargetSelectionType), reader); } }
    internal static object _276(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Components.TargetScopeType)value, reader); } else { return Read(default(BravoNor.Engine.Components.TargetScopeType), reader); } }
    internal static object _277(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Components.TargetScopeSortValue)value, reader); } else { return Read(default(BravoNor.Engine.Components.TargetScopeSortValue), reader); } }
    internal static object _278(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Components.TargetScopeSortMethod)value, reader); } else { return Read(default(BravoNor.Engine.Components.TargetScopeSortMethod), reader); } }
    internal static object _279(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Components.AdditionalTargetType)value, reader); } else { return Read(default(BravoNor.Engine.Components.AdditionalTargetType), reader); } }
    /// <summary>
    /// Each helper here repeats the same branch, so callers can pass null uniformly whether the
    /// target type is an enum, a struct or a pair.
    /// </summary>
    internal static object _280(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Components.QueryEntityConditionEvaluationType)value, reader); } else { return Read(default(BravoNor.Engine.Components.QueryEntityConditionEvaluationType), reader); } }
    /// <summary>
    /// default(EffectValue) is used here, which is the same default both halves of the EffectValue
    /// pair helper above receive in their null case.
    /// </summary>
    internal static object _281(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Effects.EffectValue)value, reader); } else { return Read(default(BravoNor.Engine.Effects.EffectValue), reader); } }
    /// <summary>
    /// For the null case the key is a null System.Type and the value is default(Component). Read
    /// receives a pair with no usable type key.
    /// </summary>
    internal static object _282(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<System.Type, BravoNor.Engine.Component>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<System.Type, BravoNor.Engine.Component>), reader); } }
    internal static object _283(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<int, BravoNor.Engine.Data.NodeWinLossRecord>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<int, BravoNor.Engine.Data.NodeWinLossRecord>), reader); } }
    internal static object _284(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<int, BravoNor.Engine.Data.ProgressionNodeRecord>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<int, BravoNor.Engine.Data.ProgressionNodeRecord>), reader); } }
    /// <summary>
    /// The default string pair has null in both Key and Value, not empty strings. Code that reads
    /// the result should not assume non-null text.
    /// </summary>
    internal static object _285(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<string, string>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<string, string>), reader); } }
    internal static object _286(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<string, int>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<string, int>), reader); } }
    /// <summary>
    /// The value half of this pair is a Dictionary&lt;string, long&gt;, so the null case passes a
    /// null dictionary rather than an empty one.
    /// </summary>
    internal static object _287(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, long>>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, long>>), reader); } }
    /// <summary>
    /// The default pair here has a null string key and DateTime.MinValue as its value, because
    /// DateTime is a struct whose default is its minimum.
    /// </summary>
    internal static object _288(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<string, System.DateTime>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<string, System.DateTime>), reader); } }
    /// <summary>
    /// The defaults nest: a null argument becomes a pair whose key is FactionType's zero value and
    /// whose value is an inner pair with two null strings.
    /// </summary>
    internal static object _289(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>>), reader); } }
    internal static object _290(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.PvpMode)value, reader); } else { return Read(default(BravoNor.Engine.PvpMode), reader); } }
    /// <summary>
    /// Unlike the pair helper just above, the value here is a list of string pairs. The null branch
    /// gives a null list, not a list holding one default pair.
    /// </summary>
    internal static object _291(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>), reader); } }
    internal static object _292(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Data.PlayerDataLevel)value, reader); } else { return Read(default(BravoNor.Engine.Data.PlayerDataLevel), reader); } }
    /// <summary>
    /// The value is a List&lt;CustomDeckList&gt;, so the default pair carries a null key and a null
    /// list.
    /// </summary>
    internal static object _293(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>>), reader); } }
    /// <summary>
    /// ProgressionState is nested inside QuestProgression. The cast must name the nested type in
    /// full so that the overload for that nested type is chosen.
    /// </summary>
    internal static object _294(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Data.QuestProgression.ProgressionState)value, reader); } else { return Read(default(BravoNor.Engine.Data.QuestProgression.ProgressionState), reader); } }
    internal static object _295(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((BravoNor.Engine.Dtos.PlayType)value, reader); } else { return Read(default(BravoNor.Engine.Dtos.PlayType), reader); } }
    /// <summary>
    /// As with the other collection-valued pairs, the default here holds a null key and a null
    /// Dictionary&lt;int, int&gt;.
    /// </summary>
    internal static object _296(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<int, int>>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<int, int>>), reader); } }
    /// <summary>
    /// For KeyValuePair&lt;string, long&gt;, the null case passes a null key and the value 0L.
    /// </summary>
    internal static object _297(object value, ProtoBuf.ProtoReader reader) { if (value != null) { return Read((System.Collections.Generic.KeyValuePair<string, long>)value, reader); } else { return Read(default(System.Collections.Generic.KeyValuePair<string, long>), reader); } }
    /// <summary>
    /// The constructor body is empty, so creating an instance runs only the ProtoBuf.Meta.TypeModel
    /// base constructor. Because the class is sealed, no subclass can add setup of its own.
    /// </summary>
    public BitSmasher() { }
}
