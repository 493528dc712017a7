using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Utilities
{
    public class TargetEntityFinder
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EntityFinder Finder { private get; set; }

        /// <summary>
        /// The entities, in model order, that the effect entity's PrimaryTargetFilter query
        /// matches in this context, followed by those only its additional target query matches.
        /// Empty when the entity has no primary filter. The list is pooled and the caller returns
        /// it.
        /// </summary>
        public PoolableList<Entity> FindValidPrimaryTargets(Entity effectEntity, EntityQueryContext context)
        {
            PoolableList<Entity> targets = Instances.Acquire<PoolableList<Entity>>();
            PrimaryTargetFilter filter = effectEntity.GetComponent<PrimaryTargetFilter>();
            if (filter == null)
            {
                return targets;
            }

            AddMatches(targets, filter.Query, context);

            if (filter.AdditionalTargetType == AdditionalTargetType.Query)
            {
                AddMatches(targets, filter.AdditionalTargetQuery, context);
            }

            return targets;
        }

        /// <summary>
        /// The ids a player may pick in a choose-target phase: the primary targets of the effect
        /// entity that opened it, seen from that entity's card in the context of the trigger.
        /// </summary>
        public PoolableList<int> FindValidTargetsFromEffect(ChooseTargetBlockingEffect choice)
        {
            PoolableList<int> ids = Instances.Acquire<PoolableList<int>>();
            Entity effectEntity = Finder.QueryContext.Model.GetEntityById(choice.EffectEntityId);
            if (effectEntity == null)
            {
                return ids;
            }

            EntityQueryContext context = Instances.Acquire<EntityQueryContext>();
            context.Model = Finder.QueryContext.Model;
            context.EffectContext.CopyFrom(choice.Context);
            context.SetSelfIdFromEffectEntity(effectEntity);
            PoolableList<Entity> targets = FindValidPrimaryTargets(effectEntity, context);
            foreach (Entity target in targets)
            {
                ids.Add(target.Id);
            }
            Instances.Return(targets);
            Instances.Return(context);
            return ids;
        }

        private void AddMatches(PoolableList<Entity> targets, EntityQuery query, EntityQueryContext context)
        {
            if (query == null)
            {
                return;
            }

            foreach (Entity entity in Finder.FindEntities(query, context))
            {
                if (!targets.Contains(entity))
                {
                    targets.Add(entity);
                }
            }
        }
    }
}
