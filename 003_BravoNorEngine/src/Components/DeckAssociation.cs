/*
 * Links this entity to a deck entity by id; -1 is both the initial and the reset value, and
 * copying duplicates the int.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class DeckAssociation : Component
    {
        public int DeckEntityId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            DeckEntityId = -1;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            DeckEntityId = ( (DeckAssociation) source ).DeckEntityId;
        }
    }
}
