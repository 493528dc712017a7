/*
 * Keeps a list of target entity ids; reset empties it and deep copy clears before appending the
 * source's ids, so the copy owns a separate list.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class MinHealthSource : Component
    {
        public readonly List<int> TargetIds = new List<int>();

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            TargetIds.Clear();
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            TargetIds.Clear();
            TargetIds.AddRange(( (MinHealthSource) source ).TargetIds);
        }
    }
}
