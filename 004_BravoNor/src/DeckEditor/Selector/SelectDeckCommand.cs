/*
 * Declares the deck selector signals and a command that selects a deck by id. The command passes
 * the id to SelectedDeckPersister and then records it as the recent deck for its hero's faction.
 */
using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.Decks;
using strange.extensions.signal.impl;

namespace BravoNor.DeckEditor.Selector
{
    public class DeckSelectedSignal : Signal<string> {}

    public class RefreshDeckSelectionSignal : Signal {}
    
    public class DeckSelectorWidgetSelectedSignal : Signal<DeckSelectionItem> { }
    
    public class DeckSelectorWidgetDeletionSignal : Signal<DeckSelectionItem> { }

    public class SelectDeckCommand : HeroesCommand
    {
        [Inject]
        public string DeckId { private get; set; }

        [Inject]
        public PlayerDeckProvider PlayerDeckProvider { private get; set; }

        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        [Inject]
        public RecentDeckHelper RecentDeckHelper { private get; set; }
        
        [Inject]
        public SelectedDeckPersister SelectedDeckPersister { private get; set; }
        
        public override void Execute()
        {
            SelectedDeckPersister.SelectDeck(DeckId);
            SaveAsRecentDeckIfValid();
        }

        private void SaveAsRecentDeckIfValid()
        {
            // Records recency only when the persister reports a selected deck after SelectDeck.
            if (SelectedDeckPersister.HasSelectedDeck())
            {
                var playerDeck = PlayerDeckProvider.FindDeckById(DeckId);
                // The faction comes from the hero's data, not from the deck itself.
                var faction = HeroDataService.GetHero(playerDeck.HeroId).Faction;
                RecentDeckHelper.SaveRecentDeck(faction, playerDeck.HeroId, DeckId);
            }
        }
    }
}
