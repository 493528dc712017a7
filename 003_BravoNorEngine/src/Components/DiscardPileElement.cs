/*
 * Stores one discard pile entity id, initialised and reset to -1, and copied verbatim from the
 * source on deep copy.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class DiscardPileElement : Component
    {
        public int DiscardPileId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            DiscardPileId = -1;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            DiscardPileId = ( (DiscardPileElement) source ).DiscardPileId;
        }
    }
}
