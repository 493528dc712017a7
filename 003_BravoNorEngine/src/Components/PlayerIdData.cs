/*
 * Pairs an int entity id, initialised and reset to -1, with a string player id reset to null; deep
 * copy copies both, sharing the immutable string.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class PlayerIdData : Component
    {
        public int EntityId = -1;

        public string PlayerId;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            PlayerId = null;
            EntityId = -1;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            PlayerId = ( (PlayerIdData) source ).PlayerId;
            EntityId = ( (PlayerIdData) source ).EntityId;
        }
    }
}
