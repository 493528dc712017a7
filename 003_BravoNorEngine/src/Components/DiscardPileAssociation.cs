/*
 * Points at a discard pile entity by id, with -1 as the initial and reset value; deep copy
 * duplicates that int.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class DiscardPileAssociation : Component
    {
        public int DiscardPileId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            DiscardPileId = -1;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            DiscardPileId = ( (DiscardPileAssociation) source ).DiscardPileId;
        }
    }
}
