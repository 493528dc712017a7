using System.Linq;
using BravoNor.CollectionScreen;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.DeckEditor;
using BravoNor.Decks;
using BravoNor.DeckEditor.Selector;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.HeroSelect;
using BravoNor.Inventory;
using BravoNor.UI;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Collection
{
    /// <summary>
    /// The deck selector as the collection's decks button opens it, in the running app: it lists
    /// the player's decks of the faction shown beside a widget for a new deck; a deck short of a
    /// legal deck is marked invalid and cannot be chosen; a hero the player lacks shows the
    /// invalid-deck toast.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class DeckSelectorTests
    {
        [Fact]
        public void The_selector_opened_from_the_collection_lists_the_players_decks_and_chooses_a_valid_one_only()
        {
            using (var app = new RunningApp())
            {
                // The player has four copies of each card Penelopea may use (as from packs); two
                // decks saved as the deck editor saves them: one of 40 of those copies, and a later
                // one of a copy of each plant card owned, short of a legal deck.
                var allowed = app.GiveMostCopiesOfTheCardsTheHeroMayUse("Penelopea");
                var owned = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().Cards;
                var cards = app.Get<CardDataProvider>();
                var editor = app.Get<PlayerDeckDeckEditorDataProvider>();
                var legal = app.Get<PlayerDeckProvider>().CreateNewDeck("Penelopea");
                editor.DeckId = legal.Id;
                editor.SaveOverDeck(allowed.SelectMany(id => Enumerable.Repeat(id, DeckEditorDeckValidator.MaxCopiesPerCard)).Take(40));
                Assert.Equal(40, app.Get<PlayerDeckProvider>().FindDeckById(legal.Id).Cards.Count);
                var deck = app.Get<PlayerDeckProvider>().CreateNewDeck("Penelopea");
                editor.DeckId = deck.Id;
                editor.SaveOverDeck(owned.Keys.Where(id => cards.GetCardData(id).Faction == FactionType.Plants));

                app.Get<ShowCollectionScreenSignal>().Dispatch();
                Assert.True(RunningApp.RunFramesUntil(() => CollectionScreenTests.ShownCards().Count > 0, 20), "the collection lists cards");
                RunningApp.Tap(Object.FindObjectOfType<CollectionScreenView>().transform.Find("DecksButton").gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectsOfType<DeckWidgetView>().Any(w => w.DeckNameLabel.text == deck.Name), 10), "the selector lists the deck");

                // Beside the decks, a locked widget for each plant hero the player lacks and one
                // that offers a new deck.
                var heroes = app.Get<HeroDataService>();
                int lacked = heroes.GetAllHeroIds().Count(h => heroes.GetHero(h).Faction == FactionType.Plants
                    && !PlayerInventoryUtility.HasHero(h, app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().Heroes));
                var widgets = Object.FindObjectsOfType<DeckWidgetView>();
                Assert.Equal(lacked, widgets.Count(w => w.State == DeckSelectorType.Locked));
                Assert.Single(widgets, w => w.CreateNewDeckLabel.gameObject.activeSelf);
                var widget = widgets.Single(w => w.DeckNameLabel.text == deck.Name);
                var legalWidget = widgets.Single(w => w.DeckNameLabel.text == legal.Name);

                // The short deck is listed as invalid, and a tap on it does not choose it.
                Assert.Equal(DeckSelectorType.Invalid, widget.State & DeckSelectorType.Invalid);
                Assert.True(widget.EditButton.gameObject.activeSelf);
                Assert.Equal((DeckSelectorType)0, legalWidget.State & DeckSelectorType.Invalid);
                var selection = app.Get<GameConfig>().PlayerSelectionData;
                string selected = selection.DeckId;
                Assert.NotEqual(legal.Id, selected);
                RunningApp.Tap(widget.SelectedDeckButton.gameObject);
                RunningApp.RunFramesUntil(() => false, 1);
                Assert.NotNull(Object.FindObjectOfType<DeckSelectorContentView>());
                Assert.Equal(selected, selection.DeckId);
                Assert.Null(Object.FindObjectOfType<InvalidDeckComponent>());

                // A tap on a locked hero's widget shows the invalid-deck toast over the selector.
                RunningApp.Tap(widgets.First(w => w.State == DeckSelectorType.Locked).SelectedDeckButton.gameObject);
                RunningApp.RunFramesUntil(() => false, 1);
                Assert.NotNull(Object.FindObjectOfType<DeckSelectorContentView>().GetComponentInChildren<InvalidDeckComponent>());

                // A tap on the legal deck chooses it, and the selector closes.
                RunningApp.Tap(legalWidget.SelectedDeckButton.gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<DeckSelectorContentView>() == null, 10), "the selector closes");
                Assert.Equal(legal.Id, selection.DeckId);
                Assert.Equal(legal.Id, app.Get<RecentDeckHelper>().GetRecentDeck(FactionType.Plants).Id);
            }
        }

        [Fact]
        public void The_selector_for_the_active_deck_opens_for_the_faction_of_that_decks_hero()
        {
            using (var app = new RunningApp())
            {
                var deck = app.Get<PlayerDeckProvider>().CreateNewDeck("Penelopea");
                app.Get<SelectedDeckPersister>().SelectDeck(deck.Id);
                app.Get<GameConfig>().PlayerSelectionData.Faction = FactionType.Zombies;

                app.Get<ShowDeckSelectorForActiveDeckSignal>().Dispatch();
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<DeckSelectorContentView>() != null, 10), "the selector opens");
                Assert.Equal(FactionType.Plants, Object.FindObjectOfType<DeckSelectorContentView>().FactionType);
            }
        }

        [Fact]
        public void Deleting_a_deck_in_the_selector_asks_first_and_a_yes_deletes_it()
        {
            using (var app = new RunningApp())
            {
                var decks = app.Get<PlayerDeckProvider>();
                var deck = decks.CreateNewDeck("Penelopea");
                app.Get<ShowDeckSelectorScreenSignal>().Dispatch(FactionType.Plants);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectsOfType<DeckWidgetView>().Any(w => w.DeckNameLabel.text == deck.Name), 10), "the selector lists the deck");
                var widget = Object.FindObjectsOfType<DeckWidgetView>().Single(w => w.DeckNameLabel.text == deck.Name);

                // The selector's delete button turns the decks' delete buttons on.
                RunningApp.Tap(Object.FindObjectOfType<DeckSelectorContentView>().DeleteButton.gameObject);
                Assert.True(widget.DeleteButton.gameObject.activeSelf);
                RunningApp.Tap(widget.DeleteButton.gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<DeleteTeamConfirmScreenView>() != null, 10), "the deletion is asked");
                RunningApp.RunFramesUntil(() => false, 1);
                Assert.NotNull(decks.FindDeckById(deck.Id));

                RunningApp.Tap(Object.FindObjectOfType<DeleteTeamConfirmScreenView>().transform.Find("YesButton").gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<DeleteTeamConfirmScreenView>() == null, 10), "the question is gone");
                Assert.Null(decks.FindDeckById(deck.Id));
                Assert.DoesNotContain(Object.FindObjectsOfType<DeckWidgetView>(), w => w.DeckNameLabel.text == deck.Name);
            }
        }

        [Fact]
        public void A_new_deck_from_the_selector_is_made_for_a_hero_the_player_owns_and_a_locked_one_shows_the_toast()
        {
            using (var app = new RunningApp())
            {
                var heroes = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().Heroes;
                var zombies = new[] { "Gargantuar", "CptBrainz" };
                string owned = zombies.First(h => heroes.ContainsKey(h) && heroes[h] > 0);
                string lacked = zombies.First(h => h != owned);
                var decks = app.Get<PlayerDeckProvider>();
                int before = decks.GetDeckIdsForHero(owned).Count;
                app.Get<ShowDeckSelectorScreenSignal>().Dispatch(FactionType.Zombies);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectsOfType<DeckWidgetView>().Any(w => w.CreateNewDeckLabel.gameObject.activeSelf), 10), "the selector offers a new deck");

                RunningApp.Tap(Object.FindObjectsOfType<DeckWidgetView>().Single(w => w.CreateNewDeckLabel.gameObject.activeSelf).CreateDeckButton.gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectsOfType<AutomationFindable>().Any(f => f.AutomationId == "HeroIcon_" + owned.ToLower()), 10), "the heroes are offered");
                RunningApp.RunFramesUntil(() => false, 1);
                var screen = Object.FindObjectOfType<SelectHeroForNewDeckScreenView>();

                RunningApp.Tap(Object.FindObjectsOfType<AutomationFindable>().Single(f => f.AutomationId == "HeroIcon_" + lacked.ToLower()).gameObject);
                RunningApp.RunFramesUntil(() => false, 1);
                Assert.NotNull(screen.GetComponentInChildren<InvalidDeckComponent>());
                Assert.Equal(before, decks.GetDeckIdsForHero(owned).Count);

                RunningApp.Tap(Object.FindObjectsOfType<AutomationFindable>().Single(f => f.AutomationId == "HeroIcon_" + owned.ToLower()).gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<SelectHeroForNewDeckScreenView>() == null, 10), "the hero choice closes");
                Assert.Equal(before + 1, decks.GetDeckIdsForHero(owned).Count);
            }
        }
    }
}
