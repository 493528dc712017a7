/*
 * Makes sure a hero has at least one deck. For the hero id passed with
 * EnsureDeckExistsForHeroSignal, the command does nothing when decks exist. Otherwise it creates a
 * deck, fills it with an auto-built card list and persists the deck store.
 */
using BravoNor.Application;
using BravoNor.Game;
using System.Collections.Generic;

namespace BravoNor.Decks
{
    public class EnsureDeckExistsForHeroSignal : strange.extensions.signal.impl.Signal<string>
    {
        public EnsureDeckExistsForHeroSignal()
        {
        }
    }

    public class EnsureDeckExistsForHeroCommand : TimedCommand
    {
        public EnsureDeckExistsForHeroCommand()
        {
        }

        [Inject]
        public string HeroId { private get; set; }

        [Inject]
        public PlayerDeckProvider PlayerDeckProvider { private get; set; }

        [Inject]
        public AutoDeckBuilder AutoDeckBuilder { private get; set; }

        protected override void OnExecute()
        {
            List<string> existingDeckIds = this.PlayerDeckProvider.GetDeckIdsForHero(this.HeroId);
            if (existingDeckIds.Count > 0)
            {
                return;
            }

            var autodeck = this.PlayerDeckProvider.CreateNewDeck(this.HeroId);
            var autoDeckBuilder = AutoDeckBuilder.BuildDeckForHero(HeroId, string.Empty, new Core.Utilities.DeckData());
            // The card list is cleared first so that it holds exactly the auto-built ids.
            autodeck.Cards.Clear();
            autodeck.Cards.AddRange(autoDeckBuilder.DeckData.MainDeckCardIds);
            // CreateNewDeck already logged an added entry with no cards, so this modified entry
            // captures the filled list.
            this.PlayerDeckProvider.MarkDeckAsModified(autodeck.Id);
            this.PlayerDeckProvider.PersistChanges();
        }
    }
}
