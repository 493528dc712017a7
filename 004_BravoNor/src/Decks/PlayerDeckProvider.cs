/*
 * Declares the player deck store operations: creating and finding decks, listing them by faction
 * or hero, naming, deleting and marking them as modified, plus PersistChanges to write the changes
 * made through these calls.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Data;

namespace BravoNor.Decks
{
    public interface PlayerDeckProvider
    {
        PlayerDeck CreateNewDeck(string heroId);

        PlayerDeck FindDeckById(string deckId);

        List<string> GetDeckIdsForFaction(FactionType faction);

        bool HasDecksForFaction(FactionType factionType);

        List<string> GetDeckIdsForHero(string heroId);

        string GetDefaultDeckName(string heroId, int deckIndex);

        void DeleteDeck(string deckId);

        void MarkDeckAsModified(string modifiedDeckId);

        void ClearAllDecks();

        void PersistChanges();
    }
}
