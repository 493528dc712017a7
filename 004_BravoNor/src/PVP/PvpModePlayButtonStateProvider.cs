/*
 * Decides whether Play can be pressed. A faction must already be selected, and the deck id stored
 * in GameConfig.PlayerSelectionData must be valid according to SelectedDeckProvider.
 */
using BravoNor.Decks;
using BravoNor.Game;

namespace BravoNor.PVP
{
    public class PvpModePlayButtonStateProvider
    {
        [Inject]
        public PvpSelectionPersister SelectionPersister { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public SelectedDeckProvider DeckProvider { private get; set; }

        public bool IsPlayButtonEnabled()
        {
            bool hasSelectedFaction = SelectionPersister.HasSelectedFaction();
            if (!hasSelectedFaction)
            {
                return false;
            }
            
            // The deck id comes from GameConfig rather than from the selection persister, so it
            // reflects whatever deck that config currently holds.
            string selectedDeckId = GameConfig.PlayerSelectionData.DeckId;
            bool isValidDeck = DeckProvider.IsValidDeck(selectedDeckId);
            return isValidDeck;
        }
    }
}
