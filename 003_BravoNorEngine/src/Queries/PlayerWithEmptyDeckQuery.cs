using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A player whose deck holds no cards.
    /// </summary>
    public class PlayerWithEmptyDeckQuery : EntityQuery
    {
        /// <summary>
        /// A deck entity without an OrderedCardPool also counts as empty. Non-players and entities
        /// without DeckAssociation never match.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            DeckAssociation deckAssociation = entity.GetComponent<DeckAssociation>();
            if (!entity.HasComponent<Player>() || deckAssociation == null)
            {
                return false;
            }
            OrderedCardPool cards = context.Model.GetComponentByEntityId<OrderedCardPool>(deckAssociation.DeckEntityId);
            return cards == null || cards.CardIds.Count == 0;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
