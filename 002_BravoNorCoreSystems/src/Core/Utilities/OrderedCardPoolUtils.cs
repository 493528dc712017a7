using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class OrderedCardPoolUtils
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public MtRandom Rng { private get; set; }

        /// <summary>
        /// Shuffles the deck of the given player with the match's seeded generator, so the same
        /// seed gives the same order.
        /// </summary>
        public void ShuffleCardPool(int playerId)
        {
            Entity player = Model.GetEntityById(playerId);
            Entity deck = PlayerUtils.GetDeckEntityFromPlayer(player, Model);
            Shuffle(deck.GetComponent<OrderedCardPool>().CardIds);
        }

        private void Shuffle(List<int> cardIds)
        {
            // Fisher-Yates: each position takes a card from those not yet placed.
            for (int i = cardIds.Count - 1; i > 0; i--)
            {
                int j = Rng.Next(i + 1);
                int card = cardIds[i];
                cardIds[i] = cardIds[j];
                cardIds[j] = card;
            }
        }
    }
}
