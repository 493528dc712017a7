using System;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Plays a card from hand: the player pays its sun cost, a fighter goes into the chosen lane
    /// and anything else takes effect once on the chosen targets. The target of the effect is the
    /// card; whether the play is allowed was decided before it was queued.
    /// </summary>
    public class PlayCardSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public HandModifier HandModifier { private get; set; }

        [Inject]
        public LaneModifier LaneModifier { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<PlayCardEffect>(ProcessEffect);
        }

        public void ProcessEffect(PlayCardEffect effect)
        {
            Entity card = Model.GetEntityById(effect.TargetId);
            int handId = HandModifier.RemoveCard(card);
            bool isFaceDown = card.HasComponent<PlaysFaceDown>();
            PaySunCost(card, effect.PlayerId, isFaceDown);

            if (card.HasComponent<Attack>() && card.HasComponent<Health>())
            {
                PlayToLane(effect, card, handId, isFaceDown);
            }
            else
            {
                PlayOneTimeEffect(effect, card, handId);
            }
        }

        private void PlayToLane(PlayCardEffect effect, Entity card, int handId, bool isFaceDown)
        {
            int laneId = effect.SelectedTargetIds[0];
            int order = LaneModifier.AddCardToLane(card, laneId, effect.PlayerId, effect.OrderInTargetLocation);
            if (isFaceDown)
            {
                card.GetOrAddComponent<FaceDown>();
            }

            PlayCardToLanesRecord record = History.AddRecord<PlayCardToLanesRecord>();
            record.CardId = card.Id;
            record.HandId = handId;
            record.OrderInLane = order;
            record.IsFaceDown = isFaceDown;
            record.LaneIds.Add(laneId);
        }

        /// <summary>
        /// The chosen targets become the primary targets of the card's effect entities, so its
        /// play triggers act on them.
        /// </summary>
        private void PlayOneTimeEffect(PlayCardEffect effect, Entity card, int handId)
        {
            EffectEntities effectEntities = card.GetComponent<EffectEntities>();
            if (effectEntities != null)
            {
                foreach (int effectEntityId in effectEntities.EntityIds)
                {
                    Entity effectEntity = Model.GetEntityById(effectEntityId);
                    PrimaryTargets targets = effectEntity.GetOrAddComponent<PrimaryTargets>();
                    targets.TargetEntityIds.Clear();
                    targets.AddTargets(effect.SelectedTargetIds);
                }
            }

            PlayOneTimeEffectRecord record = History.AddRecord<PlayOneTimeEffectRecord>();
            record.CardId = card.Id;
            record.HandId = handId;
            record.TargetIds.AddRange(effect.SelectedTargetIds);
        }

        /// <summary>
        /// A card with FreeSunCost or no SunCost costs nothing; a cost never goes below its floor.
        /// </summary>
        private void PaySunCost(Entity card, int playerId, bool isFaceDown)
        {
            SunCost sunCost = card.GetComponent<SunCost>();
            SunCounter sunCounter = Model.GetComponentByEntityId<SunCounter>(playerId);
            if (sunCost == null || sunCounter == null || card.HasComponent<FreeSunCost>())
            {
                return;
            }

            int cost = Math.Max(SunCost.SUNCOST_FLOOR, ModifiableIntCalculator.CalculateValue(sunCost.SunCostValue));
            sunCounter.AmountUsed += cost;

            SunCostDeductedRecord record = History.AddRecord<SunCostDeductedRecord>();
            record.SunAmountDeducted = cost;
            record.PlayerId = playerId;
            record.IsForFacedownCard = isFaceDown;
        }
    }
}
