public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Turns a numeric type key into a read. Keys 0 through 297 each have a case, and every case
    /// returns at once. Typed cases cast the Object value to one concrete type and pass it, with
    /// the same source reader, to the Read overload for that type; that overload's result is
    /// returned as an Object. The key alone picks the reader, and the value must match that choice.
    /// </summary>
    protected override System.Object Deserialize(System.Int32 key, System.Object value, ProtoBuf.ProtoReader source)
    {
        // Only the key is tested here; value and source go unchanged to whichever branch is taken.
        // Keys come in contiguous runs by namespace: 0–47 Queries, 48–216 Components, 217–220 the
        // root Engine namespace, 221–223 Components.Data, 224–225 Components again, 226–229 and
        // 233–245 Data, 230–231 and 255 Utilities, 246–254 and 256–260 Dtos. Key 232 and keys
        // 261–297 go to numbered helpers.
        switch (key)
        {
            case 0:
                // Example: key 0 with a CompositeQuery in value casts cleanly and runs
                // Read(CompositeQuery, source). Key 0 with a value not assignable to
                // CompositeQuery throws InvalidCastException here. The cast is the first argument,
                // so it is evaluated before the call and nothing is read from source.
                return Read((global::BravoNor.Engine.Queries.CompositeQuery)value, source);
            case 1:
                // The cast checks at run time that value is assignable to OnTerrainQuery. It also
                // fixes, at compile time, which Read overload is bound. An instance of a type
                // derived from OnTerrainQuery also passes the check and is read through this
                // case's overload, not one of its own.
                return Read((global::BravoNor.Engine.Queries.OnTerrainQuery)value, source);
            case 2:
                // If value is null, a cast to a reference type gives null, and the call still goes
                // ahead with a null first argument. If the named type were a struct, unboxing null
                // would throw NullReferenceException instead, again before any reader runs.
                return Read((global::BravoNor.Engine.Queries.NotQuery)value, source);
            case 3:
                // source is the caller's ProtoReader object, not a copy. Whatever the
                // EffectSourceQuery reader consumes moves the same reader the caller keeps using
                // after this method returns. A reader that stops early or reads too far shifts
                // every later read.
                return Read((global::BravoNor.Engine.Queries.EffectSourceQuery)value, source);
            case 4:
                // Each case body is a single return, so one call runs one reader and never goes on
                // to a later case. C# forbids falling through from one non-empty case into the
                // next, so a new case must also end in a return or other jump.
                return Read((global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery)value, source);
            case 5:
                // The key number and the type in each case must change together. If key 5 were
                // given to another type, a LaneWithoutFighterForPlayerQuery passed with key 5
                // would fail the new cast. Data tagged 5 would also be read by a different
                // overload.
                return Read((global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery)value, source);
            case 6:
                return Read((global::BravoNor.Engine.Queries.OpponentQuery)value, source);
            case 7:
                return Read((global::BravoNor.Engine.Queries.SelfQuery)value, source);
            case 8:
                return Read((global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery)value, source);
            case 9:
                return Read((global::BravoNor.Engine.Queries.HasComponentQuery)value, source);
            case 10:
                // InLaneQuery here, InLaneSameAsLaneQuery at 38 and InLaneAdjacentToLaneQuery at
                // 39 each have their own key, cast and overload. Similar names do not share a
                // reader, and a value tagged with a neighbour's key is checked against that
                // neighbour's type.
                return Read((global::BravoNor.Engine.Queries.InLaneQuery)value, source);
            case 11:
                // NullQuery at key 11 is an ordinary typed case: value is cast and read like any
                // other. The default branch is different and returns null without calling any
                // reader.
                return Read((global::BravoNor.Engine.Queries.NullQuery)value, source);
            case 12:
                return Read((global::BravoNor.Engine.Queries.TargetQuery)value, source);
            case 13:
                return Read((global::BravoNor.Engine.Queries.ZeroHealthQuery)value, source);
            case 14:
                return Read((global::BravoNor.Engine.Queries.LaneOfIndexQuery)value, source);
            case 15:
                return Read((global::BravoNor.Engine.Queries.LacksComponentQuery)value, source);
            case 16:
                return Read((global::BravoNor.Engine.Queries.WillTriggerEffectsQuery)value, source);
            case 17:
                return Read((global::BravoNor.Engine.Queries.FighterQuery)value, source);
            case 18:
                return Read((global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery)value, source);
            case 19:
                return Read((global::BravoNor.Engine.Queries.OpenLaneQuery)value, source);
            case 20:
                return Read((global::BravoNor.Engine.Queries.SubtypeQuery)value, source);
            case 21:
                return Read((global::BravoNor.Engine.Queries.CustomTagQuery)value, source);
            case 22:
                // The lane-position queries take keys 22 through 29, with KilledByMeQuery at 25
                // among them. Keys are listed in number order, not name order. C# rejects a
                // duplicate case label, so a new type needs a key no other case uses.
                return Read((global::BravoNor.Engine.Queries.SameLaneQuery)value, source);
            case 23:
                return Read((global::BravoNor.Engine.Queries.InSameLaneQuery)value, source);
            case 24:
                return Read((global::BravoNor.Engine.Queries.SameLaneAsTargetQuery)value, source);
            case 25:
                return Read((global::BravoNor.Engine.Queries.KilledByMeQuery)value, source);
            case 26:
                return Read((global::BravoNor.Engine.Queries.InAdjacentLaneQuery)value, source);
            case 27:
                return Read((global::BravoNor.Engine.Queries.InFrontSameLaneQuery)value, source);
            case 28:
                return Read((global::BravoNor.Engine.Queries.BehindSameLaneQuery)value, source);
            case 29:
                return Read((global::BravoNor.Engine.Queries.InUnopposedLaneQuery)value, source);
            case 30:
                return Read((global::BravoNor.Engine.Queries.SourceQuery)value, source);
            case 31:
                // The comparison queries are spread out: AttackComparison at 31, HealthComparison
                // at 32, SunCounterComparison at 33 and DamageTakenComparison at 40. For example,
                // key 32 with a HealthComparisonQuery runs Read(HealthComparisonQuery, source).
                // The same object under key 31 fails the AttackComparisonQuery cast unless it is
                // assignable to that type.
                return Read((global::BravoNor.Engine.Queries.AttackComparisonQuery)value, source);
            case 32:
                return Read((global::BravoNor.Engine.Queries.HealthComparisonQuery)value, source);
            case 33:
                return Read((global::BravoNor.Engine.Queries.SunCounterComparisonQuery)value, source);
            case 34:
                return Read((global::BravoNor.Engine.Queries.IsAliveQuery)value, source);
            case 35:
                return Read((global::BravoNor.Engine.Queries.InHandQuery)value, source);
            case 36:
                return Read((global::BravoNor.Engine.Queries.AdjacentLaneQuery)value, source);
            case 37:
                return Read((global::BravoNor.Engine.Queries.TrickQuery)value, source);
            case 38:
                return Read((global::BravoNor.Engine.Queries.InLaneSameAsLaneQuery)value, source);
            case 39:
                return Read((global::BravoNor.Engine.Queries.InLaneAdjacentToLaneQuery)value, source);
            case 40:
                return Read((global::BravoNor.Engine.Queries.DamageTakenComparisonQuery)value, source);
            case 41:
                return Read((global::BravoNor.Engine.Queries.PlayerWithEmptyDeckQuery)value, source);
            case 42:
                return Read((global::BravoNor.Engine.Queries.IsActiveQuery)value, source);
            case 43:
                return Read((global::BravoNor.Engine.Queries.WillTriggerOnDeathEffectsQuery)value, source);
            case 44:
                return Read((global::BravoNor.Engine.Queries.ModifiedAttackQuery)value, source);
            case 45:
                return Read((global::BravoNor.Engine.Queries.ModifiedHealthQuery)value, source);
            case 46:
                // CompositeAllQuery at 46 and CompositeAnyQuery at 47 have keys apart from
                // CompositeQuery at 0. Under 46 or 47 their own overloads run. The overload bound
                // under key 0 is CompositeQuery's, whatever the runtime type of value.
                return Read((global::BravoNor.Engine.Queries.CompositeAllQuery)value, source);
            case 47:
                return Read((global::BravoNor.Engine.Queries.CompositeAnyQuery)value, source);
            case 48:
                // Key 48 starts the Components run, which goes without a gap to 216. Stepping from
                // key 47 to 48 moves from Queries.CompositeAnyQuery to Components.MarkerComponent,
                // so key ranges, not type names, mark where one namespace ends.
                return Read((global::BravoNor.Engine.Components.MarkerComponent)value, source);
            case 49:
                return Read((global::BravoNor.Engine.Components.Condition)value, source);
            case 50:
                return Read((global::BravoNor.Engine.Components.Lane)value, source);
            case 51:
                return Read((global::BravoNor.Engine.Components.Terrain)value, source);
            case 52:
                // DamageEffectDescriptor at 52 and EffectDescriptor at 55 are separate cases. So
                // are the other descriptor types, such as EffectEntitiesDescriptor at 85 and
                // EffectValueDescriptor at 102. A descriptor is read by the overload for the key
                // it arrives with.
                return Read((global::BravoNor.Engine.Components.DamageEffectDescriptor)value, source);
            case 53:
                return Read((global::BravoNor.Engine.Components.ActiveTargets)value, source);
            case 54:
                return Read((global::BravoNor.Engine.Components.Attack)value, source);
            case 55:
                return Read((global::BravoNor.Engine.Components.EffectDescriptor)value, source);
            case 56:
                return Read((global::BravoNor.Engine.Components.Card)value, source);
            case 57:
                // Deck, DeckAssociation and DeckElement take keys 57–59. DiscardPile and its two
                // partners take 60–62, and Hand and its two take 67–69. Each of the nine types has
                // its own key. For example, key 61 binds Read(DiscardPileAssociation, source) and
                // accepts only a value assignable to that type.
                return Read((global::BravoNor.Engine.Components.Deck)value, source);
            case 58:
                return Read((global::BravoNor.Engine.Components.DeckAssociation)value, source);
            case 59:
                return Read((global::BravoNor.Engine.Components.DeckElement)value, source);
            case 60:
                return Read((global::BravoNor.Engine.Components.DiscardPile)value, source);
            case 61:
                return Read((global::BravoNor.Engine.Components.DiscardPileAssociation)value, source);
            case 62:
                return Read((global::BravoNor.Engine.Components.DiscardPileElement)value, source);
            case 63:
                return Read((global::BravoNor.Engine.Components.DrawConfig)value, source);
            case 64:
                return Read((global::BravoNor.Engine.Components.EffectEntities)value, source);
            case 65:
                return Read((global::BravoNor.Engine.Components.EffectEntity)value, source);
            case 66:
                return Read((global::BravoNor.Engine.Components.EntityFilter)value, source);
            case 67:
                return Read((global::BravoNor.Engine.Components.Hand)value, source);
            case 68:
                return Read((global::BravoNor.Engine.Components.HandAssociation)value, source);
            case 69:
                return Read((global::BravoNor.Engine.Components.HandElement)value, source);
            case 70:
                return Read((global::BravoNor.Engine.Components.Health)value, source);
            case 71:
                return Read((global::BravoNor.Engine.Components.Hero)value, source);
            case 72:
                // LaneElement at 72 is far from Lane at 50, and CreateLane is at 89. Related types
                // are not kept in one numeric block.
                return Read((global::BravoNor.Engine.Components.LaneElement)value, source);
            case 73:
                return Read((global::BravoNor.Engine.Components.OneTimeEffectZone)value, source);
            case 74:
                return Read((global::BravoNor.Engine.Components.OneTimeEffectZoneElement)value, source);
            case 75:
                return Read((global::BravoNor.Engine.Components.OrderedCardPool)value, source);
            case 76:
                return Read((global::BravoNor.Engine.Components.Owner)value, source);
            case 77:
                // SunCoins, SunCost and SunCounter take 77–79, and FreeSunCost is at 140. A cast
                // to one of them does not accept the others unless one is assignable to another.
                return Read((global::BravoNor.Engine.Components.SunCoins)value, source);
            case 78:
                return Read((global::BravoNor.Engine.Components.SunCost)value, source);
            case 79:
                return Read((global::BravoNor.Engine.Components.SunCounter)value, source);
            case 80:
                return Read((global::BravoNor.Engine.Components.SuperBlocker)value, source);
            case 81:
                return Read((global::BravoNor.Engine.Components.SuperpowerPool)value, source);
            case 82:
                return Read((global::BravoNor.Engine.Components.SuperpowerPoolAssociation)value, source);
            case 83:
                return Read((global::BravoNor.Engine.Components.Targets)value, source);
            case 84:
                return Read((global::BravoNor.Engine.Components.TurnCounter)value, source);
            case 85:
                return Read((global::BravoNor.Engine.Components.EffectEntitiesDescriptor)value, source);
            case 86:
                return Read((global::BravoNor.Engine.Components.ScriptedPlay)value, source);
            case 87:
                // ScriptedPlay at 86 and OrderedScriptedPlays at 87 are adjacent but separate.
                // OrderedCardPool is at 75. Each call reads one object of the type for its key;
                // this method never reads a run of items or loops over source.
                return Read((global::BravoNor.Engine.Components.OrderedScriptedPlays)value, source);
            case 88:
                return Read((global::BravoNor.Engine.Components.Rarity)value, source);
            case 89:
                return Read((global::BravoNor.Engine.Components.CreateLane)value, source);
            case 90:
                return Read((global::BravoNor.Engine.Components.EffectEntityGrouping)value, source);
            case 91:
                return Read((global::BravoNor.Engine.Components.MoveCardToTopOfDeck)value, source);
            case 92:
                return Read((global::BravoNor.Engine.Components.ForcedSuperblock)value, source);
            case 93:
                return Read((global::BravoNor.Engine.Components.Subtypes)value, source);
            case 94:
                return Read((global::BravoNor.Engine.Components.Tags)value, source);
            case 95:
                return Read((global::BravoNor.Engine.Components.GrantableAbility)value, source);
            case 96:
                return Read((global::BravoNor.Engine.Components.Armor)value, source);
            case 97:
                return Read((global::BravoNor.Engine.Components.LaneCombatHistory)value, source);
            case 98:
                return Read((global::BravoNor.Engine.Components.LethalDamageList)value, source);
            case 99:
                return Read((global::BravoNor.Engine.Components.PlayerIdData)value, source);
            case 100:
                return Read((global::BravoNor.Engine.Components.SuperBlockHistory)value, source);
            case 101:
                return Read((global::BravoNor.Engine.Components.MinHealthSource)value, source);
            case 102:
                return Read((global::BravoNor.Engine.Components.EffectValueDescriptor)value, source);
            case 103:
                return Read((global::BravoNor.Engine.Components.SplashDamage)value, source);
            case 104:
                // Multiplier has key 104, and HeroHealthMultiplier through
                // TargetAttackOrHealthMultiplier take 109–114. Key 104 always binds Multiplier's
                // overload. A value of some type assignable to Multiplier would pass here, but it
                // would be read only as a Multiplier.
                return Read((global::BravoNor.Engine.Components.Multiplier)value, source);
            case 105:
                return Read((global::BravoNor.Engine.Components.DamageEffectRedirectorContext)value, source);
            case 106:
                return Read((global::BravoNor.Engine.Components.ShowTriggeredIcon)value, source);
            case 107:
                // TurnTimer at 107, TurnInterruptTimer at 174 and TimedTurns at 175 are read
                // separately. A change to one of these readers does not affect the cases of the
                // other two.
                return Read((global::BravoNor.Engine.Components.TurnTimer)value, source);
            case 108:
                return Read((global::BravoNor.Engine.Components.InLimbo)value, source);
            case 109:
                return Read((global::BravoNor.Engine.Components.HeroHealthMultiplier)value, source);
            case 110:
                return Read((global::BravoNor.Engine.Components.QueryMultiplier)value, source);
            case 111:
                return Read((global::BravoNor.Engine.Components.TargetAttackMultiplier)value, source);
            case 112:
                return Read((global::BravoNor.Engine.Components.TargetHealthMultiplier)value, source);
            case 113:
                return Read((global::BravoNor.Engine.Components.SunGainedMultiplier)value, source);
            case 114:
                return Read((global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier)value, source);
            case 115:
                return Read((global::BravoNor.Engine.Components.Burst)value, source);
            case 116:
                return Read((global::BravoNor.Engine.Components.WaterTerrain)value, source);
            case 117:
                // WaterTerrain at 116, GrassTerrain at 123 and HighgroundTerrain at 124 have their
                // own keys, apart from Terrain at 51. Which overload runs depends on the key
                // passed in, not on the runtime type found in value.
                return Read((global::BravoNor.Engine.Components.Aquatic)value, source);
            case 118:
                return Read((global::BravoNor.Engine.Components.Continuous)value, source);
            case 119:
                return Read((global::BravoNor.Engine.Components.DestroyCardEffectDescriptor)value, source);
            case 120:
                return Read((global::BravoNor.Engine.Components.DiscardFromPlayTrigger)value, source);
            case 121:
                return Read((global::BravoNor.Engine.Components.ExtraAttackEffectDescriptor)value, source);
            case 122:
                return Read((global::BravoNor.Engine.Components.FaceDown)value, source);
            case 123:
                return Read((global::BravoNor.Engine.Components.GrassTerrain)value, source);
            case 124:
                return Read((global::BravoNor.Engine.Components.HighgroundTerrain)value, source);
            case 125:
                return Read((global::BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor)value, source);
            case 126:
                return Read((global::BravoNor.Engine.Components.Plants)value, source);
            case 127:
                return Read((global::BravoNor.Engine.Components.Player)value, source);
            case 128:
                return Read((global::BravoNor.Engine.Components.PlaysFaceDown)value, source);
            case 129:
                return Read((global::BravoNor.Engine.Components.PlayTrigger)value, source);
            case 130:
                return Read((global::BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor)value, source);
            case 131:
                return Read((global::BravoNor.Engine.Components.RevealTrigger)value, source);
            case 132:
                return Read((global::BravoNor.Engine.Components.Slowed)value, source);
            case 133:
                return Read((global::BravoNor.Engine.Components.SlowEffectDescriptor)value, source);
            case 134:
                return Read((global::BravoNor.Engine.Components.SuperpowerPoolElement)value, source);
            case 135:
                return Read((global::BravoNor.Engine.Components.Surprise)value, source);
            case 136:
                return Read((global::BravoNor.Engine.Components.TargetedEffectComponent)value, source);
            case 137:
                return Read((global::BravoNor.Engine.Components.TargetsCardAndLaneComponent)value, source);
            case 138:
                return Read((global::BravoNor.Engine.Components.Zombies)value, source);
            case 139:
                return Read((global::BravoNor.Engine.Components.Superpower)value, source);
            case 140:
                return Read((global::BravoNor.Engine.Components.FreeSunCost)value, source);
            case 141:
                return Read((global::BravoNor.Engine.Components.Teamup)value, source);
            case 142:
                return Read((global::BravoNor.Engine.Components.TurnStartTrigger)value, source);
            case 143:
                return Read((global::BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor)value, source);
            case 144:
                return Read((global::BravoNor.Engine.Components.Unplayable)value, source);
            case 145:
                // Unplayable, Mulligan and InitialDraw take keys 144, 145 and 146 in a row.
                return Read((global::BravoNor.Engine.Components.Mulligan)value, source);
            case 146:
                return Read((global::BravoNor.Engine.Components.InitialDraw)value, source);
            case 147:
                return Read((global::BravoNor.Engine.Components.DamageTrigger)value, source);
            case 148:
                return Read((global::BravoNor.Engine.Components.DeadlyDamage)value, source);
            case 149:
                return Read((global::BravoNor.Engine.Components.MarkedForDeath)value, source);
            case 150:
                return Read((global::BravoNor.Engine.Components.LaneCombatEndTrigger)value, source);
            case 151:
                return Read((global::BravoNor.Engine.Components.DrawCardTrigger)value, source);
            case 152:
                // The trigger component types are spread across this run: PlayTrigger 129,
                // RevealTrigger 131, TurnStartTrigger 142, DamageTrigger 147, LaneCombatEndTrigger
                // 150, DrawCardTrigger 151, BuffTrigger 152 and more. Each one is a separate typed
                // case.
                return Read((global::BravoNor.Engine.Components.BuffTrigger)value, source);
            case 153:
                return Read((global::BravoNor.Engine.Components.CreateInFront)value, source);
            case 154:
                return Read((global::BravoNor.Engine.Components.SlowedTrigger)value, source);
            case 155:
                return Read((global::BravoNor.Engine.Components.DestroyCardTrigger)value, source);
            case 156:
                return Read((global::BravoNor.Engine.Components.ExtraAttackTrigger)value, source);
            case 157:
                return Read((global::BravoNor.Engine.Components.HealTrigger)value, source);
            case 158:
                return Read((global::BravoNor.Engine.Components.LaneCombatStartTrigger)value, source);
            case 159:
                return Read((global::BravoNor.Engine.Components.CombatStartTrigger)value, source);
            case 160:
                return Read((global::BravoNor.Engine.Components.CombatEndTrigger)value, source);
            case 161:
                return Read((global::BravoNor.Engine.Components.Multishot)value, source);
            case 162:
                return Read((global::BravoNor.Engine.Components.TriggeredThisTurn)value, source);
            case 163:
                // TriggeredThisTurn at 162 sits next to OncePerTurnCondition at 163.
                // TriggeredThisGame at 167 sits next to OncePerGameCondition at 168. The two pairs
                // have the same layout, but each of the four types has its own key.
                return Read((global::BravoNor.Engine.Components.OncePerTurnCondition)value, source);
            case 164:
                return Read((global::BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor)value, source);
            case 165:
                return Read((global::BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor)value, source);
            case 166:
                return Read((global::BravoNor.Engine.Components.SurprisePhaseStartTrigger)value, source);
            case 167:
                return Read((global::BravoNor.Engine.Components.TriggeredThisGame)value, source);
            case 168:
                return Read((global::BravoNor.Engine.Components.OncePerGameCondition)value, source);
            case 169:
                return Read((global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhase)value, source);
            case 170:
                return Read((global::BravoNor.Engine.Components.DamageEffectRedirector)value, source);
            case 171:
                return Read((global::BravoNor.Engine.Components.MoveTrigger)value, source);
            case 172:
                return Read((global::BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck)value, source);
            case 173:
                return Read((global::BravoNor.Engine.Components.SuperBlockCard)value, source);
            case 174:
                return Read((global::BravoNor.Engine.Components.TurnInterruptTimer)value, source);
            case 175:
                return Read((global::BravoNor.Engine.Components.TimedTurns)value, source);
            case 176:
                return Read((global::BravoNor.Engine.Components.Dead)value, source);
            case 177:
                return Read((global::BravoNor.Engine.Components.Triggered)value, source);
            case 178:
                return Read((global::BravoNor.Engine.Components.BoardAbility)value, source);
            case 179:
                return Read((global::BravoNor.Engine.Components.PrimarySuperpower)value, source);
            case 180:
                return Read((global::BravoNor.Engine.Components.RevealPhaseEndTrigger)value, source);
            case 181:
                return Read((global::BravoNor.Engine.Components.RemovableEffectDescriptor)value, source);
            case 182:
                // The effect descriptor readers from RemovableEffectDescriptor at 181 to
                // ModifySunCostEffectDescriptor at 196 form an unbroken run of sixteen keys. Each
                // one casts to its own descriptor type.
                return Read((global::BravoNor.Engine.Components.DrawCardEffectDescriptor)value, source);
            case 183:
                return Read((global::BravoNor.Engine.Components.HealEffectDescriptor)value, source);
            case 184:
                return Read((global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor)value, source);
            case 185:
                return Read((global::BravoNor.Engine.Components.GainSunEffectDescriptor)value, source);
            case 186:
                return Read((global::BravoNor.Engine.Components.CreateCardEffectDescriptor)value, source);
            case 187:
                return Read((global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor)value, source);
            case 188:
                return Read((global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor)value, source);
            case 189:
                return Read((global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor)value, source);
            case 190:
                return Read((global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor)value, source);
            case 191:
                return Read((global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor)value, source);
            case 192:
                return Read((global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor)value, source);
            case 193:
                return Read((global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor)value, source);
            case 194:
                return Read((global::BravoNor.Engine.Components.BuffEffectDescriptor)value, source);
            case 195:
                return Read((global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor)value, source);
            case 196:
                return Read((global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor)value, source);
            case 197:
                return Read((global::BravoNor.Engine.Components.DamageImmunity)value, source);
            case 198:
                return Read((global::BravoNor.Engine.Components.Deadly)value, source);
            case 199:
                return Read((global::BravoNor.Engine.Components.Frenzy)value, source);
            case 200:
                // DamageImmunity through Afterlife take keys 197–202, and MinHealth takes 203.
                // MinHealthSource, at 101, is a separate case.
                return Read((global::BravoNor.Engine.Components.Truestrike)value, source);
            case 201:
                return Read((global::BravoNor.Engine.Components.Strikethrough)value, source);
            case 202:
                return Read((global::BravoNor.Engine.Components.Afterlife)value, source);
            case 203:
                return Read((global::BravoNor.Engine.Components.MinHealth)value, source);
            case 204:
                return Read((global::BravoNor.Engine.Components.TargetEntityFilter)value, source);
            case 205:
                return Read((global::BravoNor.Engine.Components.TriggerSourceFilter)value, source);
            case 206:
                return Read((global::BravoNor.Engine.Components.TriggerTargetFilter)value, source);
            case 207:
                return Read((global::BravoNor.Engine.Components.SelfEntityFilter)value, source);
            case 208:
                return Read((global::BravoNor.Engine.Components.SelfLaneEntityFilter)value, source);
            case 209:
                // The filter types take 204–209 and then 213–214, with the three condition types
                // at 210–212 between them. PrimaryTargets and SecondaryTargets follow at 215 and
                // 216. Targets at 83 and ActiveTargets at 53 are separate earlier keys.
                return Read((global::BravoNor.Engine.Components.TargetLaneEntityFilter)value, source);
            case 210:
                return Read((global::BravoNor.Engine.Components.PlayerInfoCondition)value, source);
            case 211:
                return Read((global::BravoNor.Engine.Components.QueryEntityCondition)value, source);
            case 212:
                return Read((global::BravoNor.Engine.Components.EffectValueCondition)value, source);
            case 213:
                return Read((global::BravoNor.Engine.Components.PrimaryTargetFilter)value, source);
            case 214:
                return Read((global::BravoNor.Engine.Components.SecondaryTargetFilter)value, source);
            case 215:
                return Read((global::BravoNor.Engine.Components.PrimaryTargets)value, source);
            case 216:
                return Read((global::BravoNor.Engine.Components.SecondaryTargets)value, source);
            case 217:
                return Read((global::BravoNor.Engine.EntityQuery)value, source);
            case 218:
                // Key 218 always binds Read(Component, source). If value holds an instance of a
                // class derived from Component, it passes the cast but is still read through
                // Component's overload. The key, not the object, decides the reader.
                return Read((global::BravoNor.Engine.Component)value, source);
            case 219:
                return Read((global::BravoNor.Engine.EntityModel)value, source);
            case 220:
                return Read((global::BravoNor.Engine.Entity)value, source);
            case 221:
                // Keys 221–223 are the Components.Data types ModifiableCounterGroup, IntModifier
                // and ModifiableInt. Keys 224 and 225 then return to the Components namespace, so
                // a namespace can appear in more than one key run.
                return Read((global::BravoNor.Engine.Components.Data.ModifiableCounterGroup)value, source);
            case 222:
                return Read((global::BravoNor.Engine.Components.Data.IntModifier)value, source);
            case 223:
                return Read((global::BravoNor.Engine.Components.Data.ModifiableInt)value, source);
            case 224:
                return Read((global::BravoNor.Engine.Components.SuperBlockTable)value, source);
            case 225:
                return Read((global::BravoNor.Engine.Components.SuperBlockTableEntry)value, source);
            case 226:
                // The Data namespace starts at 226 and runs to 229. After it come two Utilities
                // types at 230–231 and the helper at 232, and then Data resumes at 233.
                return Read((global::BravoNor.Engine.Data.NodeWinLossRecord)value, source);
            case 227:
                return Read((global::BravoNor.Engine.Data.ProgressionNodeRecord)value, source);
            case 228:
                return Read((global::BravoNor.Engine.Data.ProgressionData)value, source);
            case 229:
                return Read((global::BravoNor.Engine.Data.SpkiHashCache)value, source);
            case 230:
                return Read((global::BravoNor.Engine.Utilities.FunnelPersistence)value, source);
            case 231:
                return Read((global::BravoNor.Engine.Utilities.UIBehaviorProgressPersistence)value, source);
            // Key 232 is the only key below 261 without a typed Read call. The untyped value goes
            // straight to _232, so no cast happens here and any type check is left to
            // that helper. Keys 231 and 233 on either side are typed, so this applies to this one
            // key only.
            case 232:
                return _232(value, source);
            case 233:
                // Typed reads resume at 233 and run in the Data namespace without a gap to 245,
                // from UnopenedBoosterPack to PurchaseHistorySummary.
                return Read((global::BravoNor.Engine.Data.UnopenedBoosterPack)value, source);
            case 234:
                return Read((global::BravoNor.Engine.Data.PlayerInventory)value, source);
            case 235:
                return Read((global::BravoNor.Engine.Data.User)value, source);
            case 236:
                return Read((global::BravoNor.Engine.Data.LocalData)value, source);
            case 237:
                return Read((global::BravoNor.Engine.Data.CustomDeckList)value, source);
            case 238:
                return Read((global::BravoNor.Engine.Data.CustomDeckListCollection)value, source);
            case 239:
                return Read((global::BravoNor.Engine.Data.PlayerDeck)value, source);
            case 240:
                return Read((global::BravoNor.Engine.Data.PlayerDeckCollection)value, source);
            case 241:
                return Read((global::BravoNor.Engine.Data.QuestEventProgression)value, source);
            case 242:
                return Read((global::BravoNor.Engine.Data.ClientQuestData)value, source);
            case 243:
                return Read((global::BravoNor.Engine.Data.QuestProgression)value, source);
            case 244:
                return Read((global::BravoNor.Engine.Data.QuestProgress)value, source);
            case 245:
                return Read((global::BravoNor.Engine.Data.PurchaseHistorySummary)value, source);
            case 246:
                // Key 246 starts the Dtos run. It goes from PvpData to RngSeedData at 254.
                // Utilities.PlayerParameters then takes 255 before Dtos resumes at 256–260.
                return Read((global::BravoNor.Engine.Dtos.PvpData)value, source);
            case 247:
                return Read((global::BravoNor.Engine.Dtos.Play)value, source);
            case 248:
                return Read((global::BravoNor.Engine.Dtos.GameCommandDto)value, source);
            case 249:
                // CommandFailureResponseDto at 249 and CommandSuccessResponseDto at 250 have
                // separate keys. For example, a CommandSuccessResponseDto passed with key 249
                // fails the cast unless it is assignable to CommandFailureResponseDto.
                return Read((global::BravoNor.Engine.Dtos.CommandFailureResponseDto)value, source);
            case 250:
                return Read((global::BravoNor.Engine.Dtos.CommandSuccessResponseDto)value, source);
            case 251:
                return Read((global::BravoNor.Engine.Dtos.JoinGameWithTicketCommandDto)value, source);
            case 252:
                return Read((global::BravoNor.Engine.Dtos.ClientPvpResponseDto)value, source);
            case 253:
                return Read((global::BravoNor.Engine.Dtos.PvpConfig)value, source);
            case 254:
                return Read((global::BravoNor.Engine.Dtos.RngSeedData)value, source);
            case 255:
                return Read((global::BravoNor.Engine.Utilities.PlayerParameters)value, source);
            case 256:
                return Read((global::BravoNor.Engine.Dtos.JoinRequestDto)value, source);
            case 257:
                return Read((global::BravoNor.Engine.Dtos.JoinResponseDto)value, source);
            case 258:
                return Read((global::BravoNor.Engine.Dtos.PlayerSelectionData)value, source);
            case 259:
                return Read((global::BravoNor.Engine.Dtos.PvpEnvelopeMessage)value, source);
            case 260:
                // CommitGemsPurchaseRequestDto at 260 is the last typed case. Typed cases cover
                // 0–231 and 233–260, which is 232 plus 28, so 260 keys in all.
                return Read((global::BravoNor.Engine.Dtos.CommitGemsPurchaseRequestDto)value, source);
            case 261:
                // From here to 297, key k calls the helper named _k with the raw Object value and
                // the same source; for example, key 270 calls _270. No cast is made in this method
                // for these 37 keys, so any type check or overload choice happens inside each
                // helper.
                return _261(value, source);
            case 262:
                return _262(value, source);
            case 263:
                return _263(value, source);
            case 264:
                return _264(value, source);
            case 265:
                return _265(value, source);
            case 266:
                return _266(value, source);
            case 267:
                return _267(value, source);
            case 268:
                return _268(value, source);
            case 269:
                return _269(value, source);
            case 270:
                return _270(value, source);
            case 271:
                return _271(value, source);
            case 272:
                return _272(value, source);
            case 273:
                return _273(value, source);
            case 274:
                return _274(value, source);
            case 275:
                return _275(value, source);
            case 276:
                return _276(value, source);
            case 277:
                return _277(value, source);
            case 278:
                return _278(value, source);
            case 279:
                // The helper numbers follow the keys with no gaps from _261 to _297, so the key
                // alone shows which helper runs. A new helper key placed here must keep its case
                // label and the helper it calls in step.
                return _279(value, source);
            case 280:
                return _280(value, source);
            case 281:
                return _281(value, source);
            case 282:
                return _282(value, source);
            case 283:
                return _283(value, source);
            case 284:
                return _284(value, source);
            case 285:
                return _285(value, source);
            case 286:
                return _286(value, source);
            case 287:
                return _287(value, source);
            case 288:
                return _288(value, source);
            case 289:
                return _289(value, source);
            case 290:
                return _290(value, source);
            case 291:
                return _291(value, source);
            case 292:
                return _292(value, source);
            case 293:
                return _293(value, source);
            case 294:
                return _294(value, source);
            case 295:
                return _295(value, source);
            case 296:
                return _296(value, source);
            case 297:
                return _297(value, source);
            default:
                // Any key below 0 or above 297 ends here. It returns null without calling a
                // reader, so source is left where the caller had it. With 260 typed keys and 38
                // helper keys, the switch handles 298 keys. A new type gets its own case above;
                // otherwise its key silently returns null.
                return null;
        }
    }
}
