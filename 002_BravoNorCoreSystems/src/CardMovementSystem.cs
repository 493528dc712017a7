using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Moves cards from lane to lane: a card moved by an ability, and a player's gravestones
    /// shuffled among the lanes.
    /// </summary>
    public class CardMovementSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public LaneModifier LaneModifier { private get; set; }

        [Inject]
        public MtRandom Rng { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<MoveCardToLanesEffect>(ProcessEffect);
            router.RegisterForEffect<ShuffleGravestonesEffect>(ProcessEffect);
        }

        /// <summary>
        /// A lane as target receives the effect's source; a card as target moves to the lane named
        /// as secondary target, or else to a random other lane with room for it.
        /// </summary>
        public void ProcessEffect(MoveCardToLanesEffect effect)
        {
            bool targetIsLane = Model.GetComponentByEntityId<Lane>(effect.TargetId) != null;
            Entity card = Model.GetEntityById(targetIsLane ? effect.SourceId : effect.TargetId);
            int playerId = PlayerUtils.GetPlayerId(card);
            int oldLaneId = GetLaneId(card);
            if (oldLaneId == -1 || playerId == -1)
            {
                return;
            }

            int laneId = targetIsLane ? effect.TargetId : effect.SecondaryTargetId;
            if (Model.GetComponentByEntityId<Lane>(laneId) == null)
            {
                laneId = PickLane(card, playerId, oldLaneId);
            }
            if (laneId == -1 || laneId == oldLaneId || !LaneModifier.HasRoom(laneId, card, playerId))
            {
                return;
            }

            LaneModifier.RemoveCardFromLanes(card);
            int order = LaneModifier.AddCardToLane(card, laneId, playerId, int.MaxValue);

            CardMoveRecord record = History.AddRecord<CardMoveRecord>();
            record.SetDefaultIdsFromEffect(effect);
            record.TargetId = card.Id;
            record.LaneId = laneId;
            record.OldLaneId = oldLaneId;
            record.OrderInLane = order;
        }

        /// <summary>
        /// The target player's face-down cards leave their lanes and each goes to a random lane
        /// with room, its old one included.
        /// </summary>
        public void ProcessEffect(ShuffleGravestonesEffect effect)
        {
            List<Entity> gravestones = new List<Entity>();
            List<int> oldLanes = new List<int>();
            foreach (Entity entity in Model.GetAllEntities())
            {
                int laneId = GetLaneId(entity);
                if (entity.HasComponent<FaceDown>() && laneId != -1 && PlayerUtils.GetPlayerId(entity) == effect.TargetId)
                {
                    gravestones.Add(entity);
                    oldLanes.Add(laneId);
                }
            }

            foreach (Entity gravestone in gravestones)
            {
                LaneModifier.RemoveCardFromLanes(gravestone);
            }

            for (int i = 0; i < gravestones.Count; i++)
            {
                int laneId = PickLane(gravestones[i], effect.TargetId, -1);
                if (laneId == -1)
                {
                    laneId = oldLanes[i];
                }
                int order = LaneModifier.AddCardToLane(gravestones[i], laneId, effect.TargetId, int.MaxValue);

                ShuffleGravestoneRecord record = History.AddRecord<ShuffleGravestoneRecord>();
                record.SetDefaultIdsFromEffect(effect);
                record.TargetId = gravestones[i].Id;
                record.LaneId = laneId;
                record.OldLaneId = oldLanes[i];
                record.OrderInLane = order;
            }
        }

        /// <summary>
        /// A random lane, other than the excluded one, with room for the card; -1 when none has.
        /// </summary>
        private int PickLane(Entity card, int playerId, int excludedLaneId)
        {
            List<int> lanes = new List<int>();
            foreach (Entity entity in Model.GetAllEntities())
            {
                if (entity.HasComponent<Lane>() && entity.Id != excludedLaneId && LaneModifier.HasRoom(entity.Id, card, playerId))
                {
                    lanes.Add(entity.Id);
                }
            }

            return lanes.Count == 0 ? -1 : lanes[Rng.Next(lanes.Count)];
        }

        private static int GetLaneId(Entity card)
        {
            LaneElement element = card == null ? null : card.GetComponent<LaneElement>();
            return element == null || element.LaneIds.Count == 0 ? -1 : element.LaneIds[0];
        }
    }
}
