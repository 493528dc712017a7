/*
 * Declares getting, setting and clearing the locally held player deck collection.
 */
using BravoNor.Engine.Data;

namespace BravoNor.Decks
{
    public interface DecksHolder
    {
        PlayerDeckCollection GetLocalPlayerDecks();
        void SetLocalDecks(PlayerDeckCollection deckCollection);
        void ClearLocalDecks();
    }
}
