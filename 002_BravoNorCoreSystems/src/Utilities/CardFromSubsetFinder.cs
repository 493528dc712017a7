/*
 * Picks a random card id from the cards whose tags contain a given subset. The lane overload also
 * demands aquatic cards when the lane entity has WaterTerrain, and the other overload never does.
 * Candidate lists come from the InstanceManager pool: the full card list is returned inside
 * FindCardsInSubset, and the caller returns the filtered list after picking. Both overloads return
 * -1 when nothing matches.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class CardFromSubsetFinder
    {
        [Inject]
        public CardDataProvider CardDataMap { private get; set; }

        [Inject]
        public MtRandom Rng { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EntityModel Model { private get; set; }

        public int FindCard(string subset, int laneId)
        {
            CardDataCriteria criteria = GetCriteria(subset, laneId);

            PoolableList<CardData> cards = FindCardsInSubset(criteria);
            int cardId = PickRandomGuid(cards);

            Instances.Return(cards);

            return cardId;
        }

        public int FindCard(string subset)
        {
            CardDataCriteria criteria = GetCriteria(subset);

            PoolableList<CardData> cards = FindCardsInSubset(criteria);
            int cardId = PickRandomGuid(cards);

            Instances.Return(cards);

            return cardId;
        }

        private PoolableList<CardData> FindCardsInSubset(CardDataCriteria criteria)
        {
            // The provider fills this list rather than returning one, and the list is released
            // before this method returns.
            PoolableList<CardData> allCards = Instances.Acquire<PoolableList<CardData>>();
            CardDataMap.GetAllCards(allCards);
            PoolableList<CardData> compatibleCards = Instances.Acquire<PoolableList<CardData>>();

            foreach (CardData card in allCards)
            {
                if (criteria.Matches(card))
                {
                    compatibleCards.Add(card);
                }
            }
            Instances.Return(allCards);

            return compatibleCards;
        }

        private int PickRandomGuid(System.Collections.Generic.IList<CardData> cards)
        {
            // Guards both Rng.Next and the indexing below against an empty list.
            if (cards.Count == 0)
            {
                return -1;
            }

            // The drawn value indexes the filtered list directly. With three matching cards, the
            // index comes from Rng.Next(3).
            int randIndex = Rng.Next(cards.Count);
            return cards[randIndex].Id;
        }

        private CardDataCriteria GetCriteria(string subset, int laneId)
        {
            Entity laneEntity = Model.GetEntityById(laneId);
            // Only the lane's terrain is checked; the subset string is passed through unchanged.
            bool mustBeAquatic = laneEntity.HasComponent<WaterTerrain>();

            return new CardDataCriteria
            {
                Subset = subset,
                MustBeAquatic = mustBeAquatic
            };
        }

        private CardDataCriteria GetCriteria(string subset)
        {
            return new CardDataCriteria
            {
                Subset = subset,
                MustBeAquatic = false
            };
        }
    }
}
