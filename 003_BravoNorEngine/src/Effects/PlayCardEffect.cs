/*
 * Effect for playing a card. It holds the player, the chosen targets and the position in the
 * target location, and all of them are reset when pooled.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Effects
{
    public class PlayCardEffect : NonBlockingEffect
    {
        public int PlayerId = -1;
        public readonly List<int> SelectedTargetIds = new List<int>();
        public int OrderInTargetLocation = 0;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            // These are the same defaults a new instance has: -1, empty and 0.
            PlayerId = -1;
            SelectedTargetIds.Clear();
            OrderInTargetLocation = 0;
            base.HandleReturnToPool(instanceManager);
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var sourceAs = (PlayCardEffect)source;
            PlayerId = sourceAs.PlayerId;
            OrderInTargetLocation = sourceAs.OrderInTargetLocation;
            // Clearing first keeps a reused instance from carrying over targets from its earlier
            // use.
            SelectedTargetIds.Clear();
            SelectedTargetIds.AddRange(sourceAs.SelectedTargetIds);
            base.DeepCopyFrom(source, instanceManager);
        }
    }
}
