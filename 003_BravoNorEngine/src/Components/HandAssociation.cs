/*
 * Links to a hand entity by id; -1 is the initial and reset value, and deep copy duplicates the
 * int.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class HandAssociation : Component
    {
        public int HandEntityId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            HandEntityId = -1;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            HandEntityId = ( (HandAssociation) source ).HandEntityId;
        }
    }
}
