/*
 * Builds a static lookup that turns CLR types into small integer keys for this protobuf-net
 * TypeModel subclass. The static constructor adds 298 entries in three groups. All 49 query-style
 * types, including EntityQuery, map to 217. All 170 component-style types, including Component,
 * map to 218. The remaining 79 types each get their own key, counting up by one from 219 to 297 in
 * the order they are added. The runtime runs this constructor before any static member of
 * BitSmasher is first touched, so knownTypes is fully filled before any code can read it.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Utilities;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class BitSmasher : TypeModel
{
    /// <summary>
    /// If any Add below throws, type initialization fails and every later use of BitSmasher raises
    /// TypeInitializationException. A single bad entry therefore breaks the whole model, not just
    /// one lookup.
    /// </summary>
    static BitSmasher()
    {
        // The capacity 298 equals the number of Add calls that follow, so the table is sized up
        // front and does not resize while it is filled. Adding or removing an entry without
        // changing this number still works, but the capacity is then off by that many.
        knownTypes = new Dictionary<Type, int>(298);
        // Dictionary.Add throws ArgumentException when the key is already present, so each type
        // may be listed only once. Many types sharing the value 217 is allowed because only the
        // keys must be unique. Example: looking up typeof(NotQuery) returns 217, the same as
        // typeof(CompositeQuery) or typeof(EntityQuery).
        knownTypes.Add(typeof(CompositeQuery), 217);
        knownTypes.Add(typeof(OnTerrainQuery), 217);
        knownTypes.Add(typeof(NotQuery), 217);
        knownTypes.Add(typeof(EffectSourceQuery), 217);
        knownTypes.Add(typeof(EffectEntityOwnerWillTriggerEffectsQuery), 217);
        knownTypes.Add(typeof(LaneWithoutFighterForPlayerQuery), 217);
        knownTypes.Add(typeof(OpponentQuery), 217);
        knownTypes.Add(typeof(SelfQuery), 217);
        knownTypes.Add(typeof(EffectEntityOwnerIsAliveQuery), 217);
        knownTypes.Add(typeof(HasComponentQuery), 217);
        knownTypes.Add(typeof(InLaneQuery), 217);
        knownTypes.Add(typeof(NullQuery), 217);
        knownTypes.Add(typeof(TargetQuery), 217);
        knownTypes.Add(typeof(ZeroHealthQuery), 217);
        knownTypes.Add(typeof(LaneOfIndexQuery), 217);
        knownTypes.Add(typeof(LacksComponentQuery), 217);
        knownTypes.Add(typeof(WillTriggerEffectsQuery), 217);
        knownTypes.Add(typeof(FighterQuery), 217);
        knownTypes.Add(typeof(IsTargetableInFieldOfPlayQuery), 217);
        knownTypes.Add(typeof(OpenLaneQuery), 217);
        knownTypes.Add(typeof(SubtypeQuery), 217);
        knownTypes.Add(typeof(CustomTagQuery), 217);
        knownTypes.Add(typeof(SameLaneQuery), 217);
        knownTypes.Add(typeof(InSameLaneQuery), 217);
        knownTypes.Add(typeof(SameLaneAsTargetQuery), 217);
        knownTypes.Add(typeof(KilledByMeQuery), 217);
        knownTypes.Add(typeof(InAdjacentLaneQuery), 217);
        knownTypes.Add(typeof(InFrontSameLaneQuery), 217);
        knownTypes.Add(typeof(BehindSameLaneQuery), 217);
        knownTypes.Add(typeof(InUnopposedLaneQuery), 217);
        knownTypes.Add(typeof(SourceQuery), 217);
        knownTypes.Add(typeof(AttackComparisonQuery), 217);
        knownTypes.Add(typeof(HealthComparisonQuery), 217);
        knownTypes.Add(typeof(SunCounterComparisonQuery), 217);
        knownTypes.Add(typeof(IsAliveQuery), 217);
        knownTypes.Add(typeof(InHandQuery), 217);
        knownTypes.Add(typeof(AdjacentLaneQuery), 217);
        knownTypes.Add(typeof(TrickQuery), 217);
        knownTypes.Add(typeof(InLaneSameAsLaneQuery), 217);
        knownTypes.Add(typeof(InLaneAdjacentToLaneQuery), 217);
        knownTypes.Add(typeof(DamageTakenComparisonQuery), 217);
        knownTypes.Add(typeof(PlayerWithEmptyDeckQuery), 217);
        knownTypes.Add(typeof(IsActiveQuery), 217);
        knownTypes.Add(typeof(WillTriggerOnDeathEffectsQuery), 217);
        knownTypes.Add(typeof(ModifiedAttackQuery), 217);
        knownTypes.Add(typeof(ModifiedHealthQuery), 217);
        knownTypes.Add(typeof(CompositeAllQuery), 217);
        knownTypes.Add(typeof(CompositeAnyQuery), 217);
        // From here on the value is 218. Entries with the same number need not be adjacent:
        // MarkerComponent here and Component further down both map to 218, so a lookup for either
        // returns that same key.
        knownTypes.Add(typeof(MarkerComponent), 218);
        knownTypes.Add(typeof(Condition), 218);
        knownTypes.Add(typeof(Lane), 218);
        knownTypes.Add(typeof(Terrain), 218);
        knownTypes.Add(typeof(DamageEffectDescriptor), 218);
        knownTypes.Add(typeof(ActiveTargets), 218);
        knownTypes.Add(typeof(Attack), 218);
        knownTypes.Add(typeof(EffectDescriptor), 218);
        knownTypes.Add(typeof(Card), 218);
        knownTypes.Add(typeof(Deck), 218);
        knownTypes.Add(typeof(DeckAssociation), 218);
        knownTypes.Add(typeof(DeckElement), 218);
        knownTypes.Add(typeof(DiscardPile), 218);
        knownTypes.Add(typeof(DiscardPileAssociation), 218);
        knownTypes.Add(typeof(DiscardPileElement), 218);
        knownTypes.Add(typeof(DrawConfig), 218);
        knownTypes.Add(typeof(EffectEntities), 218);
        knownTypes.Add(typeof(EffectEntity), 218);
        knownTypes.Add(typeof(EntityFilter), 218);
        knownTypes.Add(typeof(Hand), 218);
        knownTypes.Add(typeof(HandAssociation), 218);
        knownTypes.Add(typeof(HandElement), 218);
        knownTypes.Add(typeof(Health), 218);
        knownTypes.Add(typeof(Hero), 218);
        knownTypes.Add(typeof(LaneElement), 218);
        knownTypes.Add(typeof(OneTimeEffectZone), 218);
        knownTypes.Add(typeof(OneTimeEffectZoneElement), 218);
        knownTypes.Add(typeof(OrderedCardPool), 218);
        knownTypes.Add(typeof(Owner), 218);
        knownTypes.Add(typeof(SunCoins), 218);
        knownTypes.Add(typeof(SunCost), 218);
        knownTypes.Add(typeof(SunCounter), 218);
        knownTypes.Add(typeof(SuperBlocker), 218);
        knownTypes.Add(typeof(SuperpowerPool), 218);
        knownTypes.Add(typeof(SuperpowerPoolAssociation), 218);
        knownTypes.Add(typeof(Targets), 218);
        knownTypes.Add(typeof(TurnCounter), 218);
        knownTypes.Add(typeof(EffectEntitiesDescriptor), 218);
        knownTypes.Add(typeof(ScriptedPlay), 218);
        knownTypes.Add(typeof(OrderedScriptedPlays), 218);
        knownTypes.Add(typeof(Rarity), 218);
        knownTypes.Add(typeof(CreateLane), 218);
        knownTypes.Add(typeof(EffectEntityGrouping), 218);
        knownTypes.Add(typeof(MoveCardToTopOfDeck), 218);
        knownTypes.Add(typeof(ForcedSuperblock), 218);
        knownTypes.Add(typeof(Subtypes), 218);
        knownTypes.Add(typeof(Tags), 218);
        knownTypes.Add(typeof(GrantableAbility), 218);
        knownTypes.Add(typeof(Armor), 218);
        knownTypes.Add(typeof(LaneCombatHistory), 218);
        knownTypes.Add(typeof(LethalDamageList), 218);
        knownTypes.Add(typeof(PlayerIdData), 218);
        knownTypes.Add(typeof(SuperBlockHistory), 218);
        knownTypes.Add(typeof(MinHealthSource), 218);
        knownTypes.Add(typeof(EffectValueDescriptor), 218);
        knownTypes.Add(typeof(SplashDamage), 218);
        knownTypes.Add(typeof(Multiplier), 218);
        knownTypes.Add(typeof(DamageEffectRedirectorContext), 218);
        knownTypes.Add(typeof(ShowTriggeredIcon), 218);
        knownTypes.Add(typeof(TurnTimer), 218);
        knownTypes.Add(typeof(InLimbo), 218);
        knownTypes.Add(typeof(HeroHealthMultiplier), 218);
        knownTypes.Add(typeof(QueryMultiplier), 218);
        knownTypes.Add(typeof(TargetAttackMultiplier), 218);
        knownTypes.Add(typeof(TargetHealthMultiplier), 218);
        knownTypes.Add(typeof(SunGainedMultiplier), 218);
        knownTypes.Add(typeof(TargetAttackOrHealthMultiplier), 218);
        knownTypes.Add(typeof(Burst), 218);
        // WaterTerrain, GrassTerrain and HighgroundTerrain all map to 218, just like Terrain near
        // the top of this group. The number alone therefore cannot tell which of these types was
        // looked up.
        knownTypes.Add(typeof(WaterTerrain), 218);
        knownTypes.Add(typeof(Aquatic), 218);
        knownTypes.Add(typeof(Continuous), 218);
        knownTypes.Add(typeof(DestroyCardEffectDescriptor), 218);
        knownTypes.Add(typeof(DiscardFromPlayTrigger), 218);
        knownTypes.Add(typeof(ExtraAttackEffectDescriptor), 218);
        knownTypes.Add(typeof(FaceDown), 218);
        knownTypes.Add(typeof(GrassTerrain), 218);
        knownTypes.Add(typeof(HighgroundTerrain), 218);
        knownTypes.Add(typeof(MoveCardToLanesEffectDescriptor), 218);
        knownTypes.Add(typeof(Plants), 218);
        knownTypes.Add(typeof(Player), 218);
        knownTypes.Add(typeof(PlaysFaceDown), 218);
        knownTypes.Add(typeof(PlayTrigger), 218);
        knownTypes.Add(typeof(ReturnCardToPlayersDeckEffectDescriptor), 218);
        knownTypes.Add(typeof(RevealTrigger), 218);
        // This name is fully qualified so it resolves to the type in BravoNor.Engine.Components.
        knownTypes.Add(typeof(BravoNor.Engine.Components.Slowed), 218);
        knownTypes.Add(typeof(SlowEffectDescriptor), 218);
        knownTypes.Add(typeof(SuperpowerPoolElement), 218);
        knownTypes.Add(typeof(Surprise), 218);
        knownTypes.Add(typeof(TargetedEffectComponent), 218);
        knownTypes.Add(typeof(TargetsCardAndLaneComponent), 218);
        knownTypes.Add(typeof(Zombies), 218);
        knownTypes.Add(typeof(BravoNor.Engine.Components.Superpower), 218);
        knownTypes.Add(typeof(FreeSunCost), 218);
        knownTypes.Add(typeof(Teamup), 218);
        knownTypes.Add(typeof(TurnStartTrigger), 218);
        knownTypes.Add(typeof(ReturnToHandFromPlayEffectDescriptor), 218);
        knownTypes.Add(typeof(Unplayable), 218);
        knownTypes.Add(typeof(Mulligan), 218);
        knownTypes.Add(typeof(InitialDraw), 218);
        knownTypes.Add(typeof(DamageTrigger), 218);
        knownTypes.Add(typeof(DeadlyDamage), 218);
        knownTypes.Add(typeof(MarkedForDeath), 218);
        knownTypes.Add(typeof(LaneCombatEndTrigger), 218);
        knownTypes.Add(typeof(DrawCardTrigger), 218);
        knownTypes.Add(typeof(BuffTrigger), 218);
        knownTypes.Add(typeof(CreateInFront), 218);
        knownTypes.Add(typeof(SlowedTrigger), 218);
        knownTypes.Add(typeof(DestroyCardTrigger), 218);
        knownTypes.Add(typeof(ExtraAttackTrigger), 218);
        knownTypes.Add(typeof(HealTrigger), 218);
        knownTypes.Add(typeof(LaneCombatStartTrigger), 218);
        knownTypes.Add(typeof(CombatStartTrigger), 218);
        knownTypes.Add(typeof(CombatEndTrigger), 218);
        knownTypes.Add(typeof(Multishot), 218);
        knownTypes.Add(typeof(TriggeredThisTurn), 218);
        knownTypes.Add(typeof(OncePerTurnCondition), 218);
        knownTypes.Add(typeof(TurnIntoGravestoneEffectDescriptor), 218);
        knownTypes.Add(typeof(ShuffleGravestonesEffectDescriptor), 218);
        knownTypes.Add(typeof(SurprisePhaseStartTrigger), 218);
        knownTypes.Add(typeof(TriggeredThisGame), 218);
        knownTypes.Add(typeof(OncePerGameCondition), 218);
        knownTypes.Add(typeof(CanPlayFighterInSurprisePhase), 218);
        knownTypes.Add(typeof(DamageEffectRedirector), 218);
        knownTypes.Add(typeof(MoveTrigger), 218);
        knownTypes.Add(typeof(DiesWhenDrawingOnEmpyDeck), 218);
        knownTypes.Add(typeof(SuperBlockCard), 218);
        knownTypes.Add(typeof(TurnInterruptTimer), 218);
        knownTypes.Add(typeof(TimedTurns), 218);
        knownTypes.Add(typeof(Dead), 218);
        knownTypes.Add(typeof(Triggered), 218);
        knownTypes.Add(typeof(BoardAbility), 218);
        knownTypes.Add(typeof(PrimarySuperpower), 218);
        knownTypes.Add(typeof(RevealPhaseEndTrigger), 218);
        knownTypes.Add(typeof(RemovableEffectDescriptor), 218);
        knownTypes.Add(typeof(DrawCardEffectDescriptor), 218);
        knownTypes.Add(typeof(HealEffectDescriptor), 218);
        knownTypes.Add(typeof(AttackInLaneEffectDescriptor), 218);
        knownTypes.Add(typeof(GainSunEffectDescriptor), 218);
        knownTypes.Add(typeof(CreateCardEffectDescriptor), 218);
        knownTypes.Add(typeof(CreateCardFromSubsetEffectDescriptor), 218);
        knownTypes.Add(typeof(DrawCardFromSubsetEffectDescriptor), 218);
        knownTypes.Add(typeof(TransformIntoCardFromSubsetEffectDescriptor), 218);
        knownTypes.Add(typeof(ChargeBlockMeterEffectDescriptor), 218);
        knownTypes.Add(typeof(CreateCardInDeckEffectDescriptor), 218);
        knownTypes.Add(typeof(CanPlayFighterInSurprisePhaseEffectDescriptor), 218);
        knownTypes.Add(typeof(DamageEffectRedirectorDescriptor), 218);
        knownTypes.Add(typeof(BuffEffectDescriptor), 218);
        knownTypes.Add(typeof(GrantAbilityEffectDescriptor), 218);
        knownTypes.Add(typeof(ModifySunCostEffectDescriptor), 218);
        knownTypes.Add(typeof(DamageImmunity), 218);
        knownTypes.Add(typeof(Deadly), 218);
        knownTypes.Add(typeof(Frenzy), 218);
        knownTypes.Add(typeof(Truestrike), 218);
        knownTypes.Add(typeof(Strikethrough), 218);
        knownTypes.Add(typeof(Afterlife), 218);
        knownTypes.Add(typeof(MinHealth), 218);
        knownTypes.Add(typeof(TargetEntityFilter), 218);
        knownTypes.Add(typeof(TriggerSourceFilter), 218);
        knownTypes.Add(typeof(TriggerTargetFilter), 218);
        knownTypes.Add(typeof(SelfEntityFilter), 218);
        knownTypes.Add(typeof(SelfLaneEntityFilter), 218);
        knownTypes.Add(typeof(TargetLaneEntityFilter), 218);
        knownTypes.Add(typeof(PlayerInfoCondition), 218);
        knownTypes.Add(typeof(QueryEntityCondition), 218);
        knownTypes.Add(typeof(EffectValueCondition), 218);
        knownTypes.Add(typeof(PrimaryTargetFilter), 218);
        knownTypes.Add(typeof(SecondaryTargetFilter), 218);
        knownTypes.Add(typeof(PrimaryTargets), 218);
        knownTypes.Add(typeof(SecondaryTargets), 218);
        // EntityQuery sits after the component block but still maps to 217, joining the 48 query
        // entries at the top. The order of Add calls has no effect on what a lookup returns, so
        // its position here changes nothing.
        knownTypes.Add(typeof(EntityQuery), 217);
        // Component closes the 218 group at 170 entries. A new type added with 218 shares this
        // key. A type left out of the list has no entry at all, so a lookup for it finds nothing.
        knownTypes.Add(typeof(Component), 218);
        // From EntityModel onward every type gets a distinct value, each one more than the entry
        // before. EntityModel is 219, Entity is 220, and so on up to 297 for the last entry, 79
        // values in all. The next value after this unbroken run is 298.
        knownTypes.Add(typeof(EntityModel), 219);
        knownTypes.Add(typeof(Entity), 220);
        knownTypes.Add(typeof(ModifiableCounterGroup), 221);
        knownTypes.Add(typeof(IntModifier), 222);
        knownTypes.Add(typeof(ModifiableInt), 223);
        knownTypes.Add(typeof(SuperBlockTable), 224);
        knownTypes.Add(typeof(SuperBlockTableEntry), 225);
        // NodeWinLossRecord gets 226 here. It appears again below inside KeyValuePair<int,
        // NodeWinLossRecord>, which gets 283. The generic pair is a separate Type object, so it
        // needs its own entry and its own number.
        knownTypes.Add(typeof(NodeWinLossRecord), 226);
        knownTypes.Add(typeof(ProgressionNodeRecord), 227);
        knownTypes.Add(typeof(ProgressionData), 228);
        knownTypes.Add(typeof(SpkiHashCache), 229);
        knownTypes.Add(typeof(FunnelPersistence), 230);
        knownTypes.Add(typeof(UIBehaviorProgressPersistence), 231);
        knownTypes.Add(typeof(BoosterPackContents), 232);
        knownTypes.Add(typeof(UnopenedBoosterPack), 233);
        knownTypes.Add(typeof(PlayerInventory), 234);
        knownTypes.Add(typeof(User), 235);
        knownTypes.Add(typeof(LocalData), 236);
        knownTypes.Add(typeof(CustomDeckList), 237);
        knownTypes.Add(typeof(CustomDeckListCollection), 238);
        knownTypes.Add(typeof(PlayerDeck), 239);
        knownTypes.Add(typeof(PlayerDeckCollection), 240);
        knownTypes.Add(typeof(QuestEventProgression), 241);
        knownTypes.Add(typeof(ClientQuestData), 242);
        knownTypes.Add(typeof(QuestProgression), 243);
        knownTypes.Add(typeof(QuestProgress), 244);
        knownTypes.Add(typeof(PurchaseHistorySummary), 245);
        knownTypes.Add(typeof(PvpData), 246);
        // Each closed generic type is its own Type object. KeyValuePair<int, List<int>>,
        // KeyValuePair<int, bool> and KeyValuePair<int, int> share one generic definition but are
        // three separate keys with three values: 264, 267 and 269.
        knownTypes.Add(typeof(Play), 247);
        // This pair of EffectValue takes 268, while EffectValue by itself is added later with 281.
        // Both must be listed, because a lookup for the pair type never matches the entry for its
        // type argument.
        knownTypes.Add(typeof(GameCommandDto), 248);
        knownTypes.Add(typeof(CommandFailureResponseDto), 249);
        knownTypes.Add(typeof(CommandSuccessResponseDto), 250);
        knownTypes.Add(typeof(JoinGameWithTicketCommandDto), 251);
        knownTypes.Add(typeof(ClientPvpResponseDto), 252);
        knownTypes.Add(typeof(PvpConfig), 253);
        knownTypes.Add(typeof(RngSeedData), 254);
        knownTypes.Add(typeof(PlayerParameters), 255);
        knownTypes.Add(typeof(JoinRequestDto), 256);
        knownTypes.Add(typeof(JoinResponseDto), 257);
        knownTypes.Add(typeof(PlayerSelectionData), 258);
        knownTypes.Add(typeof(PvpEnvelopeMessage), 259);
        knownTypes.Add(typeof(CommitGemsPurchaseRequestDto), 260);
        knownTypes.Add(typeof(DeckResponseDto), 261);
        // Nested types are keyed by their own Type. typeof(InAdjacentLaneQuery.Direction) differs
        // from typeof(InAdjacentLaneQuery), which maps to 217 above, so the nested type gets 262.
        knownTypes.Add(typeof(InAdjacentLaneQuery.Direction), 262);
        knownTypes.Add(typeof(StatComparisonOperator), 263);
        knownTypes.Add(typeof(KeyValuePair<int, List<int>>), 264);
        knownTypes.Add(typeof(RarityValue), 265);
        knownTypes.Add(typeof(LaneType), 266);
        knownTypes.Add(typeof(KeyValuePair<int, bool>), 267);
        knownTypes.Add(typeof(KeyValuePair<EffectValue, EffectValue>), 268);
        knownTypes.Add(typeof(KeyValuePair<int, int>), 269);
        knownTypes.Add(typeof(FactionType), 270);
        knownTypes.Add(typeof(EffectDuration), 271);
        knownTypes.Add(typeof(ActivationTime), 272);
        knownTypes.Add(typeof(DeckPosition), 273);
        knownTypes.Add(typeof(GrantableAbilityType), 274);
        knownTypes.Add(typeof(TargetSelectionType), 275);
        knownTypes.Add(typeof(TargetScopeType), 276);
        knownTypes.Add(typeof(TargetScopeSortValue), 277);
        knownTypes.Add(typeof(TargetScopeSortMethod), 278);
        knownTypes.Add(typeof(AdditionalTargetType), 279);
        knownTypes.Add(typeof(QueryEntityConditionEvaluationType), 280);
        // EffectValue appears here with 281, after the pair at 268 that uses it. The order does
        // not matter, because every entry is in place before the constructor returns.
        knownTypes.Add(typeof(EffectValue), 281);
        // The second type argument is written with its namespace, so this entry is keyed on a pair
        // of Type and that exact Component type. A KeyValuePair with any other second type
        // argument is a different key and does not match 282.
        knownTypes.Add(typeof(KeyValuePair<Type, BravoNor.Engine.Component>), 282);
        knownTypes.Add(typeof(KeyValuePair<int, NodeWinLossRecord>), 283);
        knownTypes.Add(typeof(KeyValuePair<int, ProgressionNodeRecord>), 284);
        // KeyValuePair<string, string> at 285 and KeyValuePair<string, int> at 286 differ only in
        // their value type argument, which is enough to make them separate keys.
        knownTypes.Add(typeof(KeyValuePair<string, string>), 285);
        knownTypes.Add(typeof(KeyValuePair<string, int>), 286);
        knownTypes.Add(typeof(KeyValuePair<string, Dictionary<string, long>>), 287);
        knownTypes.Add(typeof(KeyValuePair<string, DateTime>), 288);
        // Generic arguments can nest. This key is KeyValuePair<FactionType, KeyValuePair<string,
        // string>>, mapping to 289. It is distinct from KeyValuePair<string, string> at 285, even
        // though that pair appears inside it.
        knownTypes.Add(typeof(KeyValuePair<FactionType, KeyValuePair<string, string>>), 289);
        knownTypes.Add(typeof(PvpMode), 290);
        // Wrapping the inner pair in a List changes the closed type. This entry is therefore
        // distinct from 289 above and gets its own value, 291.
        knownTypes.Add(typeof(KeyValuePair<FactionType, List<KeyValuePair<string, string>>>), 291);
        knownTypes.Add(typeof(PlayerDataLevel), 292);
        // The value type here is a List of CustomDeckList. So this pair, at 293, is a separate key
        // from CustomDeckList at 237 and from CustomDeckListCollection at 238.
        knownTypes.Add(typeof(KeyValuePair<string, List<CustomDeckList>>), 293);
        // QuestProgression.ProgressionState gets 294, while QuestProgression itself is listed
        // earlier with 243. An outer type and its nested type never share an entry.
        knownTypes.Add(typeof(QuestProgression.ProgressionState), 294);
        knownTypes.Add(typeof(PlayType), 295);
        // KeyValuePair<string, Dictionary<int, int>> at 296 and KeyValuePair<string,
        // Dictionary<string, long>> at 287 differ only in the dictionary's type arguments, and
        // that is enough to give them separate entries.
        knownTypes.Add(typeof(KeyValuePair<string, Dictionary<int, int>>), 296);
        // This is the 298th Add and takes 297, which matches the capacity given when the
        // dictionary was created. A new entry after it would be the 299th, going past that
        // capacity and causing one resize; following the run, it would take 298.
        knownTypes.Add(typeof(KeyValuePair<string, long>), 297);
    }
}
