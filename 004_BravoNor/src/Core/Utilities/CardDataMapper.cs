using System.Collections.Generic;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// The card catalogue in memory, by guid. The app binds one instance as both the provider and
    /// the setter, so what the loader sets is what the provider returns.
    /// </summary>
    public class CardDataMapper : CardDataProvider, CardDataSetter
    {
        private readonly Dictionary<int, CardData> CardsById = new Dictionary<int, CardData>();

        public void SetAllCards(IEnumerable<CardData> cards)
        {
            CardsById.Clear();
            foreach (var card in cards)
            {
                // A guid listed twice keeps its last definition.
                CardsById[card.Id] = card;
            }
        }

        public CardData GetCardData(int cardGuid)
        {
            CardData card;
            CardsById.TryGetValue(cardGuid, out card);
            return card;
        }

        public void GetAllCards(ICollection<CardData> cards)
        {
            foreach (var card in CardsById.Values)
            {
                cards.Add(card);
            }
        }
    }
}
