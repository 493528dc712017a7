/*
 * Holds an owner entity id as an int; -1 is the initial and reset value, copied as-is on deep
 * copy.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class Owner : Component
    {
        public int OwnerId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            OwnerId = -1;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            OwnerId = ( (Owner) source ).OwnerId;
        }
    }
}
