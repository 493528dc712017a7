/*
 * Watches every routed effect. When the effect collection is about to move to another group, it
 * turns all collected triggered effects into new groups placed after the current one. Trigger data
 * whose effect entity no longer exists are dropped and the rest are sorted. Effects are then
 * batched per source card, so consecutive trigger data with the same source card share one batch.
 * The triggered collection is cleared after each flush.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Core.Utilities;

namespace BravoNor.Core.Systems.Utilities
{
    public class TriggeredEffectQueuingSystem : EffectSystem, EffectProcessor
    {
        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public TriggeredEffectCollection TriggeredEffects { private get; set; }

        [Inject]
        public InstanceManager InstanceManager { private get; set; }

        [Inject]
        public EffectEntityByIdSorter EffectEntityByIdSorter { private get; set; }

        [Inject]
        public EffectByTargetSorter EffectByTargetSorter { private get; set; }

        [Inject]
        public EntityModel Entities { private get; set; }

        [Inject]
        public EffectEntityUtils EffectEntityUtils { private get; set; }

        [Inject]
        public TriggeredEffectGrouper EffectGrouper { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForAllEffects(this);
        }

        public void ProcessEffect(Effect effect)
        {
            // Effects that do not end a group leave their triggers collected until a later shift.
            if (Effects.ShiftWillChangeGroup())
            {
                QueueTriggeredEffects();
            }
        }

        private void QueueTriggeredEffects()
        {
            Dictionary<TriggerData, List<Effect>> effectsByData = TriggeredEffects.GetTriggeredEffects();

            PoolableList<TriggerData> triggerDataList = InstanceManager.Acquire<PoolableList<TriggerData>>();
            foreach (TriggerData triggerData in effectsByData.Keys)
            {
                if (Entities.EntityExists(triggerData.EffectEntityId))
                {
                    triggerDataList.Add(triggerData);
                }
            }

            // Sorting happens before batching, so the batches follow the sorter's order of
            // sources.
            triggerDataList.Sort(EffectEntityByIdSorter);

            AddEffectsGroupedBySourceId(triggerDataList, effectsByData);

            TriggeredEffects.Clear(InstanceManager);
            InstanceManager.Return(triggerDataList);
        }

        private void AddEffectsGroupedBySourceId(IEnumerable<TriggerData> triggerDataList, Dictionary<TriggerData, List<Effect>> effects)
        {
            // -1 marks that no source has been seen yet, so the first key never flushes an empty
            // batch.
            int lastSourceId = -1;
            var effectGroup = new List<Effect>();
            foreach (TriggerData key in triggerDataList)
            {
                List<Effect> effectList = effects[key];
                // Each trigger's effects are ordered by target before being merged into the batch.
                effectList.Sort(EffectByTargetSorter);

                int sourceId = EffectEntityUtils.GetSourceCardId(key.EffectEntityId);
                // With sorted keys from sources A, A, B, both A lists go into one batch, which is
                // flushed when B's key arrives. B's batch is flushed after the loop.
                bool entityChanged = lastSourceId != -1 && lastSourceId != sourceId;
                if (entityChanged)
                {
                    Effects.AddAfterCurrentGroup(effectGroup);
                    effectGroup.Clear();
                }

                EffectGrouper.AddGroup(effectGroup, effectList, key.EffectEntityId);

                lastSourceId = sourceId;
            }

            if (effectGroup.Count > 0)
            {
                Effects.AddAfterCurrentGroup(effectGroup);
            }
        }
    }
}
