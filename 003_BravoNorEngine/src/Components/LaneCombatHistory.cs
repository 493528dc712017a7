/*
 * Records, per lane combat, whether a card was killed and a list of potential victim ids; Reset
 * clears both, and pooling reuses it.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Components
{
    public class LaneCombatHistory : Component, Poolable, DeepCopyable
    {
        public bool KilledACard;
        public readonly List<int> PotentialVictims = new List<int>();

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            Reset();
        }

        public void Reset()
        {
            KilledACard = false;
            PotentialVictims.Clear();
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            KilledACard = ((LaneCombatHistory)source).KilledACard;
            // Cleared before adding, so the copy ends with exactly the source's victims.
            PotentialVictims.Clear();
            PotentialVictims.AddRange(((LaneCombatHistory)source).PotentialVictims);
        }
    }
}
