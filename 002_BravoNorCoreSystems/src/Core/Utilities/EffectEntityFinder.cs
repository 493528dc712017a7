using System;
using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Finds the effect entities that listen for one kind of trigger: those holding a component of
    /// TriggerType whose source card still exists and all of whose conditions hold for the
    /// triggering effect. One finder is made per trigger type by whoever builds the systems.
    /// </summary>
    public class EffectEntityFinder
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EntityFinder Finder { private get; set; }

        [Inject]
        public EffectValueConditionEvaluator EffectValueConditionEvaluator { private get; set; }

        /// <summary>
        /// The trigger component type, for example DamageTrigger.
        /// </summary>
        public Type TriggerType { get; set; }

        /// <summary>
        /// The context holds the triggering effect's source, target and data. SelfId is set to each
        /// candidate's source while its conditions are tested and restored afterwards. The list is
        /// pooled, in model order, and the caller returns it.
        /// </summary>
        public PoolableList<Entity> AcquireEffectEntityList(EntityQueryContext context)
        {
            PoolableList<Entity> effectEntities = Instances.Acquire<PoolableList<Entity>>();
            int selfId = context.SelfId;

            foreach (Entity entity in Model.GetAllEntities())
            {
                if (IsListening(entity, context))
                {
                    effectEntities.Add(entity);
                }
            }

            context.SelfId = selfId;
            return effectEntities;
        }

        private bool IsListening(Entity entity, EntityQueryContext context)
        {
            EffectEntity effectEntity = entity.GetComponent<EffectEntity>();
            if (effectEntity == null || !entity.HasComponent(TriggerType) ||
                !Model.EntityExists(effectEntity.SourceId))
            {
                return false;
            }

            context.SelfId = effectEntity.SourceId;
            foreach (Component component in entity.ComponentMap.Values)
            {
                Condition condition = component as Condition;
                if (condition != null && !ConditionHolds(condition, entity, context))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A filter holds when its entity exists and its query, if any, matches that entity. A
        /// condition of a kind not named here does not restrict the trigger.
        /// </summary>
        private bool ConditionHolds(Condition condition, Entity effectEntity, EntityQueryContext context)
        {
            if (condition is EffectValueCondition)
            {
                return EffectValueConditionEvaluator.Evaluate(condition, effectEntity, context);
            }
            if (condition is OncePerTurnCondition)
            {
                return !effectEntity.HasComponent<TriggeredThisTurn>();
            }
            if (condition is OncePerGameCondition)
            {
                return !effectEntity.HasComponent<TriggeredThisGame>();
            }

            QueryEntityCondition queryCondition = condition as QueryEntityCondition;
            if (queryCondition != null)
            {
                return QueryConditionHolds(queryCondition, context);
            }

            PlayerInfoCondition playerCondition = condition as PlayerInfoCondition;
            if (playerCondition != null)
            {
                return PlayerConditionHolds(playerCondition, context);
            }

            EntityFilter filter = condition as EntityFilter;
            if (filter == null)
            {
                return true;
            }

            return Matches(filter.Query, GetFilteredEntity(filter, context), context);
        }

        private Entity GetFilteredEntity(EntityFilter filter, EntityQueryContext context)
        {
            if (filter is TriggerSourceFilter)
            {
                return Model.GetEntityById(context.SourceId);
            }
            if (filter is TriggerTargetFilter)
            {
                return context.GetTargetEntity();
            }
            if (filter is SelfLaneEntityFilter)
            {
                return GetLane(context.GetSelfEntity());
            }
            if (filter is TargetLaneEntityFilter)
            {
                return GetLane(context.GetTargetEntity());
            }

            return context.GetSelfEntity();
        }

        private Entity GetLane(Entity entity)
        {
            LaneElement laneElement = entity == null ? null : entity.GetComponent<LaneElement>();
            if (laneElement == null || laneElement.LaneIds.Count == 0)
            {
                return null;
            }

            return Model.GetEntityById(laneElement.LaneIds[0]);
        }

        /// <summary>
        /// All: the finder finds at least one entity and the query matches every one of them.
        /// Any: the query matches at least one entity the finder finds.
        /// </summary>
        private bool QueryConditionHolds(QueryEntityCondition condition, EntityQueryContext context)
        {
            List<Entity> found = condition.Finder == null
                ? new List<Entity>(Model.GetAllEntities())
                : Finder.FindEntities(condition.Finder, context);

            if (condition.ConditionEvaluationType == QueryEntityConditionEvaluationType.Any)
            {
                return found.Exists(entity => Matches(condition.Query, entity, context));
            }

            return found.Count > 0 && found.TrueForAll(entity => Matches(condition.Query, entity, context));
        }

        /// <summary>
        /// Holds when a player of the condition's faction (any player for All) matches the query.
        /// </summary>
        private bool PlayerConditionHolds(PlayerInfoCondition condition, EntityQueryContext context)
        {
            foreach (Entity entity in Model.GetAllEntities())
            {
                if (entity.HasComponent<Player>() && IsOfFaction(entity, condition.Faction) &&
                    Matches(condition.Query, entity, context))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool IsOfFaction(Entity player, FactionType faction)
        {
            switch (faction)
            {
                case FactionType.Plants:
                    return player.HasComponent<Plants>();
                case FactionType.Zombies:
                    return player.HasComponent<Zombies>();
                default:
                    return true;
            }
        }

        private static bool Matches(EntityQuery query, Entity entity, EntityQueryContext context)
        {
            return entity != null && (query == null || query.Matches(entity, context));
        }
    }
}
