/*
 * Holds one hand entity id as an int that starts at -1, returns to -1 on reset and is copied
 * verbatim.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class HandElement : Component
    {
        public int HandEntityId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            HandEntityId = -1;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            HandEntityId = ( (HandElement) source ).HandEntityId;
        }
    }
}
