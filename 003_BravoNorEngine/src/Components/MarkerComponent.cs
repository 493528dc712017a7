/*
 * Base for field-less components; both methods are empty since there is nothing to reset or copy.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class MarkerComponent : Component
    {
        public void HandleReturnToPool(InstanceManager instanceManager)
        { }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        { }
    }
}
