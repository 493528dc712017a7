/*
 * Records the ids of the locations an entity was last in, appended one at a time or in bulk,
 * queried by WasInLocation, cleared on pooling.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Components
{
    public class InLimbo : Component, Poolable, DeepCopyable
    {
        public readonly List<int> LastLocationIds = new List<int>();

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            LastLocationIds.Clear();
        }

        public void AddLastLocation(int locationId)
        {
            // Ids are appended without a check, so duplicates are kept; WasInLocation only asks
            // whether an id appears at least once.
            LastLocationIds.Add(locationId);
        }

        public void AddLastLocations(IEnumerable<int> locationIds) 
        {
            LastLocationIds.AddRange(locationIds);
        }

        public bool WasInLocation(int locationId)
        {
            return LastLocationIds.Contains(locationId);
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var inLimbo = (InLimbo)source;
            // Clearing first makes the copy replace the current history rather than extend it.
            LastLocationIds.Clear();
            LastLocationIds.AddRange(inLimbo.LastLocationIds);
        }
    }
}
