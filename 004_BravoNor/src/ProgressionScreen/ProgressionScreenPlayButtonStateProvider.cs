/*
 * Decides whether play is allowed: it reads the deck ID from the game config's player selection
 * and returns the deck provider's validity verdict for it, with no other condition added.
 */
using BravoNor.Decks;
using BravoNor.Game;

namespace BravoNor.ProgressionScreen
{
    public class ProgressionScreenPlayButtonStateProvider
    {
        // Section: Injected Dependencies

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public SelectedDeckProvider DeckProvider { private get; set; }

        // Section: Public API

        public bool IsPlayButtonEnabled()
        {
            string selectedDeckId = GameConfig.PlayerSelectionData.DeckId;
            bool hasValidDeckSelection = DeckProvider.IsValidDeck(selectedDeckId);

            return hasValidDeckSelection;
        }
    }
}
