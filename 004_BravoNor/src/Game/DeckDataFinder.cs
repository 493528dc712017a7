using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// The deck a player plays in the running game, read from the cards the player owns: its
    /// superpowers are the cards of its superpower pool, the main deck every other card, one
    /// entry per copy, in the order the cards were made.
    /// </summary>
    public class DeckDataFinder
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        public DeckData FindDeck(int playerEntityId)
        {
            DeckData deck = new DeckData();
            foreach (Entity entity in EntityModel.GetAllEntities())
            {
                Card card = entity.GetComponent<Card>();
                Owner owner = entity.GetComponent<Owner>();
                if (card == null || owner == null || owner.OwnerId != playerEntityId)
                {
                    continue;
                }
                if (entity.HasComponent<SuperpowerPoolElement>())
                {
                    deck.SuperpowerOverrideCardIds.Add(card.Guid);
                }
                else
                {
                    deck.MainDeckCardIds.Add(card.Guid);
                }
            }
            return deck;
        }
    }
}
