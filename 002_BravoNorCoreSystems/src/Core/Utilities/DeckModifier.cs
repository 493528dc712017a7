using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Puts cards into a deck's OrderedCardPool, whose list runs from top to bottom.
    /// </summary>
    public class DeckModifier
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public MtRandom Rng { private get; set; }

        /// <summary>
        /// Top is drawn next, Bottom last; Random picks any of the Count + 1 places.
        /// </summary>
        public void AddCardToPosition(int cardId, int deckId, DeckPosition position)
        {
            Entity deck = Model.GetEntityById(deckId);
            OrderedCardPool pool = deck.GetComponent<OrderedCardPool>();

            int index;
            switch (position)
            {
                case DeckPosition.Top:
                    index = 0;
                    break;
                case DeckPosition.Random:
                    index = Rng.Next(pool.CardIds.Count + 1);
                    break;
                default:
                    index = pool.CardIds.Count;
                    break;
            }
            pool.CardIds.Insert(index, cardId);

            Entity card = Model.GetEntityById(cardId);
            card.GetOrAddComponent<DeckElement>().DeckEntityId = deckId;
        }

        /// <summary>
        /// Takes the card out of the deck; a card that is not in it is left as it is.
        /// </summary>
        public void RemoveCard(int cardId, int deckId)
        {
            OrderedCardPool pool = Model.GetEntityById(deckId).GetComponent<OrderedCardPool>();
            if (pool.CardIds.Remove(cardId))
            {
                Model.GetEntityById(cardId).RemoveComponent<DeckElement>();
            }
        }
    }
}
