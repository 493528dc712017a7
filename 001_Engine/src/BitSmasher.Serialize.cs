/*
 * Serializes values for a protobuf-net TypeModel. The overridden Serialize takes an integer key
 * and a boxed value, casts the value to the single type tied to that key, and passes it with the
 * ProtoWriter to the Write overload for that type. The mapping is one flat switch over the
 * contiguous keys 0 through 297, one type per key, and no state is kept between calls. The first
 * cases cover types named as queries, the middle ones cover components, game data and message
 * types, and the last ones cover enum-like types and closed KeyValuePair types. A key outside that
 * range writes nothing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Utilities;

public sealed partial class BitSmasher : TypeModel
{
	/// <summary>
	/// protobuf-net calls this with a key for the value's type, and the key alone decides what
	/// happens, so key and value must agree. The cast also fixes which Write overload the compiler
	/// binds, based on the cast's static type rather than the runtime type of value. If value is a
	/// more specific type than the one named for its key, it is still written through that key's
	/// overload. The same dest is handed to every overload unchanged, so the chosen Write decides
	/// everything that lands in the stream.
	/// </summary>
	protected override void Serialize(int key, object value, ProtoWriter dest)
	{
		// There is no default section. A key below 0 or above 297 matches no case, so control
		// falls out of the switch and the method returns having written nothing to dest. The
		// caller gets no exception in that case.
		switch(key)
		{
		// Keys 0 through 47 all cast to types whose names end in Query. Each key here stands for
		// one concrete query type, so a new query type needs a new key and a new case, not reuse
		// of an existing one.
		case 0:
			// For a reference-type target like this one, a null value passes the cast and reaches
			// Write as null. A non-null value that is not a CompositeQuery, or derived from it,
			// throws InvalidCastException before dest is touched.
			Write((CompositeQuery)value, dest);
			// Every case section ends in return. C# does not allow one section to fall into the
			// next, and each return ends the call right after the single Write, so at most one
			// overload ever runs per call.
			return;
		case 1:
			Write((OnTerrainQuery)value, dest);
			return;
		case 2:
			Write((NotQuery)value, dest);
			return;
		case 3:
			Write((EffectSourceQuery)value, dest);
			return;
		case 4:
			Write((EffectEntityOwnerWillTriggerEffectsQuery)value, dest);
			return;
		case 5:
			Write((LaneWithoutFighterForPlayerQuery)value, dest);
			return;
		case 6:
			Write((OpponentQuery)value, dest);
			return;
		case 7:
			Write((SelfQuery)value, dest);
			return;
		case 8:
			Write((EffectEntityOwnerIsAliveQuery)value, dest);
			return;
		case 9:
			Write((HasComponentQuery)value, dest);
			return;
		case 10:
			Write((InLaneQuery)value, dest);
			return;
		case 11:
			Write((NullQuery)value, dest);
			return;
		case 12:
			Write((TargetQuery)value, dest);
			return;
		case 13:
			Write((ZeroHealthQuery)value, dest);
			return;
		case 14:
			Write((LaneOfIndexQuery)value, dest);
			return;
		case 15:
			Write((LacksComponentQuery)value, dest);
			return;
		case 16:
			Write((WillTriggerEffectsQuery)value, dest);
			return;
		case 17:
			Write((FighterQuery)value, dest);
			return;
		case 18:
			Write((IsTargetableInFieldOfPlayQuery)value, dest);
			return;
		case 19:
			Write((OpenLaneQuery)value, dest);
			return;
		case 20:
			Write((SubtypeQuery)value, dest);
			return;
		case 21:
			Write((CustomTagQuery)value, dest);
			return;
		case 22:
			Write((SameLaneQuery)value, dest);
			return;
		case 23:
			Write((InSameLaneQuery)value, dest);
			return;
		case 24:
			Write((SameLaneAsTargetQuery)value, dest);
			return;
		case 25:
			Write((KilledByMeQuery)value, dest);
			return;
		case 26:
			Write((InAdjacentLaneQuery)value, dest);
			return;
		case 27:
			Write((InFrontSameLaneQuery)value, dest);
			return;
		case 28:
			Write((BehindSameLaneQuery)value, dest);
			return;
		case 29:
			Write((InUnopposedLaneQuery)value, dest);
			return;
		case 30:
			Write((SourceQuery)value, dest);
			return;
		case 31:
			Write((AttackComparisonQuery)value, dest);
			return;
		case 32:
			Write((HealthComparisonQuery)value, dest);
			return;
		case 33:
			Write((SunCounterComparisonQuery)value, dest);
			return;
		case 34:
			Write((IsAliveQuery)value, dest);
			return;
		case 35:
			Write((InHandQuery)value, dest);
			return;
		case 36:
			Write((AdjacentLaneQuery)value, dest);
			return;
		case 37:
			Write((TrickQuery)value, dest);
			return;
		case 38:
			Write((InLaneSameAsLaneQuery)value, dest);
			return;
		case 39:
			Write((InLaneAdjacentToLaneQuery)value, dest);
			return;
		case 40:
			Write((DamageTakenComparisonQuery)value, dest);
			return;
		case 41:
			Write((PlayerWithEmptyDeckQuery)value, dest);
			return;
		case 42:
			Write((IsActiveQuery)value, dest);
			return;
		case 43:
			Write((WillTriggerOnDeathEffectsQuery)value, dest);
			return;
		case 44:
			Write((ModifiedAttackQuery)value, dest);
			return;
		case 45:
			Write((ModifiedHealthQuery)value, dest);
			return;
		case 46:
			// Keys 46 and 47 are separate types from CompositeQuery at key 0. A value of one of
			// these types written under key 0 would either be rejected by the cast or serialized
			// through the CompositeQuery overload, depending on how the types are related.
			Write((CompositeAllQuery)value, dest);
			return;
		case 47:
			Write((CompositeAnyQuery)value, dest);
			return;
		case 48:
			// From key 48 on, the cases move to component, descriptor, trigger and data types. The
			// same rule holds: the key picks exactly one cast and one overload.
			Write((MarkerComponent)value, dest);
			return;
		case 49:
			Write((Condition)value, dest);
			return;
		case 50:
			Write((Lane)value, dest);
			return;
		case 51:
			Write((Terrain)value, dest);
			return;
		case 52:
			Write((DamageEffectDescriptor)value, dest);
			return;
		case 53:
			Write((ActiveTargets)value, dest);
			return;
		case 54:
			Write((Attack)value, dest);
			return;
		case 55:
			Write((EffectDescriptor)value, dest);
			return;
		case 56:
			Write((Card)value, dest);
			return;
		case 57:
			Write((Deck)value, dest);
			return;
		case 58:
			Write((DeckAssociation)value, dest);
			return;
		case 59:
			Write((DeckElement)value, dest);
			return;
		case 60:
			Write((DiscardPile)value, dest);
			return;
		case 61:
			Write((DiscardPileAssociation)value, dest);
			return;
		case 62:
			Write((DiscardPileElement)value, dest);
			return;
		case 63:
			Write((DrawConfig)value, dest);
			return;
		case 64:
			Write((EffectEntities)value, dest);
			return;
		case 65:
			Write((EffectEntity)value, dest);
			return;
		case 66:
			Write((EntityFilter)value, dest);
			return;
		case 67:
			Write((Hand)value, dest);
			return;
		case 68:
			Write((HandAssociation)value, dest);
			return;
		case 69:
			Write((HandElement)value, dest);
			return;
		case 70:
			Write((Health)value, dest);
			return;
		case 71:
			Write((Hero)value, dest);
			return;
		case 72:
			Write((LaneElement)value, dest);
			return;
		case 73:
			Write((OneTimeEffectZone)value, dest);
			return;
		case 74:
			Write((OneTimeEffectZoneElement)value, dest);
			return;
		case 75:
			Write((OrderedCardPool)value, dest);
			return;
		case 76:
			Write((Owner)value, dest);
			return;
		case 77:
			Write((SunCoins)value, dest);
			return;
		case 78:
			Write((SunCost)value, dest);
			return;
		case 79:
			Write((SunCounter)value, dest);
			return;
		case 80:
			Write((SuperBlocker)value, dest);
			return;
		case 81:
			Write((SuperpowerPool)value, dest);
			return;
		case 82:
			Write((SuperpowerPoolAssociation)value, dest);
			return;
		case 83:
			Write((Targets)value, dest);
			return;
		case 84:
			Write((TurnCounter)value, dest);
			return;
		case 85:
			Write((EffectEntitiesDescriptor)value, dest);
			return;
		case 86:
			Write((ScriptedPlay)value, dest);
			return;
		case 87:
			Write((OrderedScriptedPlays)value, dest);
			return;
		case 88:
			Write((Rarity)value, dest);
			return;
		case 89:
			Write((CreateLane)value, dest);
			return;
		case 90:
			Write((EffectEntityGrouping)value, dest);
			return;
		case 91:
			Write((MoveCardToTopOfDeck)value, dest);
			return;
		case 92:
			Write((ForcedSuperblock)value, dest);
			return;
		case 93:
			Write((Subtypes)value, dest);
			return;
		case 94:
			Write((Tags)value, dest);
			return;
		case 95:
			Write((GrantableAbility)value, dest);
			return;
		case 96:
			Write((Armor)value, dest);
			return;
		case 97:
			Write((LaneCombatHistory)value, dest);
			return;
		case 98:
			Write((LethalDamageList)value, dest);
			return;
		case 99:
			Write((PlayerIdData)value, dest);
			return;
		case 100:
			Write((SuperBlockHistory)value, dest);
			return;
		case 101:
			Write((MinHealthSource)value, dest);
			return;
		case 102:
			Write((EffectValueDescriptor)value, dest);
			return;
		case 103:
			Write((SplashDamage)value, dest);
			return;
		case 104:
			Write((Multiplier)value, dest);
			return;
		case 105:
			Write((DamageEffectRedirectorContext)value, dest);
			return;
		case 106:
			Write((ShowTriggeredIcon)value, dest);
			return;
		case 107:
			Write((TurnTimer)value, dest);
			return;
		case 108:
			Write((InLimbo)value, dest);
			return;
		case 109:
			Write((HeroHealthMultiplier)value, dest);
			return;
		case 110:
			Write((QueryMultiplier)value, dest);
			return;
		case 111:
			Write((TargetAttackMultiplier)value, dest);
			return;
		case 112:
			Write((TargetHealthMultiplier)value, dest);
			return;
		case 113:
			Write((SunGainedMultiplier)value, dest);
			return;
		case 114:
			Write((TargetAttackOrHealthMultiplier)value, dest);
			return;
		case 115:
			Write((Burst)value, dest);
			return;
		case 116:
			Write((WaterTerrain)value, dest);
			return;
		case 117:
			Write((Aquatic)value, dest);
			return;
		case 118:
			Write((Continuous)value, dest);
			return;
		case 119:
			Write((DestroyCardEffectDescriptor)value, dest);
			return;
		case 120:
			Write((DiscardFromPlayTrigger)value, dest);
			return;
		case 121:
			Write((ExtraAttackEffectDescriptor)value, dest);
			return;
		case 122:
			Write((FaceDown)value, dest);
			return;
		case 123:
			Write((GrassTerrain)value, dest);
			return;
		case 124:
			Write((HighgroundTerrain)value, dest);
			return;
		case 125:
			Write((MoveCardToLanesEffectDescriptor)value, dest);
			return;
		case 126:
			Write((Plants)value, dest);
			return;
		case 127:
			// Several neighbouring keys, such as 126, 127 and 138, cast to short single-word
			// types. Only the key distinguishes them here, so the key-to-type pairing must match
			// the key the model hands out for each type.
			Write((Player)value, dest);
			return;
		case 128:
			Write((PlaysFaceDown)value, dest);
			return;
		case 129:
			Write((PlayTrigger)value, dest);
			return;
		case 130:
			Write((ReturnCardToPlayersDeckEffectDescriptor)value, dest);
			return;
		case 131:
			Write((RevealTrigger)value, dest);
			return;
		case 132:
			Write((Slowed)value, dest);
			return;
		case 133:
			Write((SlowEffectDescriptor)value, dest);
			return;
		case 134:
			Write((SuperpowerPoolElement)value, dest);
			return;
		case 135:
			Write((Surprise)value, dest);
			return;
		case 136:
			Write((TargetedEffectComponent)value, dest);
			return;
		case 137:
			Write((TargetsCardAndLaneComponent)value, dest);
			return;
		case 138:
			Write((Zombies)value, dest);
			return;
		case 139:
			Write((Superpower)value, dest);
			return;
		case 140:
			Write((FreeSunCost)value, dest);
			return;
		case 141:
			Write((Teamup)value, dest);
			return;
		case 142:
			Write((TurnStartTrigger)value, dest);
			return;
		case 143:
			Write((ReturnToHandFromPlayEffectDescriptor)value, dest);
			return;
		case 144:
			Write((Unplayable)value, dest);
			return;
		case 145:
			Write((Mulligan)value, dest);
			return;
		case 146:
			Write((InitialDraw)value, dest);
			return;
		case 147:
			Write((DamageTrigger)value, dest);
			return;
		case 148:
			Write((DeadlyDamage)value, dest);
			return;
		case 149:
			Write((MarkedForDeath)value, dest);
			return;
		case 150:
			Write((LaneCombatEndTrigger)value, dest);
			return;
		case 151:
			Write((DrawCardTrigger)value, dest);
			return;
		case 152:
			Write((BuffTrigger)value, dest);
			return;
		case 153:
			Write((CreateInFront)value, dest);
			return;
		case 154:
			Write((SlowedTrigger)value, dest);
			return;
		case 155:
			Write((DestroyCardTrigger)value, dest);
			return;
		case 156:
			Write((ExtraAttackTrigger)value, dest);
			return;
		case 157:
			Write((HealTrigger)value, dest);
			return;
		case 158:
			Write((LaneCombatStartTrigger)value, dest);
			return;
		case 159:
			Write((CombatStartTrigger)value, dest);
			return;
		case 160:
			Write((CombatEndTrigger)value, dest);
			return;
		case 161:
			Write((Multishot)value, dest);
			return;
		case 162:
			Write((TriggeredThisTurn)value, dest);
			return;
		case 163:
			Write((OncePerTurnCondition)value, dest);
			return;
		case 164:
			Write((TurnIntoGravestoneEffectDescriptor)value, dest);
			return;
		case 165:
			Write((ShuffleGravestonesEffectDescriptor)value, dest);
			return;
		case 166:
			Write((SurprisePhaseStartTrigger)value, dest);
			return;
		case 167:
			Write((TriggeredThisGame)value, dest);
			return;
		case 168:
			Write((OncePerGameCondition)value, dest);
			return;
		case 169:
			Write((CanPlayFighterInSurprisePhase)value, dest);
			return;
		case 170:
			Write((DamageEffectRedirector)value, dest);
			return;
		case 171:
			Write((MoveTrigger)value, dest);
			return;
		case 172:
			Write((DiesWhenDrawingOnEmpyDeck)value, dest);
			return;
		case 173:
			Write((SuperBlockCard)value, dest);
			return;
		case 174:
			Write((TurnInterruptTimer)value, dest);
			return;
		case 175:
			Write((TimedTurns)value, dest);
			return;
		case 176:
			Write((Dead)value, dest);
			return;
		case 177:
			Write((Triggered)value, dest);
			return;
		case 178:
			Write((BoardAbility)value, dest);
			return;
		case 179:
			Write((PrimarySuperpower)value, dest);
			return;
		case 180:
			Write((RevealPhaseEndTrigger)value, dest);
			return;
		case 181:
			Write((RemovableEffectDescriptor)value, dest);
			return;
		case 182:
			Write((DrawCardEffectDescriptor)value, dest);
			return;
		case 183:
			Write((HealEffectDescriptor)value, dest);
			return;
		case 184:
			Write((AttackInLaneEffectDescriptor)value, dest);
			return;
		case 185:
			Write((GainSunEffectDescriptor)value, dest);
			return;
		case 186:
			Write((CreateCardEffectDescriptor)value, dest);
			return;
		case 187:
			Write((CreateCardFromSubsetEffectDescriptor)value, dest);
			return;
		case 188:
			Write((DrawCardFromSubsetEffectDescriptor)value, dest);
			return;
		case 189:
			Write((TransformIntoCardFromSubsetEffectDescriptor)value, dest);
			return;
		case 190:
			Write((ChargeBlockMeterEffectDescriptor)value, dest);
			return;
		case 191:
			Write((CreateCardInDeckEffectDescriptor)value, dest);
			return;
		case 192:
			Write((CanPlayFighterInSurprisePhaseEffectDescriptor)value, dest);
			return;
		case 193:
			Write((DamageEffectRedirectorDescriptor)value, dest);
			return;
		case 194:
			Write((BuffEffectDescriptor)value, dest);
			return;
		case 195:
			Write((GrantAbilityEffectDescriptor)value, dest);
			return;
		case 196:
			Write((ModifySunCostEffectDescriptor)value, dest);
			return;
		case 197:
			Write((DamageImmunity)value, dest);
			return;
		case 198:
			Write((Deadly)value, dest);
			return;
		case 199:
			Write((Frenzy)value, dest);
			return;
		case 200:
			Write((Truestrike)value, dest);
			return;
		case 201:
			Write((Strikethrough)value, dest);
			return;
		case 202:
			Write((Afterlife)value, dest);
			return;
		case 203:
			Write((MinHealth)value, dest);
			return;
		case 204:
			Write((TargetEntityFilter)value, dest);
			return;
		case 205:
			Write((TriggerSourceFilter)value, dest);
			return;
		case 206:
			Write((TriggerTargetFilter)value, dest);
			return;
		case 207:
			Write((SelfEntityFilter)value, dest);
			return;
		case 208:
			Write((SelfLaneEntityFilter)value, dest);
			return;
		case 209:
			Write((TargetLaneEntityFilter)value, dest);
			return;
		case 210:
			Write((PlayerInfoCondition)value, dest);
			return;
		case 211:
			Write((QueryEntityCondition)value, dest);
			return;
		case 212:
			Write((EffectValueCondition)value, dest);
			return;
		case 213:
			Write((PrimaryTargetFilter)value, dest);
			return;
		case 214:
			Write((SecondaryTargetFilter)value, dest);
			return;
		case 215:
			Write((PrimaryTargets)value, dest);
			return;
		case 216:
			Write((SecondaryTargets)value, dest);
			return;
		case 217:
			// This key and the next two cast to types whose names look like base types of earlier
			// cases. Because the overload is bound to the cast type, a value routed here is
			// written by the EntityQuery overload even if an earlier key also fits its runtime
			// type.
			Write((EntityQuery)value, dest);
			return;
		case 218:
			Write((Component)value, dest);
			return;
		case 219:
			Write((EntityModel)value, dest);
			return;
		case 220:
			Write((Entity)value, dest);
			return;
		case 221:
			Write((ModifiableCounterGroup)value, dest);
			return;
		case 222:
			Write((IntModifier)value, dest);
			return;
		case 223:
			Write((ModifiableInt)value, dest);
			return;
		case 224:
			Write((SuperBlockTable)value, dest);
			return;
		case 225:
			Write((SuperBlockTableEntry)value, dest);
			return;
		case 226:
			// NodeWinLossRecord has its own key here, and the pair type KeyValuePair<int,
			// NodeWinLossRecord> has a separate key at 283. Writing the pair goes through key 283,
			// not 226, even though the pair contains this type.
			Write((NodeWinLossRecord)value, dest);
			return;
		case 227:
			Write((ProgressionNodeRecord)value, dest);
			return;
		case 228:
			Write((ProgressionData)value, dest);
			return;
		case 229:
			Write((SpkiHashCache)value, dest);
			return;
		case 230:
			Write((FunnelPersistence)value, dest);
			return;
		case 231:
			Write((UIBehaviorProgressPersistence)value, dest);
			return;
		case 232:
			Write((BoosterPackContents)value, dest);
			return;
		case 233:
			Write((UnopenedBoosterPack)value, dest);
			return;
		case 234:
			Write((PlayerInventory)value, dest);
			return;
		case 235:
			Write((User)value, dest);
			return;
		case 236:
			Write((LocalData)value, dest);
			return;
		case 237:
			Write((CustomDeckList)value, dest);
			return;
		case 238:
			Write((CustomDeckListCollection)value, dest);
			return;
		case 239:
			Write((PlayerDeck)value, dest);
			return;
		case 240:
			Write((PlayerDeckCollection)value, dest);
			return;
		case 241:
			Write((QuestEventProgression)value, dest);
			return;
		case 242:
			Write((ClientQuestData)value, dest);
			return;
		case 243:
			Write((QuestProgression)value, dest);
			return;
		case 244:
			Write((QuestProgress)value, dest);
			return;
		case 245:
			Write((PurchaseHistorySummary)value, dest);
			return;
		case 246:
			Write((PvpData)value, dest);
			return;
		case 247:
			Write((Play)value, dest);
			return;
		case 248:
			// Keys 248 through 261 cast mostly to types whose names end in Dto, mixed with other
			// message-related types such as PvpConfig and PvpEnvelopeMessage.
			Write((GameCommandDto)value, dest);
			return;
		case 249:
			Write((CommandFailureResponseDto)value, dest);
			return;
		case 250:
			Write((CommandSuccessResponseDto)value, dest);
			return;
		case 251:
			Write((JoinGameWithTicketCommandDto)value, dest);
			return;
		case 252:
			Write((ClientPvpResponseDto)value, dest);
			return;
		case 253:
			Write((PvpConfig)value, dest);
			return;
		case 254:
			Write((RngSeedData)value, dest);
			return;
		case 255:
			Write((PlayerParameters)value, dest);
			return;
		case 256:
			Write((JoinRequestDto)value, dest);
			return;
		case 257:
			Write((JoinResponseDto)value, dest);
			return;
		case 258:
			Write((PlayerSelectionData)value, dest);
			return;
		case 259:
			Write((PvpEnvelopeMessage)value, dest);
			return;
		case 260:
			Write((CommitGemsPurchaseRequestDto)value, dest);
			return;
		case 261:
			Write((DeckResponseDto)value, dest);
			return;
		case 262:
			// This is a nested type, written with its outer type's name, because the bare name
			// Direction alone would not identify it. Nested types at keys 262 and 294 are
			// dispatched like any other type.
			Write((InAdjacentLaneQuery.Direction)value, dest);
			return;
		case 263:
			Write((StatComparisonOperator)value, dest);
			return;
		case 264:
			// KeyValuePair is a struct, so this cast unboxes, and unboxing needs the boxed value's
			// exact closed type. A boxed KeyValuePair<int, bool> given with key 269 throws
			// InvalidCastException, because that key expects KeyValuePair<int, int>. A null value
			// for any KeyValuePair key throws NullReferenceException.
			Write((KeyValuePair<int, List<int>>)value, dest);
			return;
		case 265:
			Write((RarityValue)value, dest);
			return;
		case 266:
			Write((LaneType)value, dest);
			return;
		case 267:
			// KeyValuePair<int, bool> at 267 and KeyValuePair<int, int> at 269 are different
			// closed generic types, so each needs its own key and case even though both share the
			// int key type.
			Write((KeyValuePair<int, bool>)value, dest);
			return;
		case 268:
			Write((KeyValuePair<EffectValue, EffectValue>)value, dest);
			return;
		case 269:
			Write((KeyValuePair<int, int>)value, dest);
			return;
		case 270:
			Write((FactionType)value, dest);
			return;
		case 271:
			Write((EffectDuration)value, dest);
			return;
		case 272:
			Write((ActivationTime)value, dest);
			return;
		case 273:
			Write((DeckPosition)value, dest);
			return;
		case 274:
			Write((GrantableAbilityType)value, dest);
			return;
		case 275:
			Write((TargetSelectionType)value, dest);
			return;
		case 276:
			Write((TargetScopeType)value, dest);
			return;
		case 277:
			Write((TargetScopeSortValue)value, dest);
			return;
		case 278:
			Write((TargetScopeSortMethod)value, dest);
			return;
		case 279:
			Write((AdditionalTargetType)value, dest);
			return;
		case 280:
			Write((QueryEntityConditionEvaluationType)value, dest);
			return;
		case 281:
			Write((EffectValue)value, dest);
			return;
		case 282:
			// The key type of this pair is System.Type, so the pair mixes a runtime type object
			// with a Component. The switch treats it like any other closed KeyValuePair type and
			// unboxes it by its exact type.
			Write((KeyValuePair<Type, Component>)value, dest);
			return;
		case 283:
			Write((KeyValuePair<int, NodeWinLossRecord>)value, dest);
			return;
		case 284:
			Write((KeyValuePair<int, ProgressionNodeRecord>)value, dest);
			return;
		case 285:
			Write((KeyValuePair<string, string>)value, dest);
			return;
		case 286:
			Write((KeyValuePair<string, int>)value, dest);
			return;
		case 287:
			// The value side of this pair is itself a generic Dictionary. The whole closed type,
			// including the inner Dictionary<string, long>, must match exactly for the unboxing
			// cast to succeed.
			Write((KeyValuePair<string, Dictionary<string, long>>)value, dest);
			return;
		case 288:
			Write((KeyValuePair<string, DateTime>)value, dest);
			return;
		case 289:
			// Pair types can nest. Here the value side is another KeyValuePair, so the outer pair
			// and the inner KeyValuePair<string, string> at key 285 are distinct types with
			// distinct keys.
			Write((KeyValuePair<FactionType, KeyValuePair<string, string>>)value, dest);
			return;
		case 290:
			Write((PvpMode)value, dest);
			return;
		case 291:
			// This differs from key 289 only in wrapping the inner pair in a List. That makes it a
			// separate closed type, which needs its own key.
			Write((KeyValuePair<FactionType, List<KeyValuePair<string, string>>>)value, dest);
			return;
		case 292:
			Write((PlayerDataLevel)value, dest);
			return;
		case 293:
			Write((KeyValuePair<string, List<CustomDeckList>>)value, dest);
			return;
		case 294:
			Write((QuestProgression.ProgressionState)value, dest);
			return;
		case 295:
			Write((PlayType)value, dest);
			return;
		case 296:
			Write((KeyValuePair<string, Dictionary<int, int>>)value, dest);
			return;
		case 297:
			// This is the highest key handled. Adding a type means adding a new key and a case
			// here, and the key the model assigns must match the one used here, or values are cast
			// to the wrong type or skipped.
			Write((KeyValuePair<string, long>)value, dest);
			return;
		}
	}
}
