using System.Collections.Generic;
using System.Linq;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Utilities;
using strange.extensions.injector.api;
using Xunit;

namespace BravoNor.Tests.App
{
    /// <summary>
    /// The data the app loads at start, read from the files shipped under 004_BravoNor/Resources
    /// through the app's own loaders and data services, bound as the application binder binds them.
    /// </summary>
    public class AppDataTests
    {
        readonly IInjectionBinder Binder;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from a fresh binder with
        /// no card data loaded.
        /// </summary>
        public AppDataTests()
        {
            Binder = AppBindings.Create();
            // A single mapper is bound as both the setter and the provider. Cards the load command
            // sets are then the ones the provider returns.
            var mapper = new CardDataMapper();
            Binder.Bind<CardDataProvider>().ToValue(mapper);
            Binder.Bind<CardDataSetter>().ToValue(mapper);
            Binder.Bind<CardDataLoaderAndMapper>().ToSingleton();
            // There is no ToSingleton here, so each GetInstance gives a new command.
            Binder.Bind<LoadAllCardDataCommand>();
            Binder.Bind<JsonDeckDataService>().ToSingleton();
            Binder.Bind<JsonHeroConfigDataService>().ToSingleton();
            Binder.Bind<JsonHeroListDataService>().ToSingleton();
            Binder.Bind<JsonNodeDataService>().ToSingleton();
            // The locale is fixed to en-US, so the localization test expects the shipped English
            // strings.
            Binder.Bind<LocaleProvider>().ToValue(HardCodedLocaleProvider.GetEnUsLocaleProvider());
            Binder.Bind<ILanguageCodeCorrector>().To<LanguageCodeCorrector>().ToSingleton();
            Binder.Bind<FilePaths>().ToSingleton();
            Binder.Bind<CsvUtilFactory>().ToSingleton();
            Binder.Bind<LocalizedStringReader>().To<AssetBundleLocalizedStringReader>().ToSingleton();
            Binder.Bind<LocalizationMapper>().ToSingleton();
        }

        /// <summary>
        /// The command has to run before the provider is read. Until it runs, the provider holds no
        /// cards.
        /// </summary>
        CardDataProvider LoadCards()
        {
            Binder.GetInstance<LoadAllCardDataCommand>().Execute();
            return Binder.GetInstance<CardDataProvider>();
        }

        [Fact]
        public void The_card_list_command_maps_every_shipped_card_with_its_components()
        {
            var cards = LoadCards();

            var ids = new List<int>();
            cards.GetAllCardIds(ids);
            // The counts and ids here come from the shipped resource files and must change when
            // those files change.
            Assert.Equal(142, ids.Count);
            var shooter = cards.GetCardData(102);
            Assert.Equal(FactionType.Plants, shooter.Faction);
            Assert.True(shooter.IsFighter);
            Assert.Equal(2, shooter.Components.OfType<Attack>().Single().AttackValue.BaseValue);
            Assert.Equal(CardColor.Guardian, shooter.Color);
            var superpowers = new List<CardData>();
            cards.GetAllCardsInSet(superpowers, "Superpower");
            // The ids are sorted so the check doesn't rely on the order GetAllCardsInSet fills the
            // list.
            Assert.Equal(new[] { 105, 205 }, superpowers.Select(c => c.Id).OrderBy(id => id));
            // An unknown id gives null rather than throwing.
            Assert.Null(cards.GetCardData(999));
        }

        [Fact]
        public void The_card_loader_refuses_text_that_is_not_a_card_list()
        {
            var loader = Binder.GetInstance<CardDataLoaderAndMapper>();

            // Empty text is rejected with an ArgumentException, not read as an empty card list.
            Assert.Throws<System.ArgumentException>(() => loader.LoadAndMapAllCards(string.Empty));
        }

        [Fact]
        public void Decks_and_nodes_load_and_name_only_shipped_cards_of_their_faction()
        {
            var cards = LoadCards();
            var decks = Binder.GetInstance<JsonDeckDataService>();
            var node = Binder.GetInstance<JsonNodeDataService>().GetNode("PvE_Node_Plants");

            var deck = decks.GetDeck(node.PlayerConfig.DeckId);
            Assert.Equal(16, deck.MainDeckCardIds.Count);
            Assert.All(deck.MainDeckCardIds, id => Assert.Equal(FactionType.Plants, cards.GetCardData(id).Faction));
            Assert.Equal(FactionType.Zombies, node.OpponentConfig.Parameters.Faction);
            Assert.Equal(5, node.BoardConfig.LaneEntries.Count);
            Assert.All(decks.GetDeck(node.OpponentConfig.DeckId).MainDeckCardIds,
                id => Assert.Equal(FactionType.Zombies, cards.GetCardData(id).Faction));
            Assert.Throws<MissingDeckException>(() => decks.GetDeck("NoSuchDeck"));
        }

        [Fact]
        public void Every_listed_hero_loads_with_its_faction_and_superpowers()
        {
            var cards = LoadCards();
            var heroIds = Binder.GetInstance<JsonHeroListDataService>().GetData("HeroList");
            var heroes = Binder.GetInstance<JsonHeroConfigDataService>();

            Assert.Equal(new[] { "Penelopea", "Gargantuar", "CptBrainz", "Sunflower", "Spudow", "WallKnight", "Chomper", "Disco", "Impfinity", "Cyborg" }, heroIds);
            var plantHero = heroes.GetData("Penelopea");
            Assert.Equal(FactionType.Plants, plantHero.Faction);
            // A hero's colors are flags, so a two-color hero is the OR of both.
            Assert.Equal(CardColor.Guardian | CardColor.Solar, plantHero.Colors);
            Assert.All(heroIds.Select(heroes.GetData), hero => Assert.All(hero.SuperpowerCardIds, id =>
            {
                Assert.True(cards.GetCardData(id).IsPower);
                Assert.Equal(hero.Faction, cards.GetCardData(id).Faction);
            }));
        }

        [Fact]
        public void Localized_strings_load_for_the_player_language_and_missing_keys_stand_out()
        {
            var localization = Binder.GetInstance<LocalizationMapper>();

            Assert.Equal("Guards the garden, grows its sun.", localization.TranslateString("Penelopea_Description"));
            Assert.True(localization.HasKey("PvE_Node_Plants_Name"));
            // A missing key comes back wrapped in "!#" and "#!", so untranslated text is visible
            // on screen.
            Assert.Equal("!#NoSuchKey#!", localization.TranslateString("NoSuchKey"));
        }
    }
}
