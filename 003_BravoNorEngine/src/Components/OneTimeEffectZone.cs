/*
 * Holds card entity ids in list order; reset empties the list and deep copy clears then appends
 * the source's ids into this component's own list.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class OneTimeEffectZone : Component
    {
        public readonly List<int> CardIds = new List<int>();

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            CardIds.Clear();
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            CardIds.Clear();

            CardIds.AddRange( ( (OneTimeEffectZone) source ).CardIds );
        }
    }
}
