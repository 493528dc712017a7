using System.Collections.Generic;
using System.Linq;
using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.Core.AI;
using BravoNor.Core.Application;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Performance;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using strange.extensions.injector.api;
using UnityEngine;

namespace BravoNor.Tests.Game
{
    /// <summary>
    /// A match against the AI set up from a shipped node as the PvE game context binds it: the
    /// app's data services over the files of 004_BravoNor/Resources, GameBinder's engine, the
    /// local services of PvEGameServiceBinder, the game model and the AI of GameContextMapper,
    /// the app's hero service (HeroBinder) and its selection of the local player (GameConfig),
    /// and the player behaviours bound by PlayerBehaviorBinder; a state update runs
    /// UpdatePlayerBehaviorCommand as the context's command binding does.
    /// </summary>
    internal class PveMatch
    {
        /// <summary>
        /// The shipped node whose player and opponent configs set up every match.
        /// </summary>
        public const string NodeId = "PvE_Node_Plants";

        public readonly IInjectionBinder Binder;
        public readonly GameModel Model;
        public readonly GameStateUtils Rules;

        public PveMatch(ulong seed, bool canMulligan)
        {
            Binder = InjectorUtil.CreateInjector().binder;
            // Bound to itself so that anything injected can ask for the binder.
            Binder.Bind<IInjectionBinder>().ToValue(Binder);
            Binder.Bind<BravoNor.Application.Logger>().To<UnityLogger>().ToSingleton();
            Binder.Bind<ChannelLoggerHistory>().ToSingleton();
            Binder.Bind<TimeProvider>().To<UnityTimeProvider>().ToSingleton();
            Binder.Bind<BravoNor.Utilities.PlayerPrefsProvider>().To<BravoNor.Utilities.UnityPlayerPrefsProvider>().ToSingleton();
            Binder.Bind<ChannelLogger>().To<UnityChannelLogger>().ToSingleton();
            // The scheduler is a component, so it needs a game object in the scene.
            Binder.Bind<AsyncScheduler>().ToValue(new GameObject("Scheduler").AddComponent<AsyncSchedulerComponent>());
            Binder.Bind<DebugConfig>().To<NoCheatsConfig>().ToSingleton();
            Binder.Bind<ResourceLoader>().To<UnityResourceLoader>().ToSingleton();
            Binder.Bind<strange.extensions.context.api.IContext>().ToValue(new strange.extensions.context.impl.MVCSContext()).ToName(strange.extensions.context.api.ContextKeys.CONTEXT);
            Binder.Bind<GameObjectInstantiator>().To<UnityGameObjectInstantiator>().ToSingleton();
            Binder.Bind<ResourceInstantiator>().To<UnityResourceInstantiator>().ToSingleton();
            Binder.Bind<StringLoader>().To<ResourceStringLoader>().ToSingleton();
            Binder.Bind<JsonClassDeserializationWrapper>().ToSingleton();
            // The one mapper is both provider and setter: loading writes through the setter, and
            // readers see the result through the provider. Two separate instances would leave the
            // readers empty.
            var cards = new CardDataMapper();
            Binder.Bind<CardDataProvider>().ToValue(cards);
            Binder.Bind<CardDataSetter>().ToValue(cards);
            Binder.Bind<CardDataLoaderAndMapper>().ToSingleton();
            Binder.Bind<LoadAllCardDataCommand>();
            // The cards are loaded here, before GameBinder and the data services that read them
            // are bound.
            Binder.GetInstance<LoadAllCardDataCommand>().Execute();
            Binder.Bind<DeckDataService>().To<JsonDeckDataService>().ToSingleton();
            Binder.Bind<NodeDataService>().To<JsonNodeDataService>().ToSingleton();
            Binder.Bind<ConfigurableDeckDataService>().ToSingleton();
            HeroBinder.GetInstance().BindInjections(Binder);
            // A fixed seed gives the same deal each run, which the tests rely on.
            Binder.Bind<MtRandom>().ToValue(new MtRandom(seed));

            // The engine gets the same mapper, so it sees the cards loaded above.
            GameBinder.AddBindings(Binder.injector, new ExternalBindings { CardDataProvider = cards });
            Binder.Bind<GameInitializerService>().To<LocalGameInitializerService>().ToSingleton();
            Binder.Bind<StartGameService>().To<LocalStartGameService>().ToSingleton();
            Binder.Bind<PlayCardService>().To<LocalPlayCardService>().ToSingleton();
            Binder.Bind<EndTurnService>().To<LocalEndTurnService>().ToSingleton();
            Binder.Bind<PlaySuperblockCardService>().To<LocalPlaySuperblockCardService>().ToSingleton();
            Binder.Bind<EndSuperblockService>().To<LocalEndSuperblockService>().ToSingleton();
            Binder.Bind<SelectTargetService>().To<LocalSelectTargetService>().ToSingleton();
            Binder.Bind<EndMulliganService>().To<LocalEndMulliganService>().ToSingleton();
            Binder.Bind<MulliganService>().To<LocalMulliganService>().ToSingleton();
            Binder.Bind<ConcedeService>().To<LocalConcedeService>().ToSingleton();
            Binder.Bind<ForceEndTurnService>().To<LocalForceEndTurnService>().ToSingleton();
            Binder.Bind<HorribleFailureService>().To<LocalHorribleFailureServie>().ToSingleton();
            GameSignalBinder.AddBindings(Binder);
            Binder.Bind<GameModel>().ToSingleton();
            Binder.Bind<MulliganChecker>().ToSingleton();
            Binder.Bind<AiConfigurationFactory>().To<AiConfigurationFactoryFromAsset>().ToSingleton();
            // Not a singleton, so each request gets a new provider.
            Binder.Bind<AiRngProvider>().To<NonAdvancingSeedProvider>();
            Binder.Bind<AiGameStateScoringValues>().To<AiGameStateScoringValuesFromAsset>().ToSingleton();
            Binder.Bind<PlayerBehaviorRunner>().To<UnityThreadedAiPlayerBehaviorRunner>().ToSingleton();
            Binder.Bind<AiActionExecutionMethodDecider>().ToSingleton();
            Binder.Bind<AiProgressUpdatedSignal>().ToSingleton();
            Binder.Bind<ShowAiProgressIndicatorSignal>().ToSingleton();
            Binder.Bind<PerfTracker>().To<NullPerfTracker>().ToSingleton();
            Binder.Bind<LoadDefaultAiConfigurationCommand>();
            Model = Binder.GetInstance<GameModel>();
            Rules = Binder.GetInstance<GameStateUtils>();

            // The turn structure depends on the node's surprise-phase setting, so the node is read
            // before it is added.
            NodeConfig node = Binder.GetInstance<NodeDataService>().GetNode(NodeId);
            GameBinder.AddTurnStructure(Binder.injector, node.DisableSurprisePhase);
            Binder.GetInstance<LoadDefaultAiConfigurationCommand>().Execute();
            // Each dispatched state update refreshes the player behaviours. The listener is added
            // before the game is initialized.
            Binder.GetInstance<GameStateUpdatedSignal>().AddListener(UpdatePlayerBehavior);

            // The app's selection (GameConfig) for the local player; the AI's as
            // InitializeOpponentDataCommand makes it from the node.
            var player = new GameConfig().PlayerSelectionData;
            // This id is how the success handler tells the local player apart from the AI. It must
            // differ from the opponent's id.
            player.PlayerId = "10";
            player.CanMulligan = canMulligan;
            var opponent = new PlayerSelectionData { PlayerId = "AI_PLAYER_ID", Faction = node.OpponentConfig.Parameters.Faction, HeroId = node.OpponentConfig.HeroId, CanMulligan = canMulligan };
            var initializer = Binder.GetInstance<GameInitializerService>();
            // The handler is attached before InitializeGame, so a callback made during that call
            // is not missed.
            initializer.OnSuccess += data =>
            {
                // As InitializeGameStateCommand sets the players up.
                var behaviors = new PlayerBehaviorBinder(Binder);
                foreach (PlayerIdData id in data.PlayerIds)
                {
                    // Any id other than the local player's is taken to be the opponent.
                    bool local = id.PlayerId == player.PlayerId;
                    if (local)
                    {
                        Model.LocalPlayerId = id.EntityId;
                    }
                    else
                    {
                        Model.OpponentPlayerId = id.EntityId;
                    }
                    // Each player gets the faction of its own node config; the flag is true for
                    // every player but the local one.
                    behaviors.SetPlayerBehavior((local ? node.PlayerConfig : node.OpponentConfig).Parameters.Faction, !local, id.EntityId);
                }
                // The game counts as playing only once both player ids are set.
                Model.GameState = GameState.Playing;
            };
            initializer.InitializeGame(player, opponent, NodeId);
        }

        void UpdatePlayerBehavior()
        {
            // A new command for each update, injected by hand as the context's command binding
            // would do.
            var command = new UpdatePlayerBehaviorCommand();
            Binder.injector.Inject(command);
            command.Execute();
        }

        public T Get<T>()
        {
            return Binder.GetInstance<T>();
        }

        public void StartGame()
        {
            Process(new Play { Type = PlayType.StartGame });
        }

        /// <summary>
        /// The play goes to the service of its kind; a success updates the game as the game's
        /// commands do. Returns the failure, DidNotFail on success.
        /// </summary>
        public ServiceFailure Process(Play play)
        {
            Service service = Get<ServiceFactory>().GetService(play.Type);
            // This stays NullFailure if the service calls neither handler during Process.
            ServiceFailure result = ServiceFailure.NullFailure;
            service.OnSuccess = () => result = ServiceFailure.DidNotFail;
            service.OnFailure = failure => result = failure;
            service.Process(play);
            // Services come from the factory and may be reused, so the handlers are cleared.
            // Otherwise a later call could write into this call's stale result.
            service.OnSuccess = null;
            service.OnFailure = null;
            if (result == ServiceFailure.DidNotFail)
            {
                // Only a success updates the game, which also refreshes the player behaviours.
                Get<GameStateUpdatedSignal>().Dispatch();
            }
            return result;
        }

        public List<Play> ValidPlays(int playerId)
        {
            return Rules.GetValidPlays(playerId).ToList();
        }

        public Entity Entity(int id)
        {
            return Get<EntityModel>().GetEntityById(id);
        }
    }
}
