/*
 * Reacts to every effect of type T by asking the effect-entity finder which effect entities
 * respond to it. Each of those entities then creates effects, which are stored in the triggered
 * effect collection keyed by trigger data. One query context, built from the triggering effect, is
 * shared across all effect entities, and its SelfId is rewritten to each entity's source before
 * that entity creates effects. The pooled lists and the context are returned once every entity has
 * been handled.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;

namespace BravoNor.Core.Systems
{
    public class TriggeredEffectSystem<T> : TriggeredEffectSystem, EffectSystem where T : Effect
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public TriggeredEffectCollection TriggeredEffects { private get; set; }

        [Inject]
        public EffectCreator EffectCreator { private get; set; }

        /// <summary>
        /// Unlike the members above, this has no [Inject] attribute. ProcessEffect dereferences it,
        /// so it must be set before an effect of type T is routed.
        /// </summary>
        public EffectEntityFinder Finder { get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<T>(ProcessEffect);
        }

        public void ProcessEffect(Effect effect)
        {
            EntityQueryContext queryContext = effect.ToEntityQueryContext(Instances);

            PoolableList<Entity> effectEntities = Finder.AcquireEffectEntityList(queryContext);

            CreateEffects(effectEntities, queryContext);

            Instances.Return(effectEntities);
            // Every created effect received a CopyFrom of this context rather than a reference to
            // it, which is why the pooled context can be returned here.
            Instances.Return(queryContext);
        }

        private void CreateEffects(IEnumerable<Entity> effectEntities, EntityQueryContext context)
        {
            foreach (var entity in effectEntities)
            {
                context.SelfId = GetSource(entity);
                CreateEffects(entity, context);
            }
        }

        private static int GetSource(Entity effectEntity)
        {
            EffectEntity effectComponent = effectEntity.GetComponent<EffectEntity>();

            return effectComponent.SourceId;
        }

        private void CreateEffects(Entity effectEntity, EntityQueryContext context)
        {
            PoolableList<Effect> createdEffects = EffectCreator.CreateEffects(effectEntity, context);

            bool hasCreatedEffects = createdEffects.Count > 0;
            if (hasCreatedEffects)
            {
                AddCreatedEffects(effectEntity, createdEffects, context);
            }

            Instances.Return(createdEffects);
        }

        private void AddCreatedEffects(Entity effectEntity, IEnumerable<Effect> allEffects, EntityQueryContext context)
        {
            // One TriggerData is acquired per effect entity that created effects, and it is shared
            // as the key for all of them. Entities that create nothing acquire none.
            TriggerData triggerData = CreateTriggerData(effectEntity, context);

            foreach (Effect effect in allEffects)
            {
                effect.Context.CopyFrom(context);
                TriggeredEffects.Add(triggerData, effect);
            }
        }

        private TriggerData CreateTriggerData(Entity effectEntity, EntityQueryContext context)
        {
            var data = Instances.Acquire<TriggerData>();
            data.EffectEntityId = effectEntity.Id;
            data.OriginalTargetId = context.TargetId;

            return data;
        }
    }
}
