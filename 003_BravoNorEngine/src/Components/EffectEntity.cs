/*
 * Stores a source entity id as an int, set to -1 initially and on reset, and copied directly on
 * deep copy.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Components
{
    public class EffectEntity : Component
    {
        public int SourceId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            SourceId = -1;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            SourceId = ( (EffectEntity) source ).SourceId;
        }
    }
}
