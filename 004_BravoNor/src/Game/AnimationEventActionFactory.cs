/*
 * Turns engine records into animation event actions. CreateCommand tests the record's runtime type
 * against a fixed sequence of record classes and passes it to the matching builder. If nothing
 * matches, it returns a NullEventAction with EventType None and no target reaction. Each builder
 * starts from CreateAction, which injects dependencies and copies the source, lane and target ids
 * from the record's data bag; the builder then sets the event type and its own fields. Draw-card
 * records skip CreateCommand and are batched through CreateCommandForDrawCardRecords. Injector
 * must be set before any builder runs, because every action except the null one is injected.
 */
using UnityEngine;
using System.Collections.Generic;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class AnimationEventActionFactory
    {
        /// <summary>
        /// Filled by injection. The getter is private because only this factory uses it, to inject
        /// each action it creates.
        /// </summary>
        [Inject]
        public strange.extensions.injector.api.IInjector Injector
        {
            private get;
            set;
        }

        /// <summary>
        /// The checks run top to bottom and the first match wins, so if one listed record class
        /// derives from another, the one tested earlier takes it. A null record fails every is test
        /// and gets the null action. Only the damage builder uses dataProvider.
        /// </summary>
        public virtual AnimationEventAction CreateCommand(DataBagRecord record, RecordDataProvider dataProvider)
        {
            if (record is DamageRecord)
            {
                return CreateDamageEvent(record as DamageRecord, dataProvider);
            }
            if (record is BlockRecord)
            {
                return CreateBlockEvent(record as BlockRecord);
            }
            if (record is BuffRecord)
            {
                return CreateBuffEvent(record as BuffRecord);
            }
            if (record is CardMoveRecord)
            {
                return CreateMoveCardEvent(record as CardMoveRecord);
            }
            if (record is GainSunRecord)
            {
                return CreateGainSunCardEvent(record as GainSunRecord);
            }
            if (record is HealRecord)
            {
                return CreateHealEvent(record as HealRecord);
            }
            if (record is CreateCardInLaneRecord)
            {
                return CreateCardEvent(record as CreateCardInLaneRecord);
            }
            if (record is AbilityGrantedRecord)
            {
                return CreateGrantAbilityEvent(record as AbilityGrantedRecord);
            }
            if (record is AbilityRemovedRecord)
            {
                return CreateRemoveAbilityEvent(record as AbilityRemovedRecord);
            }
            if (record is SlowRecord)
            {
                return CreateSlowAbilityEvent(record as SlowRecord);
            }
            if (record is ModifySunCostRecord)
            {
                return CreateModifySunCostEvent(record as ModifySunCostRecord);
            }
            if (record is NullDamageRecord)
            {
                return CreateNullDamageEvent(record as NullDamageRecord);
            }
            if (record is TurnIntoGravestoneRecord)
            {
                return CreateTurnIntoGravestoneEvent(record as TurnIntoGravestoneRecord);
            }
            if (record is TransformIntoCardFromSubsetRecord)
            {
                return CreateTransformCardEvent(record as TransformIntoCardFromSubsetRecord);
            }
            if (record is ShuffleGravestoneRecord)
            {
                return CreateShuffleGravestoneEvent(record as ShuffleGravestoneRecord);
            }
            if (record is ChargeBlockMeterRecord)
            {
                return CreateChargeBlockMeterEvent(record as ChargeBlockMeterRecord);
            }
            if (record is DestroyCardRecord)
            {
                return CreateDestroyCardEvent(record as DestroyCardRecord);
            }
            if (record is ReturnToHandFromPlayRecord)
            {
                return CreateBounceEvent(record as ReturnToHandFromPlayRecord);
            }

            // Unhandled record types still produce an action, so callers always receive a non-null
            // command that can be added to a container.
            return CreateNullEventAction();
        }

        /// <summary>
        /// This action is never passed through the Injector and is given no source, lane or target
        /// ids. Its event type is None, so a typed trigger never selects it.
        /// </summary>
        private AnimationEventAction CreateNullEventAction()
        {
            return new NullEventAction
            {
                EventData = new AnimationEventData
                {
                    EventType = AnimationEventType.None,
                    ApplyTargetReaction = false
                }
            };
        }

        /// <summary>
        /// records must hold at least one element, because records[0] is read directly and an empty
        /// list throws. Only the first record's SourceId is used. The whole list is kept for the
        /// animation, and no lane or target ids are set.
        /// </summary>
        public virtual AnimationEventAction CreateCommandForDrawCardRecords(List<DrawCardRecord> records)
        {
            var drawEventAction = new DrawAllCardsEventAction();
            Injector.Inject(drawEventAction);
            drawEventAction.SourceId = records[0].SourceId;
            drawEventAction.EventData = new AnimationEventData { EventType = AnimationEventType.DrawCard, ApplyTargetReaction = true };
            drawEventAction.Records = records;
            return drawEventAction;
        }

        private AnimationEventAction CreateCardEvent(CreateCardInLaneRecord record)
        {
            // The created card's lane is later read from TargetIds[0], which CreateAction filled
            // from the record's TargetId, not from the record's lane field.
            var eventAction = CreateAction<CreateCardEventAction>(record);
            eventAction.CardId = record.CardId;
            eventAction.OrderInLane = record.OrderInLane;
            eventAction.EventData.EventType = AnimationEventType.CreateCard;      
            eventAction.IsFaceDown = record.IsFaceDown;

            return eventAction;
        }

        private AnimationEventAction CreateTransformCardEvent(TransformIntoCardFromSubsetRecord record)
        {
            var eventAction = CreateAction<TransformCardEventAction>(record);
            // Overwrites the lane id that CreateAction read from the data bag with the record's
            // LaneId property.
            eventAction.LaneId = record.LaneId;
            eventAction.CardId = record.CardId;
            eventAction.OrderInLane = record.OrderInLane;
            eventAction.EventData.EventType = AnimationEventType.TransformCard;      

            return eventAction;
        }

        private AnimationEventAction CreateGainSunCardEvent(GainSunRecord record)
        {
            var eventAction = CreateAction<GainSunEventAction>(record);
            // The sign of AmountIncremented later decides whether a gain or a deduction animation
            // plays, so both amounts are copied unchanged.
            eventAction.AvailableSun = record.AvailableSun;
            eventAction.AmountIncremented = record.AmountIncremented;
            eventAction.AttemptedAmountIncremented = record.AttemptedAmountIncremented;
            eventAction.EventData.EventType = AnimationEventType.GainSun;

            return eventAction;
        }

        private AnimationEventAction CreateHealEvent(HealRecord record)
        {
            var eventAction = CreateAction<HealEventAction>(record);
            eventAction.EventData.EventType = AnimationEventType.Heal;
            eventAction.HealAmount = record.HealAmount;

            return eventAction;
        }

        private AnimationEventAction CreateBlockEvent(BlockRecord record)
        {
            var eventAction = CreateAction<BlockEventAction>(record);

            // Blocks share the Damage event type, so triggering Damage in the container fires
            // block actions together with damage actions.
            eventAction.EventData.EventType = AnimationEventType.Damage;
            eventAction.BlocksRemaining = record.BlocksRemaining;
            eventAction.DamageAmountBlocked = record.DamageAmount;

            return eventAction;
        }

        private AnimationEventAction CreateDamageEvent(DamageRecord record, RecordDataProvider dataProvider)
        {
            var eventAction = CreateAction<DamageEventAction>(record);

            // The shown amount comes from the data provider rather than from a field on the
            // record. AbsoluteHealth is still copied straight from the record.
            eventAction.DamageAmount = dataProvider.GetDamageAmount(record);
            eventAction.AbsoluteHealth = record.AbsoluteHealth;
            eventAction.EventData.EventType = AnimationEventType.Damage;
            eventAction.ShowParticleEffect = record.ShowParticleEffect;

            return eventAction;
        }

        private AnimationEventAction CreateBuffEvent(BuffRecord record)
        {
            var eventAction = CreateAction<BuffEventAction>(record);
            eventAction.AttackDelta = record.AttackDelta;
            eventAction.HealthDelta = record.HealthDelta;
            eventAction.EventData.EventType = AnimationEventType.Buff;

            return eventAction;
        }

        private AnimationEventAction CreateMoveCardEvent(CardMoveRecord record)
        {
            var eventAction = CreateAction<MoveCardEventAction>(record);
            // Appends the destination lane after the card's TargetId, so TargetIds[0] is still the
            // moved card and TargetIds[1] is the new lane.
            eventAction.TargetIds.Add(record.LaneId);
            eventAction.TargetLaneId = record.LaneId;
            eventAction.OldLaneId = record.OldLaneId;
            eventAction.EventData.EventType = AnimationEventType.MoveCard;     
            eventAction.OrderInNewLane = record.OrderInLane;

            return eventAction;
        }

        private AnimationEventAction CreateGrantAbilityEvent(AbilityGrantedRecord record)
        {
            var eventAction = CreateAction<GrantAbilityEventAction>(record);
            eventAction.EventData.EventType = AnimationEventType.GrantAbility;
            // Reads the ability type from the record's data bag, passing None as the fallback
            // value.
            eventAction.AbilityType = record.GetValue(RecordKey.GrantableAbilityType, BravoNor.Engine.Components.GrantableAbilityType.None);

            return eventAction;
        }

        private AnimationEventAction CreateRemoveAbilityEvent(AbilityRemovedRecord record)
        {
            var eventAction = CreateAction<RemoveAbilityEventAction>(record);
            // Removal uses the GrantAbility event type, so grant and removal actions fire on the
            // same trigger.
            eventAction.EventData.EventType = AnimationEventType.GrantAbility;
            eventAction.AbilityType = record.GetValue(RecordKey.GrantableAbilityType, BravoNor.Engine.Components.GrantableAbilityType.None);

            return eventAction;
        }

        private AnimationEventAction CreateSlowAbilityEvent(SlowRecord record)
        {
            var eventAction = CreateAction<SlowEventAction>(record);
            // Slow carries no data beyond the ids that CreateAction copied.
            eventAction.EventData.EventType = AnimationEventType.Slow;
            return eventAction;
        }

        private AnimationEventAction CreateModifySunCostEvent(ModifySunCostRecord record)
        {
            var eventAction = CreateAction<ModifySunCostEventAction>(record);
            eventAction.EventData.EventType = AnimationEventType.ModifySunCost;
            eventAction.SunCostDelta = record.SunCostDelta;

            return eventAction;
        }

        private AnimationEventAction CreateNullDamageEvent(DataBagRecord record)
        {
            // No event type is assigned here, so EventType stays as AnimationEventData was
            // constructed, while ApplyTargetReaction is true, unlike the fallback null action.
            return CreateAction<NullDamageEventAction>(record);
        }

        private AnimationEventAction CreateTurnIntoGravestoneEvent(TurnIntoGravestoneRecord record)
        {
            var eventAction = CreateAction<TurnIntoGravestoneEventAction>(record);
            eventAction.EventData.EventType = AnimationEventType.TurnIntoGravestone;
            // The card's EntityState is passed through, and the gravestone animation is built from
            // it.
            eventAction.CardState = record.CardState;

            return eventAction;
        }

        private AnimationEventAction CreateShuffleGravestoneEvent(ShuffleGravestoneRecord record)
        {
            var eventAction = CreateAction<ShuffleGravestoneEventAction>(record);
            eventAction.EventData.EventType = AnimationEventType.ShuffleGravestone;
            // Like the transform builder, this overwrites the data-bag lane id with the record's
            // LaneId property and keeps the old lane for the animation.
            eventAction.LaneId = record.LaneId;
            eventAction.OldLaneId = record.OldLaneId;
            eventAction.OrderInLane = record.OrderInLane;

            return eventAction;
        }

        private AnimationEventAction CreateChargeBlockMeterEvent(ChargeBlockMeterRecord record)
        {
            var eventAction = CreateAction<ChargeBlockMeterEventAction>(record);
            eventAction.EventData.EventType = AnimationEventType.ChargeBlockMeter;
            // The record's BlockMeterValue becomes the new meter value shown by the charge
            // animation.
            eventAction.MeterValue = record.BlockMeterValue;

            return eventAction;
        }

        private AnimationEventAction CreateDestroyCardEvent(DestroyCardRecord record)
        {
            var eventAction = CreateAction<DestroyCardEventAction>(record);
            // The destroy action's own reaction is empty. Only its event type and ids carry
            // information.
            eventAction.EventData.EventType = AnimationEventType.Destroy;

            return eventAction;
        }

        private AnimationEventAction CreateBounceEvent(ReturnToHandFromPlayRecord record)
        {
            var eventAction = CreateAction<BounceEventAction>(record);
            eventAction.EventData.EventType = AnimationEventType.Bounce;
            // HandId is read from the data bag under its own key, so the bounce animation knows
            // which hand receives the card.
            eventAction.HandId = record.GetEntityId(RecordKey.HandId);

            return eventAction;
        }

        /// <summary>
        /// Shared setup for every builder. It creates the action, injects it before any field is
        /// set, and copies the source, lane and one target id from the record. It then replaces
        /// EventData with a fresh instance that has ApplyTargetReaction set to true. Builders set
        /// EventType afterwards, and they may overwrite LaneId or append extra targets.
        /// </summary>
        private T CreateAction<T>(DataBagRecord record) where T : VisualEffectEventAction, new()
        {
            var eventAction = new T();
            Injector.Inject(eventAction);
            eventAction.SourceId = record.GetEntityId(RecordKey.SourceId);
            eventAction.LaneId = record.GetEntityId(RecordKey.LaneId);
            eventAction.TargetIds.Add(record.GetEntityId(RecordKey.TargetId));
            eventAction.EventData = new AnimationEventData { ApplyTargetReaction = true };

            return eventAction;
        }
    }
}
