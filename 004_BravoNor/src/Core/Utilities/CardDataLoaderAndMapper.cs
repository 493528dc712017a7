using System;
using System.Collections.Generic;
using BravoNor.Engine.Data;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Reads the card list (a JSON array of card definitions) and hands it to the card catalogue.
    /// </summary>
    public class CardDataLoaderAndMapper
    {
        [Inject]
        public CardDataSetter CardDataSetter { private get; set; }

        [Inject]
        public JsonClassDeserializationWrapper Serializer { private get; set; }

        public void LoadAndMapAllCards(string cardListJson)
        {
            if (string.IsNullOrEmpty(cardListJson))
            {
                throw new ArgumentException("No card data to load.");
            }
            var cards = Serializer.Deserialize(typeof(List<CardData>), cardListJson) as List<CardData>;
            if (cards == null)
            {
                throw new ArgumentException("The card data is not a list of cards.");
            }
            CardDataSetter.SetAllCards(cards);
        }
    }
}
