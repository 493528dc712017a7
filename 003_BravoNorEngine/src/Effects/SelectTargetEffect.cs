/*
 * Effect recording chosen target ids, a targeting phase and an order in the lane. Targets are
 * added one at a time and read back as a list.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Effects
{
    public class SelectTargetEffect : NonBlockingEffect
    {
        private readonly List<int> SelectedTargetIds = new List<int>();
        public TargetingPhase Phase = TargetingPhase.Primary;
        public int OrderInLane = 0;
        
        public void AddTarget(int targetId)
        {
            SelectedTargetIds.Add(targetId);
        }

        /// <summary>
        /// Returns the internal list itself, so changes made by the caller change this effect.
        /// </summary>
        public List<int> GetTargetsAsList()
        {
            return SelectedTargetIds;
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            // EffectEntityId is inherited and is reset here as well.
            EffectEntityId = -1;
            SelectedTargetIds.Clear();
            Phase = TargetingPhase.Primary;
            OrderInLane = 0;
            base.HandleReturnToPool(instanceManager);
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            // Cleared first so a reused instance does not keep earlier targets.
            SelectedTargetIds.Clear();
            SelectedTargetIds.AddRange(((SelectTargetEffect)source).SelectedTargetIds);
            Phase = ((SelectTargetEffect)source).Phase;
            OrderInLane = ((SelectTargetEffect)source).OrderInLane;
            base.DeepCopyFrom(source, instanceManager);
        }
    }
}
