/*
 * Marks each main-deck card id of a deck in the locally stored seen lists, adding every id to both
 * SeenCards and SeenCardCopies. The local data is persisted once, after the loop.
 */
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;
using BravoNor.LocalDataStore;
using UnityEngine;

namespace BravoNor
{
    public class PveDeckProcessor : DeckProcessor
    {
        readonly LocalDataProvider DataProvider;

        public PveDeckProcessor(LocalDataProvider dataProvider)
        {
            DataProvider = dataProvider;
        }

        public void ProcessDeck(DeckData deckData)
        {
            var localData = DataProvider.GetLocalData();

            for (var i = 0; i < deckData.MainDeckCardIds.Count; i++)
            {
                localData.SeenCards.Add(deckData.MainDeckCardIds[i]);
                localData.SeenCardCopies.Add(deckData.MainDeckCardIds[i]);
            }

            DataProvider.PersistLocalData();
        }
    }
}
