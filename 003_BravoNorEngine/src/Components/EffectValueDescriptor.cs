/*
 * Maps destination effect values to their source values for an entity; MapValue fills the map,
 * pooling empties it and copying replaces it entry by entry.
 */
using System.Collections.Generic;
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    public class EffectValueDescriptor : Component, Poolable, DeepCopyable
    {
        public readonly Dictionary<EffectValue, EffectValue> DestToSourceMap = new Dictionary<EffectValue, EffectValue>();

        /// <summary>
        /// Keyed by destination, so mapping two sources to one destination keeps only the last,
        /// while one source may feed many destinations.
        /// </summary>
        public void MapValue(EffectValue source, EffectValue destination)
        {
            DestToSourceMap[destination] = source;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            DestToSourceMap.Clear();
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            DestToSourceMap.Clear();
            var srcMap = ((EffectValueDescriptor)source).DestToSourceMap;
            // Entries are copied one by one into this instance's readonly dictionary, which cannot
            // be reassigned.
            foreach (var key in srcMap.Keys)
            {
                DestToSourceMap[key] = srcMap[key];
            }
        }
    }
}
