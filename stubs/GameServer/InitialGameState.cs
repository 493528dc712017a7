// Stand-in server: the starting state of a PvP game, built by the client's own game initializer
// (004 LocalGameInitializerService on the project's engine, 003) from the two players' selections
// (decks and heroes) on the PvP node, with the card, deck, hero and node data that ship with the
// client, and serialized with its serializer (001), as the client's InitialGameState handler reads
// it. The random seed and the draws the set-up took are handed on, so both clients continue the
// same random stream.
using System;
using System.Linq;
using BravoNor;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.Core.Application;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Game;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Networking;
using Newtonsoft.Json.Linq;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;

namespace GameServer
{
    public static class InitialGameState
    {
        static readonly object CardsLock = new object();
        static CardDataMapper Cards;
        static AsyncScheduler Scheduler;

        /// <summary>
        /// The node's player side is the Plants side, its opponent side the Zombies side.
        /// Throws when a selection names a card, deck or hero the client does not ship.
        /// </summary>
        public static JObject Build(PlayerSelectionData[] selections, ulong seed)
        {
            var binder = DataBinder();
            GameBinder.AddBindings(binder.injector, new ExternalBindings { CardDataProvider = LoadCards(binder) });
            binder.Bind<GameInitializerService>().To<LocalGameInitializerService>().ToSingleton();
            var rng = binder.GetInstance<MtRandom>();
            rng.SetFromSeedAndCallCount(seed, 0);

            var initializer = binder.GetInstance<GameInitializerService>();
            bool built = false;
            initializer.OnSuccess += data => built = true;
            var sides = selections.OrderBy(s => s.Faction == FactionType.Plants ? 0 : 1).ToArray();
            initializer.InitializeGame(sides[0], sides[1], NodeDefault.DefaultNodeId);
            if (!built)
            {
                throw new InvalidOperationException("the game could not be set up from the players' selections");
            }

            var serializer = new ModelSerializationPlatform(new BitSmasher());
            var state = new RngSeedData { Seed = seed, Calls = rng.GetCallCount() };
            return new JObject
            {
                [PvPDataKey.Type] = PvpResponseType.GAME_INIT,
                [GameInitResponse.ENTITY_MODEL_KEY] = Convert.ToBase64String(serializer.Serialize(binder.GetInstance<EntityModel>())),
                [GameInitResponse.RNG_SEED_DATA_KEY] = Convert.ToBase64String(serializer.Serialize(state))
            };
        }

        /// <summary>
        /// The client's data services, reading the data it ships from its Resources. Called
        /// under the PvP server's lock.
        /// </summary>
        static IInjectionBinder DataBinder()
        {
            var binder = new InjectionBinder();
            binder.Bind<IInjectionBinder>().ToValue(binder);
            binder.Bind<ChannelLogger>().ToValue(new NullLogger());
            binder.Bind<DebugConfig>().To<NoCheatsConfig>().ToSingleton();
            Scheduler = Scheduler ?? new UnityEngine.GameObject("GameServer").AddComponent<AsyncSchedulerComponent>();
            binder.Bind<AsyncScheduler>().ToValue(Scheduler);
            binder.Bind<ResourceLoader>().To<UnityResourceLoader>().ToSingleton();
            binder.Bind<StringLoader>().To<ResourceStringLoader>().ToSingleton();
            binder.Bind<JsonClassDeserializationWrapper>().ToSingleton();
            binder.Bind<NodeDataService>().To<JsonNodeDataService>().ToSingleton();
            binder.Bind<DeckDataService>().To<JsonDeckDataService>().ToSingleton();
            binder.Bind<ConfigurableDeckDataService>().ToSingleton();
            binder.Bind<HeroDataService>().To<JsonHeroDataService>().ToSingleton();
            binder.Bind<JsonHeroConfigDataService>().ToSingleton();
            binder.Bind<JsonHeroListDataService>().ToSingleton();
            return binder;
        }

        /// <summary>
        /// The card list is read once, as the client reads it at its start.
        /// </summary>
        static CardDataMapper LoadCards(IInjectionBinder binder)
        {
            lock (CardsLock)
            {
                if (Cards == null)
                {
                    var cards = new CardDataMapper();
                    binder.Bind<CardDataSetter>().ToValue(cards);
                    binder.Bind<CardDataLoaderAndMapper>().ToSingleton();
                    binder.GetInstance<CardDataLoaderAndMapper>().LoadAndMapAllCards(binder.GetInstance<StringLoader>().Load(BravoNor.Application.LoadAllCardDataCommand.CARD_LIST_PATH));
                    Cards = cards;
                }
                return Cards;
            }
        }
    }
}
