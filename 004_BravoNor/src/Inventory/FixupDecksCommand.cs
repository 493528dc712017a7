/*
 * Goes through every hero's saved decks and removes each card that DeckEditorUtils rejects for
 * that hero's main deck. When anything was removed, AutoDeckBuilder rebuilds the deck from the
 * remaining cards, the result replaces the deck's cards, and the deck is marked modified and
 * persisted. Decks that needed no removal are not rebuilt or saved. Heroes whose deck id list is
 * null are skipped.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Core;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Decks;
using BravoNor.Engine.Data;
using BravoNor.Game;

namespace BravoNor.Inventory
{
    public class FixupDecksCommand : HeroesCommand
    {
        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        [Inject]
        public PlayerDeckProvider PlayerDeckProvider { private get; set; }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        [Inject]
        public AutoDeckBuilder AutoDeckBuilder { get; set; }

        public override void Execute()
        {
            var heroIds = HeroDataService.GetAllHeroIds();
            for (int i = 0; i < heroIds.Count; ++i)
            {
                var heroId = heroIds[i];
                var hero = HeroDataService.GetHero(heroId);
                var deckIds = PlayerDeckProvider.GetDeckIdsForHero(heroId);
                if (deckIds == null)
                {
                    continue;
                }

                for (int j = 0; j < deckIds.Count; ++j)
                {
                    bool wasModified = false;
                    var deck = PlayerDeckProvider.FindDeckById(deckIds[j]);
                    for (int k = 0; k < deck.Cards.Count; ++k)
                    {
                        var cardId = deck.Cards[k];
                        var card = CardDataProvider.GetCardData(cardId);
                        if (!DeckEditorUtils.IsCardAllowedInMainDeck(hero, card))
                        {
                            wasModified = true;
                            // Stepping k back makes the next pass check the card that slid into
                            // this slot. Example: in [a, b, c], if b is rejected at k = 1, the
                            // list becomes [a, c], k drops to 0 and then rises to 1, so c is
                            // checked next.
                            deck.Cards.Remove(cardId);
                            --k;
                        }
                    }

                    if (wasModified)
                    {
                        DeckData newDeckData = new DeckData();
                        newDeckData.MainDeckCardIds.AddRange(deck.Cards);
                        // The rebuild starts from the surviving cards only, and the builder's
                        // main-deck list then replaces the deck's cards completely.
                        AutoDeckBuilderResults results = AutoDeckBuilder.BuildDeckForHero(deck.HeroId, string.Empty, newDeckData);
                        deck.Cards.Clear();
                        deck.Cards.AddRange(results.DeckData.MainDeckCardIds);
                        PlayerDeckProvider.MarkDeckAsModified(deck.Id);
                        // Changes are persisted right after each modified deck rather than once at
                        // the end.
                        PlayerDeckProvider.PersistChanges();
                        
                    }
                }
            }
        }
    }
}
