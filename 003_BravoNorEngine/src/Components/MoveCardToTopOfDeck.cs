/*
 * Holds a card guid, a turn number and an optional pooled EntityQuery for a player. The component
 * owns that query: pooling returns it, and copying acquires a new one of the same type and
 * deep-copies into it.
 */
namespace BravoNor.Engine.Components
{
    public class MoveCardToTopOfDeck : Component, Poolable, DeepCopyable
    {
        public int CardGuid;
        public EntityQuery PlayerQuery;
        public int TurnNumber;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            // -1 equals Card.INVALID_CARD_GUID.
            CardGuid = -1;
            TurnNumber = 0;

            // Only a non-null query goes back to the pool; nulling the field afterwards leaves
            // this instance with no reference to the returned object.
            if (PlayerQuery != null)
            {
                instanceManager.Return(PlayerQuery);
            }
            PlayerQuery = null;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            MoveCardToTopOfDeck srcComponent = (MoveCardToTopOfDeck)source;

            // A separate pooled clone rather than a shared reference, so returning one component
            // does not release the other's query.
            PlayerQuery = ClonePlayerQuery(srcComponent, instanceManager);
            CardGuid = srcComponent.CardGuid;
            TurnNumber = srcComponent.TurnNumber;
        }

        private EntityQuery ClonePlayerQuery(MoveCardToTopOfDeck source, InstanceManager instanceManager)
        {
            if (source.PlayerQuery != null) 
            {
                // Acquiring by runtime type means a subclass of EntityQuery is copied as that same
                // subclass before its state is deep-copied.
                var finder = (EntityQuery)instanceManager.Acquire(source.PlayerQuery.GetType());
                finder.DeepCopyFrom(source.PlayerQuery, instanceManager);
                return finder;
            }

            return null;
        }
    }
}
