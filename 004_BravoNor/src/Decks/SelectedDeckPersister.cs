/*
 * Keeps Config.PlayerSelectionData's hero id and deck id pointing at an existing deck together, or
 * clears both. SelectDefaultDeck first asks SelectedDeckProvider for a recent or valid deck of the
 * faction. Failing that, it takes the faction's first deck id through SelectDeck, and clears the
 * selection when even that fails. HasSelectedDeck only reports whether a deck id is stored.
 */
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Game;

namespace BravoNor.Decks
{
    public class SelectedDeckPersister
    {
        [Inject]
        public SelectedDeckProvider SelectedDeckProvider { private get; set; }

        [Inject]
        public PlayerDeckProvider PlayerDeckProvider { private get; set; }

        [Inject]
        public GameConfig Config { private get; set; }

        /// <summary>
        /// Acts only when the stored deck id doesn't resolve, so an existing selection is left
        /// untouched whatever its validity.
        /// </summary>
        public void EnsureDeckIsSelected()
        {
            // ensure at least something is selected

            PlayerDeck selectedDeck = PlayerDeckProvider.FindDeckById(Config.PlayerSelectionData.DeckId);
            if (selectedDeck == null)
            {
                // first-time player (or tutorial skipped, so we don't have one) select a hero and deck

                SelectDefaultDeck(Config.PlayerSelectionData.Faction);
            }
        }

        /// <summary>
        /// Both ids are taken from the found deck, so the stored hero id always matches that deck's
        /// HeroId. An id that doesn't resolve clears both ids.
        /// </summary>
        public void SelectDeck(string deckId)
        {
            var selectedDeck = PlayerDeckProvider.FindDeckById(deckId);

            if ( selectedDeck != null)
            {
                Config.PlayerSelectionData.HeroId = selectedDeck.HeroId;
                Config.PlayerSelectionData.DeckId = selectedDeck.Id;
            }
            else
            {
                ClearSelections();
            }
             
        }

        /// <summary>
        /// FactionType.All has no single faction to pick from, so it clears the selection instead.
        /// </summary>
        public virtual void SelectDefaultDeck(FactionType faction)
        {
            if (faction == FactionType.All)
            {
                ClearSelections();

                return;
            }

            SelectDeckForFaction(faction);
        }

        private void SelectDeckForFaction(FactionType faction)
        {
            // GetMostRecentDeck already falls back to the first valid deck of the faction, so null
            // here means no recent deck resolved and no valid deck was found.
            PlayerDeck deckToSelect = SelectedDeckProvider.GetMostRecentDeck(faction);

            if (deckToSelect != null)
            {
                Config.PlayerSelectionData.HeroId = deckToSelect.HeroId;
                Config.PlayerSelectionData.DeckId = deckToSelect.Id;
            }
            else
            {
                SelectAnyDeck(faction);
            }
        }

        private void SelectAnyDeck(FactionType faction)
        {
            var deckIds = PlayerDeckProvider.GetDeckIdsForFaction(faction);
            if (deckIds.Count > 0)
            {
                // This fallback takes the first id without a validity check. SelectDeck clears the
                // selection if that id doesn't resolve.
                SelectDeck( deckIds[0] );
            }
            else
            {
                ClearSelections();
            }
        }

        private void ClearSelections()
        {
            Config.PlayerSelectionData.HeroId = string.Empty;
            Config.PlayerSelectionData.DeckId = string.Empty;
        }

        /// <summary>
        /// Checks only that a deck id is stored, not that it still resolves to a deck.
        /// </summary>
        public bool HasSelectedDeck()
        {
            return !string.IsNullOrEmpty(Config.PlayerSelectionData.DeckId);
        }
    }
}
