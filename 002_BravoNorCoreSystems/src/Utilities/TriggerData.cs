using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
    /// <summary>
    /// One firing of an effect entity: which entity fired and what the trigger's target was.
    /// Pooled, and used as a dictionary key by reference.
    /// </summary>
    public class TriggerData : Poolable
    {
        public int EffectEntityId = -1;
        public int OriginalTargetId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            EffectEntityId = -1;
            OriginalTargetId = -1;
        }
    }
}
