using System.Linq;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.DeckEditor;
using BravoNor.DeckEditor.Selector;
using BravoNor.Decks;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.UI;
using BravoNor.Engine.Utilities;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Collection
{
    /// <summary>
    /// The deck editor as the app opens it for a player's deck, in the running app: the deck's
    /// cards beside the owned ones, cards moved into the deck with their add buttons, and the back
    /// button saving a legal deck and choosing it.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class DeckEditorTests
    {
        static CollectionCardFrameView FirstCardIn(CardScreenPanelManager panels, CardLocation location, System.Func<CollectionCardFrameView, bool> which)
        {
            CardGroupView group = panels.GetCardGroupViews(location)[0];
            return Enumerable.Range(0, group.GetCardCount()).Select(i => group.GetCardFrameView(group.GetCardViewIdByIndex(i))).First(which);
        }

        [Fact]
        public void A_deck_built_in_the_editor_from_owned_cards_is_saved_synced_and_chosen_in_the_selector()
        {
            using (var app = new RunningApp())
            {
                // The player has four copies of each card Penelopea may use (as from packs), and a
                // new empty deck of hers.
                var allowed = app.GiveMostCopiesOfTheCardsTheHeroMayUse("Penelopea");
                var decks = app.Get<PlayerDeckProvider>();
                var deck = decks.CreateNewDeck("Penelopea");
                decks.PersistChanges();

                app.Get<ShowDeckEditorForPlayerDeckSignal>().Dispatch(deck.Id);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<DeckEditorView>()?.CardScreenPanelManager.GetCardGroupViews(CardLocation.Owned)?[0].GetCardCount() > 0, 20), "the editor lists the owned cards");
                RunningApp.RunFramesUntil(() => false, 1);
                var view = Object.FindObjectOfType<DeckEditorView>();
                var panels = view.CardScreenPanelManager;
                Assert.Equal(allowed.Count, panels.GetCardGroupViews(CardLocation.Owned)[0].GetCardCount());
                Assert.Equal(0, panels.GetCardGroupViews(CardLocation.Deck)[0].GetCardCount());
                Assert.Equal(deck.Name, view.DeckHeaderDeckInfoBarView.DeckNameLabel.text);
                Assert.Equal("0/40", view.DeckHeaderDeckInfoBarView.DeckCardCountLabel.text);

                // The player adds owned copies to the deck with each card's add button, up to 40.
                for (int added = 0; added < 40; added++)
                {
                    var card = FirstCardIn(panels, CardLocation.Owned, c => c.CountText.text != "0");
                    if (!card.GetButtonUnderlayVisibility())
                    {
                        RunningApp.Tap(card.gameObject);
                        PlayerLoop.RunFrame();
                    }
                    RunningApp.Tap(card.ButtonUnderlay.AllButtons.First(b => b.gameObject.activeSelf).gameObject);
                    PlayerLoop.RunFrame();
                }
                Assert.Equal("40/40", view.DeckHeaderDeckInfoBarView.DeckCardCountLabel.text);
                RunningApp.RunFramesUntil(() => false, 1);
                Assert.Equal("4", FirstCardIn(panels, CardLocation.Deck, c => true).CountText.text);

                // Back saves the legal deck, chooses it and leaves the editor.
                RunningApp.Tap(Object.FindObjectOfType<DeckEditorInstantiatingView>().transform.Find("HudButtons/BackButton").gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<DeckEditorView>() == null, 10), "the editor closes");
                Assert.Equal(40, decks.FindDeckById(deck.Id).Cards.Count);
                Assert.All(decks.FindDeckById(deck.Id).Cards, id => Assert.Contains(id, allowed));
                var selection = app.Get<GameConfig>().PlayerSelectionData;
                Assert.Equal(deck.Id, selection.DeckId);

                // The saved deck goes to the stand-in server with the app's deck sync.
                bool? synced = app.Sync<SyncDecksSignal>(SyncLevelRequired.AlwaysTry, 10);
                Assert.True(synced.HasValue, "the decks sync");
                Assert.True(synced);
                Assert.False(app.Get<DecksDeltaHolder>().NeedsSync());

                // The selector lists it as a legal deck, and a tap chooses it.
                app.Get<ShowDeckSelectorScreenSignal>().Dispatch(FactionType.Plants);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectsOfType<DeckWidgetView>().Any(w => w.DeckNameLabel.text == deck.Name), 10), "the selector lists the deck");
                var widget = Object.FindObjectsOfType<DeckWidgetView>().Single(w => w.DeckNameLabel.text == deck.Name);
                Assert.Equal((DeckSelectorType)0, widget.State & DeckSelectorType.Invalid);
                RunningApp.Tap(widget.SelectedDeckButton.gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<DeckSelectorContentView>() == null, 10), "the selector closes");
                Assert.Equal(deck.Id, selection.DeckId);
            }
        }

        [Fact]
        public void A_new_deck_goes_to_the_server_with_the_periodic_sync_of_changed_data()
        {
            using (var app = new RunningApp())
            {
                // The start's changes are synced, then the player makes a deck.
                Assert.True(app.Sync<SyncPlayerInventorySignal>(SyncLevelRequired.AlwaysTry));
                Assert.True(app.Sync<SyncUserSignal>(SyncLevelRequired.AlwaysTry));
                var decks = app.Get<PlayerDeckProvider>();
                decks.CreateNewDeck("Penelopea");
                decks.PersistChanges();
                Assert.True(app.Get<DecksDeltaHolder>().NeedsSync());

                // As PeriodicServerDataSyncer does: every type at IfDelta, so the serial ones with
                // nothing to send finish at once.
                var coordinator = app.Get<ISyncCoordinator>();
                foreach (SyncDataType type in coordinator.AllSyncDataTypes)
                {
                    coordinator.RequestSyncLevel(type, SyncLevelRequired.IfDelta);
                }
                coordinator.SyncData();
                Assert.True(RunningApp.RunFramesUntil(() => !app.Get<DecksDeltaHolder>().NeedsSync(), 10), "the deck is synced");
            }
        }
    }
}
