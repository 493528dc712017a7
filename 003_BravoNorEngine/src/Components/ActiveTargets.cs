/*
 * Keeps a list of target ids on an entity, emptied when the component returns to the pool and
 * replaced wholesale when copied.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Components
{
    public class ActiveTargets : Component, Poolable, DeepCopyable
    {
        public readonly List<int> TargetIds = new List<int>();

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            TargetIds.Clear();
        }

        public void DeepCopyFrom(object cloneComponent, InstanceManager instanceManager)
        {
            // Clearing first makes the copy replace, not append to, any ids this instance already
            // held.
            TargetIds.Clear();
            TargetIds.AddRange(((ActiveTargets)cloneComponent).TargetIds);
        }
    }
}
