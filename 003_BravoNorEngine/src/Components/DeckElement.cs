/*
 * Holds the id of a deck entity as a plain int, starting at -1 and returned to -1 on reset; deep
 * copy copies it.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class DeckElement : Component
    {
        public int DeckEntityId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            DeckEntityId = -1;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            DeckEntityId = ( (DeckElement) source ).DeckEntityId;
        }
    }
}
