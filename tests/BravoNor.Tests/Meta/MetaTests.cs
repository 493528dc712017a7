using System.Collections.Generic;
using System.Linq;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Utilities;
using BravoNor.DeckEditor;
using BravoNor.Decks;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using BravoNor.LocalDataStore;
using BravoNor.Utilities;
using BravoNor.Tests.Networking;
using Xunit;

namespace BravoNor.Tests.Meta
{
    /// <summary>
    /// Each test builds its own MetaTestClient, so no inventory, deck or binding carries over from
    /// one test to the next.
    /// </summary>
    public class MetaTests
    {
        /// <summary>
        /// Records the outcome of a sync. Success stays null until OnCompletion runs, which is what
        /// SyncDecks waits on.
        /// </summary>
        sealed class RecordingSyncRequest : SyncRequest
        {
            public bool? Success;

            public override void OnCompletion(bool success)
            {
                Success = success;
            }
        }

        /// <summary>
        /// Puts the given ids into the main deck in the given order. A repeated id counts as
        /// another copy.
        /// </summary>
        static DeckData Deck(params int[] cardIds)
        {
            return new DeckData { MainDeckCardIds = cardIds.ToList() };
        }

        [Fact]
        public void A_deck_is_valid_only_with_owned_cards_of_its_hero_within_the_copy_limit_and_size()
        {
            var client = new MetaTestClient(new FrameLoop());
            var validator = client.Get<DeckEditorDeckValidator>();
            var inventory = client.Inventory;
            // Five copies of every card are owned, so ownership decides none of the first checks.
            // Card 201 is owned too, so when it fails later, the cause is the hero and not
            // ownership.
            foreach (int card in new[] { 101, 102, 103, 104, 201 })
            {
                inventory.Cards[card] = 5;
            }

            // Penelopea: plants, Guardian and Solar.
            var deck = Deck(101, 101, 102, 103, 104, 104);
            // The same six cards pass at size 6 and fail at size 7. The required size comes from
            // the argument, not from the deck.
            Assert.Equal(DeckEditorDeckValidator.DeckValidity.Valid, validator.GetValidityOfDeck("Penelopea", deck, 6, inventory));
            Assert.Equal(DeckEditorDeckValidator.DeckValidity.TooFew, validator.GetValidityOfDeck("Penelopea", deck, 7, inventory));
            // Five copies of 101 are owned, so this deck fails on the copy limit and not on
            // ownership.
            Assert.Equal(DeckEditorDeckValidator.DeckValidity.OverCopyLimit,
                validator.GetValidityOfDeck("Penelopea", Deck(101, 101, 101, 101, 101, 102), 6, inventory));
            Assert.Equal(DeckEditorDeckValidator.DeckValidity.CardNotAllowed,
                validator.GetValidityOfDeck("Penelopea", Deck(101, 102, 103, 104, 201, 201), 6, inventory));
            // Only one 104 is now owned, and the deck holds two.
            inventory.Cards[104] = 1;
            Assert.Equal(DeckEditorDeckValidator.DeckValidity.CardNotOwned, validator.GetValidityOfDeck("Penelopea", deck, 6, inventory));
            // Sanitizing drops 201, which is not allowed, and the second 104, which goes past the
            // one owned copy. The remaining cards keep their order.
            Assert.Equal(new[] { 101, 101, 102, 103, 104 }, validator.SanitizeDeckList("Penelopea", Deck(101, 101, 201, 102, 103, 104, 104), inventory));
        }

        [Fact]
        public void The_deck_editor_keeps_a_deck_within_owned_copies_and_refuses_a_fifth_copy()
        {
            var client = new MetaTestClient(new FrameLoop());
            // The deck services as DecksBinder and LocalDataBinder bind them.
            client.Binder.Bind<PlayerDeckProvider>().To<PlayerDeckProviderImpl>().ToSingleton();
            client.Binder.Bind<PlayerDeckCollectionPersister>().ToSingleton();
            client.Binder.Bind<PlayerDeckCollectionDeltaPersister>().ToSingleton();
            client.Binder.Bind<DecksHolder>().To<DecksHolderImpl>().ToSingleton();
            client.Binder.Bind<DecksDeltaHolder>().To<DecksDeltaHolderImpl>().ToSingleton();
            client.Binder.Bind<LocalDataProvider>().To<LocalDataProviderImpl>().ToSingleton();
            client.Binder.Bind<LocalDataPersister>().ToSingleton();
            client.Binder.Bind<LocalizedStringReader>().To<AssetBundleLocalizedStringReader>();
            client.Binder.Bind<CsvUtilFactory>().ToSingleton();
            client.Binder.Bind<LocalizationMapper>().ToSingleton();
            client.Binder.Bind<RecentDeckHelper>().ToSingleton();
            client.Binder.Bind<PlayerDeckDeckEditorDataProvider>();
            client.Binder.Bind<CardScreenCardCountHolder>();
            // Five 101s are owned but only one 102.
            client.Inventory.Cards[101] = 5;
            client.Inventory.Cards[102] = 1;

            var decks = client.Get<PlayerDeckProvider>();
            var deck = decks.CreateNewDeck("Penelopea");
            // Seven cards: five 101s, which is the fifth copy the test refuses, and two 102s,
            // though only one 102 is owned.
            deck.Cards.AddRange(new[] { 101, 101, 101, 101, 101, 102, 102 });
            var editor = client.Get<PlayerDeckDeckEditorDataProvider>();
            editor.DeckId = deck.Id;
            var counts = client.Get<CardScreenCardCountHolder>();
            counts.BuildFromDeckDataProvider(deck.HeroId, editor);

            // The second 102 is not owned and leaves the deck; no 101 is left to offer.
            Assert.Equal(1, counts.GetCardCount(102, CardLocation.Deck));
            // All five owned 101s sit in the deck, so none is left on the owned side.
            Assert.Equal(0, counts.GetCardCount(101, CardLocation.Owned));
            var validator = client.Get<DeckEditorDeckValidator>();
            // The deck still holds five 101s. All of them are owned, yet the deck is over the copy
            // limit.
            Assert.Equal(DeckEditorDeckValidator.DeckValidity.OverCopyLimit,
                validator.GetValidityOfDeck(deck.HeroId, counts.ToDeckData(), editor.GetRequiredDeckSize(), client.Inventory));

            // Moving one 101 back to the owned side leaves four 101s and one 102. That is five
            // cards, which is below the required size.
            counts.RemoveCard(101, CardLocation.Deck);
            counts.AddCard(101, CardLocation.Owned);
            var built = counts.ToDeckData();
            Assert.Equal(DeckEditorDeckValidator.DeckValidity.TooFew,
                validator.GetValidityOfDeck(deck.HeroId, built, editor.GetRequiredDeckSize(), client.Inventory));
            // The deck is saved even though it is TooFew. The stored cards are compared after
            // sorting because their order after editing is not asserted.
            editor.SaveOverDeck(built.MainDeckCardIds);
            Assert.Equal(new[] { 101, 101, 101, 101, 102 }, decks.FindDeckById(deck.Id).Cards.OrderBy(c => c));
            // After saving, this deck becomes the recent deck for Plants.
            Assert.Equal(deck.Id, client.Get<RecentDeckHelper>().GetRecentDeck(FactionType.Plants).Id);
        }

        /// <summary>
        /// The deck services and the deck sync as DecksBinder and LocalDataBinder bind them.
        /// </summary>
        static void BindDecks(MetaTestClient client)
        {
            client.Binder.Bind<PlayerDeckProvider>().To<PlayerDeckProviderImpl>().ToSingleton();
            client.Binder.Bind<PlayerDeckCollectionPersister>().ToSingleton();
            client.Binder.Bind<PlayerDeckCollectionDeltaPersister>().ToSingleton();
            client.Binder.Bind<PlayerDeckCollectionSyncPersister>().ToSingleton();
            client.Binder.Bind<DecksHolder>().To<DecksHolderImpl>().ToSingleton();
            client.Binder.Bind<DecksDeltaHolder>().To<DecksDeltaHolderImpl>().ToSingleton();
            client.Binder.Bind<ISyncDecksSanitizer>().To<SyncDecksSanitizer>().ToSingleton();
            client.Binder.Bind<LocalDataProvider>().To<LocalDataProviderImpl>().ToSingleton();
            client.Binder.Bind<LocalDataPersister>().ToSingleton();
            client.Binder.Bind<LocalizedStringReader>().To<AssetBundleLocalizedStringReader>();
            client.Binder.Bind<CsvUtilFactory>().ToSingleton();
            client.Binder.Bind<LocalizationMapper>().ToSingleton();
            client.Binder.Bind<RecentDeckHelper>().ToSingleton();
            client.Binder.Bind<PlayerDeckDeckEditorDataProvider>();
            client.Commands.Bind<SyncDecksSignal>().To<SyncDecksCommand>();
        }

        /// <summary>
        /// Asks for an AlwaysTry sync and runs frames until it completes. RunUntil throws if the
        /// sync has not completed within its default 20 s. The sync must report success.
        /// </summary>
        static void SyncDecks(MetaTestClient client, FrameLoop loop)
        {
            var sync = new RecordingSyncRequest { LevelRequired = SyncLevelRequired.AlwaysTry };
            client.Get<SyncDecksSignal>().Dispatch(sync);
            loop.RunUntil(() => sync.Success.HasValue);
            Assert.True(sync.Success);
        }

        [Fact]
        public void A_players_synced_decks_reach_a_new_device_with_none_of_its_own()
        {
            // Both clients talk to this one server, so the decks the first client stores are there
            // for the second.
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var client = new MetaTestClient(loop, server.BaseUrl, "deck-player");
                BindDecks(client);
                client.Inventory.Cards[101] = 4;
                client.Inventory.Cards[102] = 4;
                var decks = client.Get<PlayerDeckProvider>();
                var deck = decks.CreateNewDeck("Penelopea");
                var editor = client.Get<PlayerDeckDeckEditorDataProvider>();
                editor.DeckId = deck.Id;
                editor.SaveOverDeck(new[] { 101, 101, 102 });
                // The deck is uploaded before the second client exists.
                SyncDecks(client, loop);

                // The same player on a new device: nothing local, the server's decks arrive.
                var next = new MetaTestClient(loop, server.BaseUrl, "deck-player");
                BindDecks(next);
                SyncDecks(next, loop);
                // The new client's only deck is the synced one, with the same id and hero and its
                // cards in the same order.
                var synced = Assert.Single(next.Get<DecksHolder>().GetLocalPlayerDecks().Decks);
                Assert.Equal(deck.Id, synced.Id);
                Assert.Equal("Penelopea", synced.HeroId);
                Assert.Equal(new[] { 101, 101, 102 }, synced.Cards);
            }
        }

        [Fact]
        public void A_new_hero_gets_a_deck_auto_built_from_the_shipped_themes_to_a_legal_deck()
        {
            var client = new MetaTestClient(new FrameLoop());
            // The deck and deck-building services as DecksBinder and TeamBuilderBinder bind them.
            DecksBinder.GetInstance().BindInjections(client.Binder);
            DecksBinder.GetInstance().BindCommands(client.Commands);
            TeamBuilderBinder.GetInstance().BindInjections(client.Binder);
            client.Binder.Bind<LocalDataProvider>().To<LocalDataProviderImpl>().ToSingleton();
            client.Binder.Bind<LocalDataPersister>().ToSingleton();
            client.Binder.Bind<LocalizedStringReader>().To<AssetBundleLocalizedStringReader>();
            client.Binder.Bind<CsvUtilFactory>().ToSingleton();
            client.Binder.Bind<LocalizationMapper>().ToSingleton();
            // The player's collection: four copies of every shipped card.
            var cardIds = new List<int>();
            // Fills cardIds with every card id that ships with the game.
            client.Get<CardDataProvider>().GetAllCardIds(cardIds);
            foreach (int card in cardIds)
            {
                client.Inventory.Cards[card] = 4;
            }

            // As the hero reward does for the hero chosen.
            client.Get<EnsureDeckExistsForHeroSignal>().Dispatch("Sunflower");

            var decks = client.Get<PlayerDeckProvider>();
            var deck = decks.FindDeckById(Assert.Single(decks.GetDeckIdsForHero("Sunflower")));
            // 40 is the required deck size that the auto-built deck must meet.
            Assert.Equal(DeckEditorDeckValidator.DeckValidity.Valid,
                client.Get<DeckEditorDeckValidator>().GetValidityOfDeck("Sunflower", new DeckData { MainDeckCardIds = deck.Cards }, 40, client.Inventory));
            // A hero with a deck keeps it.
            client.Get<EnsureDeckExistsForHeroSignal>().Dispatch("Sunflower");
            // The second dispatch added no second deck.
            Assert.Single(decks.GetDeckIdsForHero("Sunflower"));
        }

        [Fact]
        public void A_pack_opens_into_cards_of_its_definition_that_the_player_may_still_own()
        {
            var client = new MetaTestClient(new FrameLoop());
            var packs = client.Get<BravoNor.Application.PackDataModel>();
            packs.SetPackData(client.Get<BravoNor.Game.StringLoader>().Load(client.Get<BravoNor.Application.FilePaths>().GetPackDataPath()));

            // Slot 0 must come from 101 or 102 and slot 2 from 103 or 104. Slot 1 is not checked.
            var rewards = packs.GetRewards("PlantsPack");

            Assert.Equal(3, rewards.Count);
            Assert.Contains(rewards[0], new[] { 101, 102 });
            Assert.Contains(rewards[2], new[] { 103, 104 });
            // An unknown pack id yields an empty list rather than an error.
            Assert.Empty(packs.GetRewards("NoSuchPack"));
            // Getting the rewards adds nothing to the inventory.
            Assert.Empty(client.Inventory.Cards);
        }
    }
}
