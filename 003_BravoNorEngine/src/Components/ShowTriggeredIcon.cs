/*
 * Keeps a list of named ability ids on an entity, emptied when the component is returned to the
 * pool and filled from the source on copy.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Components
{
    public class ShowTriggeredIcon : Component, Poolable, DeepCopyable
    {
        public readonly List<int> NamedAbilities = new List<int>();

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            NamedAbilities.Clear();
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var srcNamedAbilities = ((ShowTriggeredIcon)source).NamedAbilities;
            NamedAbilities.AddRange(srcNamedAbilities);
        }
    }
}
