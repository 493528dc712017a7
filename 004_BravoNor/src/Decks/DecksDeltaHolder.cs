/*
 * Declares getting, setting and clearing the local deck deltas, plus a NeedsSync check.
 */
using BravoNor.Engine.Data;

namespace BravoNor.Decks
{
    public interface DecksDeltaHolder
    {
        PlayerDeckCollection GetLocalPlayerDeckDeltas();
        void SetLocalDeckDeltas(PlayerDeckCollection deckDeltaCollection);
        void ClearLocalDeckDeltas();

        bool NeedsSync();
    }
}
