/*
 * Wires the game scene into a StrangeIoC MVCSContext, using the injection, mediation and command
 * binders of the one context passed in by a subclass. MapCommonBindings registers injected types,
 * view-to-mediator pairs and signal-to-command chains, then binds a turn timer.
 * MapRegularGameInitializationBindings or MapTestGameInitializationBindings builds the sequenced
 * command chain that runs once when GameContextStartedSignal fires. Subclasses must supply
 * BindServices, which runs partway through MapInjectionBindings, and may override the virtual
 * mapping steps. Both MapInjectionBindings and the configuration step resolve instances from the
 * injection binder while mapping, so the types they resolve must already be bound at that point.
 */
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.command.api;
using strange.extensions.signal.impl;
using strange.framework.api;
using BravoNor.Game;
using BravoNor.Common;
using BravoNor.Application;
using BravoNor.Engine.Utilities;
using BravoNor.Core.Application;
using BravoNor.Core.Utilities;
using BravoNor.Core.Services;
using BravoNor.Inventory;
using BravoNor.Quests;
using BravoNor.Utilities;
using BravoNor.Progression;
using BravoNor.Engine;

namespace BravoNor.Game {
    ////////////////////////////////////////////////////////////////////////////////
    public abstract class GameContextMapper
    {
        /// <summary>
        /// The context whose binders every mapping method writes to; it is set once by the
        /// constructor and shared by all steps.
        /// </summary>
        private readonly MVCSContext Context;
        /// <summary>
        /// Subclass hook for service bindings, called from MapInjectionBindings after the history
        /// processor bindings and before the game signal bindings.
        /// </summary>
        protected abstract void BindServices(IInjectionBinder injectionBinder);
        ////////////////////////////////////////////////////////////////////////////////
        protected GameContextMapper(MVCSContext context)
        {
            this.Context = context;
        }

        ////////////////////////////////////////////////////////////////////////////////
        public void MapCommonBindings()          {
            CommonMediationBindings.AddCommonBindings(this.Context.mediationBinder);
            this.MapInjectionBindings(this.Context.injectionBinder);
            MapMediationBindings(this.Context.mediationBinder);
            this.MapCommandBindings(this.Context.commandBinder);
            TurnTimerBinder timerBinder = new TurnTimerBinder();
            timerBinder.Bind(Context);
        }

        ////////////////////////////////////////////////////////////////////////////////
        protected virtual void MapInjectionBindings(IInjectionBinder injectionBinder) {
            // Common view bindings go first, before any game-specific binding is added.
            CommonContextViewInjectableBindings.AddBindings(injectionBinder);
            // GameBinder receives the raw injector together with external dependencies.
            // BuildExternalDependencies resolves CardDataProvider at this moment, so that type
            // must already be bound in the context before MapCommonBindings is called.
            BravoNor.Core.Application.GameBinder.AddBindings(injectionBinder.injector, BuildExternalDependencies());

            HistoryProcessorBinder.AddBindings(injectionBinder);

            // Services.
            BindServices(injectionBinder);

            GameSignalBinder.AddBindings(injectionBinder);
            // A To binding without ToSingleton gives each injection point a new
            // UnityEntityStringFormatter.
            injectionBinder.Bind<EntityStringFormatter>().To<UnityEntityStringFormatter>();
            // ToValue registers the existing instance returned by TweenFactory.GetInstance, so
            // injected users and direct GetInstance callers share one object.
            injectionBinder.Bind<TweenFactory>().ToValue(TweenFactory.GetInstance());

            // Non-entity operations
            injectionBinder.Bind<DamageVisualUtility>().ToSingleton();
            // A bare ToSingleton binds a type to itself and hands the same instance to every
            // injection from this binder.
            injectionBinder.Bind<LocalCardChecker>().ToSingleton();
            injectionBinder.Bind<MulliganChecker>().ToSingleton();
            injectionBinder.Bind<CardViewMapper>().ToSingleton();

            // View
            injectionBinder.Bind<CardTextGenerator>().To<CardTextGenerator>().ToSingleton();
            // No ToSingleton here, so every request constructs a new decider.
            injectionBinder.Bind<BoardNameDecider>().To<BoardNameDecider>();
            injectionBinder.Bind<BoardFactionShellNameDecider>().To<BoardFactionShellNameDecider>();
            injectionBinder.Bind<BoardAssetBundlePathCreator>().ToSingleton();
            injectionBinder.Bind<FilePaths>().ToSingleton();
            injectionBinder.Bind<FileSystem>().To<FileSystemImpl>();
            injectionBinder.Bind<GameModel>().ToSingleton();
            injectionBinder.Bind<PvZcard.Game.CardAnimationModel>().ToSingleton();

            // Models
            injectionBinder.Bind<CardViewDeleter>().ToSingleton();
            injectionBinder.Bind<HeroViewFactory>().ToSingleton();

            injectionBinder.Bind<CardGuidFinder>().ToSingleton();

            // Sound
            injectionBinder.Bind<AudioEventParametersFactory>().ToSingleton();
            injectionBinder.Bind<SoundEventNameBuilderFactory>().ToSingleton();
            injectionBinder.Bind<SoundEventParametersBuilderFactory>().ToSingleton();

            injectionBinder.Bind<CardAbilityToToolTipMapper>().ToSingleton();

            injectionBinder.Bind<LaneDataAssigner>().ToSingleton();
            injectionBinder.Bind<LaneViewFinder>().ToSingleton();
            injectionBinder.Bind<PlayerDataAssigner>().ToSingleton();

            injectionBinder.Bind<PressedCardViewHandler>().ToSingleton();
            injectionBinder.Bind<DragModel>().ToSingleton();
            // Maps the HandController abstraction to CardInHandController, with a new instance per
            // injection.
            injectionBinder.Bind<HandController>().To<CardInHandController>();

            injectionBinder.Bind<CardInspectionUtilities>().ToSingleton();

            injectionBinder.Bind<TargetSelectionModel>().ToSingleton();
            injectionBinder.Bind<EntityViewMapper>().ToSingleton();
            injectionBinder.Bind<NonEntityViewMapper>().ToSingleton();
            injectionBinder.Bind<EffectAnimationFactory>().ToSingleton();
            injectionBinder.Bind<DrawAllCardsAnimation>().To<DrawAllCardsAnimation>();
            injectionBinder.Bind<EffectAnimationQueue>().ToSingleton();
            injectionBinder.Bind<SoundEventExecutor>().ToSingleton();

            injectionBinder.Bind<ViewEntityOverlapFinder>().ToSingleton();
            injectionBinder.Bind<TriggeredAbilityAnimationFactory>().ToSingleton();
            injectionBinder.Bind<DrawAllCardAnimationFactory>().ToSingleton();
            injectionBinder.Bind<DrawSuperpowerAnimationFactory>().ToSingleton();
            injectionBinder.Bind<AnimationEventActionFactory>().ToSingleton();
            injectionBinder.Bind<DamageAnimationGroupFactory>().ToSingleton();
            injectionBinder.Bind<CompositeEventAction>().To<CompositeEventAction>();
            injectionBinder.Bind<LoopableAttackAnimation>().To<LoopableAttackAnimation>();
            injectionBinder.Bind<FloatingTextController>().To<FloatingTextController>();
            injectionBinder.Bind<PhaseIndicatorController>().To<PhaseIndicatorController>();
            injectionBinder.Bind<AnimationEventCommandContainer>().To<AnimationEventCommandContainer>();
            injectionBinder.Bind<BuffAnimationController>().To<BuffAnimationController>();

            // AI configuration and scoring values come from asset-backed implementations, each
            // shared as a single instance. AiRngProvider has no ToSingleton, so each injection
            // gets its own NonAdvancingSeedProvider.
            injectionBinder.Bind<BravoNor.Core.AI.AiConfigurationFactory>().To<AiConfigurationFactoryFromAsset>().ToSingleton();
            injectionBinder.Bind<BravoNor.Core.AI.AiRngProvider>().To<BravoNor.Core.AI.NonAdvancingSeedProvider>();
            injectionBinder.Bind<BravoNor.Core.AI.AiGameStateScoringValues>().To<AiGameStateScoringValuesFromAsset>().ToSingleton();
            injectionBinder.Bind<PlayCache>().ToSingleton();
            injectionBinder.Bind<LaneViewController>().To<LaneViewMediator>();
            injectionBinder.Bind<LaneCombatOverlayController>().To<LaneCombatOverlayController>();
            injectionBinder.Bind<LaneAsTargetInteractionController>().To<LaneAsTargetInteractionController>();
            injectionBinder.Bind<OccupiedLaneInteractionController>().To<OccupiedLaneInteractionController>();
            injectionBinder.Bind<VacantLaneInteractionController>().To<VacantLaneInteractionController>();
            injectionBinder.Bind<GameInputStateHolder>().ToSingleton();
            // The AI player behavior runner is shared, so every consumer talks to the same runner.
            injectionBinder.Bind<PlayerBehaviorRunner>().To<UnityThreadedAiPlayerBehaviorRunner>().ToSingleton();
            injectionBinder.Bind<AiActionExecutionMethodDecider>().ToSingleton();

            injectionBinder.Bind<EndTurnButtonMachineBuilder>().To<EndTurnButtonMachineBuilder>().ToSingleton();

            injectionBinder.Bind<ValidTargetSignalDispatcher>().ToSingleton();
            injectionBinder.Bind<ValidLocationSignalDispatcher>().ToSingleton();

            injectionBinder.Bind<GameDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<EntityGestureDataFactory>().ToSingleton();

            injectionBinder.Bind<IntroDecider>().To<HeroIntroDecider>().ToSingleton();
            injectionBinder.Bind<MakeIntros>().To<HeroIntroMaker>();

            injectionBinder.Bind<CombatAnimationSequenceFactory>().ToSingleton();
            injectionBinder.Bind<CombatAnimationFactory>().ToSingleton();
            injectionBinder.Bind<VisualTurnPhaseModel>().ToSingleton();

            injectionBinder.Bind<CardPlayabilitySetter>().ToSingleton();

            // Copernicus
            injectionBinder.Bind<BravoNor.CopernicusEvents.CopernicusGameplayTracker>().ToSingleton();

            // Analytics
            injectionBinder.Bind<BravoNor.Utilities.Stopwatch>().To<BravoNor.Utilities.Stopwatch>();
            injectionBinder.Bind<MulliganTextDecider>().ToSingleton();
            injectionBinder.Bind<HoveredOverItemTracker>().ToSingleton();

            injectionBinder.Bind<PlayerSelectionSoundEffectSender>().ToSingleton();
            injectionBinder.Bind<AudioUtils>().ToSingleton();

            injectionBinder.Bind<LoadCardsTask>().To<LoadCardsTask>();
            injectionBinder.Bind<LoadCardsTaskFactory>().ToSingleton();

            injectionBinder.Bind<SuggestedActionListener>().To<SuggestedActionListener>();
            injectionBinder.Bind<SuggestedActionListenerContainer>().ToSingleton();

            // Signals bound as singletons give dispatchers and listeners in different classes the
            // same signal object to meet on.
            injectionBinder.Bind<AiProgressUpdatedSignal>().ToSingleton();
            injectionBinder.Bind<ShowAiProgressIndicatorSignal>().ToSingleton();

            injectionBinder.Bind<InGameCardTooltipManager>().ToSingleton();

            injectionBinder.Bind<CardViewIconUtils>().ToSingleton();

            injectionBinder.Bind<BravoNor.Draper.PveWinLossUpdater>().ToSingleton();
            injectionBinder.Bind<BravoNor.Draper.PvpWinLossUpdater>().ToSingleton();
            injectionBinder.Bind<BravoNor.Draper.ConsecutiveWinLossUpdaterFactory>().ToSingleton();

            injectionBinder.Bind<GameErrorNotifier>().ToSingleton();

            // Two implementations share the MatchResultExecutable type and differ only by name. A
            // consumer must inject with the matching name key, because no unnamed
            // MatchResultExecutable binding exists here.
            injectionBinder.Bind<MatchResultExecutable>().To<UpdatePvEEloExecutable>().ToName("PVE_ELO_KEY");
            injectionBinder.Bind<MatchResultExecutable>().To<UpdatePvPDataExecutable>().ToName("PVP_ELO_KEY");

            injectionBinder.Bind<PvpResultUpdaterDecider>().ToSingleton();
            injectionBinder.Bind<RankedLossPvpDataUpdater>().ToSingleton();
            injectionBinder.Bind<RankedWinPvpDataUpdater>().ToSingleton();
            injectionBinder.Bind<UnrankedWinPvpDataUpdater>().ToSingleton();
            injectionBinder.Bind<EloCommandDecider>().To<EloCommandDecider>();
            injectionBinder.Bind<EloCalculator>().ToSingleton();

            injectionBinder.Bind<PvpStateMachine>().ToSingleton();
            injectionBinder.Bind<PvpStateChangeHandler>().ToSingleton();

            injectionBinder.Bind<OpponentDisconnectTimerRunner>().ToSingleton();
            injectionBinder.Bind<OpponentDisconnectTimerStartSignal>().ToSingleton();
            injectionBinder.Bind<OpponentDisconnectedSignal>().ToSingleton();
            injectionBinder.Bind<HidePvpDialogsSignal>().ToSingleton();

            injectionBinder.Bind<WaitingOnMulligansViewController>().ToSingleton();
            injectionBinder.Bind<GameFailedSignal>().ToSingleton();
            injectionBinder.Bind<FTUEMessageTracker>().ToSingleton();

            // The PerfTracker implementation is chosen once, when bindings are made.
            // HeroesPerfTracker is used when perf tracking is enabled and NullPerfTracker
            // otherwise, so PerfTracker resolves either way.
            if (DefineReader.GetInstance().IsPerfTrackingEnabled()) {
                injectionBinder.Bind<BravoNor.Engine.Performance.PerfTracker>().To<HeroesPerfTracker>().ToSingleton();
            }
            else {
                injectionBinder.Bind<BravoNor.Engine.Performance.PerfTracker>().To<BravoNor.Engine.Performance.NullPerfTracker>().ToSingleton();
            }

            injectionBinder.Bind<HeroesPerfLogger>().ToSingleton();
            injectionBinder.Bind<GameSetupCompleteSignal>().ToSingleton();
            injectionBinder.Bind<GameObjectInstantiator>().To<UnityGameObjectInstantiator>().ToSingleton();
            injectionBinder.Bind<ResourceInstantiator>().To<UnityResourceInstantiator>().ToSingleton();
            injectionBinder.Bind<CardAssetsTask>().To<CardAssetsTask>();

        }

        /// <summary>
        /// Packs the dependencies GameBinder needs from outside its own bindings, resolving them
        /// from the injection binder now rather than lazily.
        /// </summary>
        private ExternalBindings BuildExternalDependencies()
        {
            var cardDataProvider = Context.injectionBinder.GetInstance<CardDataProvider>();

            return new ExternalBindings
            {
                CardDataProvider = cardDataProvider
            };
        }

        ////////////////////////////////////////////////////////////////////////////////
        protected virtual void BindStartGameCommands(IBinding binding)
        {
            // The commands run in this order: read pace config, build views for existing cards and
            // board abilities, record and log data, start the game, then set start audio
            // parameters.
            binding.To<ReadGamePaceConfigCommand>()
                .To<CreateViewsForExistingCardsCommand>()
                .To<CreateBoardAbilitiesViewCommand>()
                .To<RecordDeckDataCommand>()
                .To<LogPertinentGameDataCommand>()
                .To<StartGameCommand>()
                .To<StartGameAudioParametersCommand>();
        }

        ////////////////////////////////////////////////////////////////////////////////
        protected virtual void MapCommandBindings(ICommandBinder commandBinder) {
            // A player win and an opponent concession both run the same win chain, built by the
            // generic helper.
            BindGameWonCommands<GameWonSignal>(commandBinder);
            BindGameWonCommands<OpponentConcededSignal>(commandBinder);

            // GameLost
            commandBinder.Bind<GameLostSignal>()
                .To<BravoNor.Draper.RecordLossForDraperCommand>()
                .To<BravoNor.Draper.RecordLastPvpDateForDraperCommand>()
                .To<UpdateEloCommand>()
                .To<RecordGameLostCommand>()
                .To<RecordGameCompletedCommand>()
                .To<BravoNor.Quests.ProcessHistoryForQuestsCommand>()
                .To<BravoNor.GameOver.StartGameOverLostFlowCommand>()
                .To<BravoNor.Inventory.ProgressFeatureUnlockQuestsCommand>()
                .To<BravoNor.PVP.RecordLifetimePvpGamesCommand>()
                .To<HandleGameEndedCommand>();

            // Player Conceeded
            commandBinder.Bind<PlayerConceededSignal>()
                .To<BravoNor.Draper.RecordLossForDraperCommand>()
                .To<BravoNor.Draper.RecordLastPvpDateForDraperCommand>()
                .To<UpdateEloCommand>()
                .To<RecordGameLostCommand>()
                .To<RecordGameCompletedCommand>()
                .To<BravoNor.Quests.ProcessHistoryForQuestsCommand>()
                .To<BravoNor.GameOver.StartGameOverConceededFlowCommand>()
                .To<BravoNor.Inventory.ProgressFeatureUnlockQuestsCommand>()
                .To<BravoNor.PVP.RecordLifetimePvpGamesCommand>()
                .To<HandleGameEndedCommand>();

            // StateUpdated
            commandBinder.Bind<GameStateUpdatedSignal>()
                .To<CachePlaysCommand>()
                .To<ProcessHistoryCommand>()
                .To<BravoNor.Common.SchedulePlayerBehaviorUpdateCommand>();

            // Game-end telemetry: the automation timing step runs first, then the telemetry
            // level-end command.
            commandBinder.Bind<BravoNor.CopernicusEvents.GameEndedSignal>()
                .To<BravoNor.AutomationServer.GameEndTimingStepCommand>()
                .To<NimbleTelemetryLevelEndCommand>();

            commandBinder.Bind<UpdatePlayerBehaviorSignal>()
                .To<UpdatePlayerBehaviorCommand>();

            // InSequence runs the commands one after another. A retained command holds back the
            // rest until it is released.
            var startGameBinding = commandBinder.Bind<StartGameSignal>()
                .To<BravoNor.AutomationServer.GameStartTimingStepCommand>()
                .To<CheckForGameErrorCommand>()
                .InSequence();

            // Appends the start commands to the same sequenced binding, so they run after
            // CheckForGameErrorCommand.
            BindStartGameCommands(startGameBinding);

            // Add a LogEntry for DebugScope - used to send some debugger info
            commandBinder.Bind<BravoNor.Utilities.RequestDebugEntriesSignal>()
                .To<AddGameDebugScopeCommand>();

            // Inputs
            commandBinder.Bind<CardInHandPressedSignal>()
                .To<StartCardDragCommand>();
            // Each drag update moves the card first, then reports entities it overlaps at the new
            // position.
            commandBinder.Bind<CardDraggedSignal>()
                .To<UpdateCardDragPositionCommand>()
                .To<NotifyOverlappingEntitiesCommand>();
            commandBinder.Bind<CardInHandReleasedSignal>()
                .To<StopCardDragCommand>();
            // Commands run in bound order: clear highlights, update the target selection model,
            // then re-apply the triggered-effect, playable-card and location or target highlights.
            commandBinder.Bind<GameInputStateChangedSignal>()
                .To<DeactivateHighlightsCommand>()
                .To<UpdateTargetSelectionModelCommand>()
                .To<HighlightTriggeredEffectTargetsCommand>()
                .To<HighlightPlayableCardsCommand>()
                .To<HighlightPlayableLocationsOrTargetsForCardCommand>();

            // A selection change clears only the play-target highlights before showing locations
            // or targets for the newly selected card.
            commandBinder.Bind<CardInHandSelectionChangedSignal>()
                .To<DeactivatePlayTargetHighlightsCommand>()
                .To<HighlightPlayableLocationsOrTargetsForCardCommand>();

            // LaneCombat
            commandBinder.Bind<LaneCombatStartSignal>()
                .To<LaneCombatStartCommand>();
            commandBinder.Bind<LaneCombatEndSignal>()
                .To<LaneCombatEndCommand>();

            // HeroDamage
            commandBinder.Bind<HeroDamageSignal>()
                .To<HeroDamageCommand>();

            // Surprise Phase
            commandBinder.Bind<ZombieSurprisePhaseStartSignal>()
                .To<StartOrSkipZombieSurprisePhaseCommand>();

            // EndTurn
            commandBinder.Bind<EndTurnSignal>()
                .To<EndTurnCommand>();

            // Mulligan
            commandBinder.Bind<MulliganCardSignal>()
                .To<MulliganCardCommand>();
            commandBinder.Bind<EndMulliganSignal>()
                .To<EndMulliganCommand>();

            // Superblock
            commandBinder.Bind<PlaySuperblockCardSignal>()
                .To<PlaySuperblockCardCommand>();
            commandBinder.Bind<KeepSuperblockCardSignal>()
                .To<KeepSuperblockCardCommand>();

            // TargetSelection
            commandBinder.Bind<BoardTappedSignal>()
                .To<HandleBoardTappedCommand>();

            // PlayError - play the error sound
            commandBinder.Bind<PlayCardErrorSoundSignal>()
                .To<PlayCardErrorSoundCommand>();

            // Concede
            commandBinder.Bind<ConcedForPlayerSignal>()
                .To<ConcedeForPlayerCommand>();
            commandBinder.Bind<ConcedeForOpponentSignal>()
                .To<ConcedeForOpponentCommand>();

            // Disconnect
            commandBinder.Bind<ForceEndTurnSignal>()
                .To<ForceEndTurnCommand>();
            commandBinder.Bind<WaitForDisconnectedOpponentSignal>()
                .To<WaitForDisconnectedOpponentCommand>();
            commandBinder.Bind<AppPauseStatusChangedSignal>()
                .To<BravoNor.CopernicusEvents.TrackPvpBackgroundEventsCommand>();

            // When a game is removed, its assets are unloaded before the game is marked as not in
            // progress.
            commandBinder.Bind<GameRemovedSignal>()
                .To<UnloadAllGameAssetsCommand>()
                .To<SetGameToNotInProgressCommand>();

            // The WritePerfLogsSignal binding exists only when perf tracking is enabled; otherwise
            // dispatching that signal runs no bound commands.
            if (DefineReader.GetInstance().IsPerfTrackingEnabled())
            {
                commandBinder.Bind<WritePerfLogsSignal>()
                        .To<WritePerfLogsCommand>();
            }

            // The gameplay event is sent before the level-up telemetry command runs.
            commandBinder.Bind<BravoNor.CopernicusEvents.SendCopernicusGameplayEventSignal>()
                .To<BravoNor.CopernicusEvents.SendCopernicusGameplayEventCommand>()
                .To<BravoNor.Progression.NimbleTelemetryGameCompletedLevelUpCommand>();
            commandBinder.Bind<BravoNor.PVP.WinGameWebResponseReceivedSignal>()
                .To<BravoNor.CopernicusEvents.RecordApplicableRankedPvpStarRewardsCommand>();
        }

        /// <summary>
        /// Generic so that any signal type can receive the win chain. It differs from the loss
        /// chain in its win-specific record and game-over commands and in the extra
        /// UpdateWinsSinceSessionStartDraperCommand.
        /// </summary>
        private static void BindGameWonCommands<T>(ICommandBinder binder) {
            // player or opponent won
            binder.Bind<T>()
                .To<BravoNor.Draper.RecordWinForDraperCommand>()
                .To<BravoNor.Draper.RecordLastPvpDateForDraperCommand>()
                .To<UpdateEloCommand>()
                .To<RecordGameWonCommand>()
                .To<RecordGameCompletedCommand>()
                .To<BravoNor.Quests.ProcessHistoryForQuestsCommand>()
                .To<BravoNor.GameOver.StartGameOverWonFlowCommand>()
                .To<BravoNor.Inventory.ProgressFeatureUnlockQuestsCommand>()
                .To<BravoNor.Draper.UpdateWinsSinceSessionStartDraperCommand>()
                .To<BravoNor.PVP.RecordLifetimePvpGamesCommand>()
                .To<HandleGameEndedCommand>();
        }

        ////////////////////////////////////////////////////////////////////////////////
        private static void MapMediationBindings(IBinder mediationBinder) {
            mediationBinder.Bind<GameLoadingView>()
                .To<GameLoadingViewMediator>();
            mediationBinder.Bind<GameView>()
                .To<GameViewMediator>();
            mediationBinder.Bind<FloatingTextViewComponent>()
                .To<FloatingTextViewMediator>();
            mediationBinder.Bind<CardViewComponent>()
                .To<CardViewMediator>();
            mediationBinder.Bind<HeroViewComponent>()
                .To<HeroViewMediator>();
            mediationBinder.Bind<MulliganViewComponent>()
                .To<MulliganViewMediator>();
            mediationBinder.Bind<OpponentHandViewComponent>()
                .To<OpponentHandViewMediator>();
            mediationBinder.Bind<LocalHandViewComponent>()
                .To<LocalHandViewMediator>();
            mediationBinder.Bind<LocalSuperblockHandViewComponent>()
                .To<LocalSuperblockHandViewMediator>();
            mediationBinder.Bind<OpponentSuperblockHandViewComponent>()
                .To<OpponentSuperblockHandViewMediator>();
            mediationBinder.Bind<SunCountViewComponent>()
                .To<SunCountViewMediator>();
            mediationBinder.Bind<TargetToolTipHintViewComponent>()
                .To<TargetToolTipHintViewMediator>();
            mediationBinder.Bind<EndTurnButtonView>()
                .To<EndTurnButtonViewMediator>();
            mediationBinder.Bind<DoneButtonTextHintView>()
                .To<DoneButtonTextHintViewMediator>();
            mediationBinder.Bind<PhaseIndicatorViewComponent>()
                .To<PhaseIndicatorMediator>();
            mediationBinder.Bind<BoardViewComponent>()
                .To<BoardViewMediator>();
            mediationBinder.Bind<NarrativeDismisserView>()
                .To<NarrativeDismisserMediator>();
            mediationBinder.Bind<NarrativeForceHideView>()
                .To<NarrativeForceHideViewMediator>();
            mediationBinder.Bind<HideWithHeroView>()
                .To<HideWithHeroViewMediator>();
            mediationBinder.Bind<LifeViewComponent>()
                .To<LifeViewMediator>();
            mediationBinder.Bind<AiProgressIndicatorView>()
                .To<AiProgressIndicatorViewMediator>();
            mediationBinder.Bind<FinalBlowExplosionView>()
                .To<FinalBlowExplosionViewMediator>();
            mediationBinder.Bind<PvpDialogsView>()
                .To<PvpDialogsViewMediator>();
            mediationBinder.Bind<FTUEMessageViewComponent>()
                .To<FTUEMessageViewComponentMediator>();
        }

        ////////////////////////////////////////////////////////////////////////////////
        public void MapRegularGameInitializationBindings() {
            // A one-shot sequenced binding on GameContextStartedSignal, which every following To
            // call extends in order.
            var gameInitBinding = CreateGameInitializationBinding();

            gameInitBinding.To<InitializeGameViewCommand>();

            // Adds the board-loading commands to the same sequence, after
            // InitializeGameViewCommand.
            BindLoadBoardCommands(gameInitBinding);

            // Strange allows binding to all of the BindConfigurationCommands
            // It chooses which one should run
            BindConfigurationCommands(gameInitBinding);

            // Only the regular path marks the game as in progress; the test path skips this step.
            gameInitBinding.To<SetGameToInProgressCommand>();
            BindInitializationCommands(gameInitBinding);
            gameInitBinding.To<HandleGameSetupCompleteCommand>();
        }

        /// <summary>
        /// Test start-up differs from the regular path: it reads the test game config and loads the
        /// initial sound banks first, skips InitializeGameViewCommand and skips
        /// SetGameToInProgressCommand.
        /// </summary>
        public void MapTestGameInitializationBindings() {
            var gameInitBinding = CreateGameInitializationBinding();

            gameInitBinding
                .To<ReadTestGameConfigCommand>()
                .To<LoadInitialSoundBanksCommand>();

            BindLoadBoardCommands(gameInitBinding);

            // Strange allows binding to all of the BindConfigurationCommands
            // It chooses which one should run
            BindConfigurationCommands(gameInitBinding);

            BindInitializationCommands(gameInitBinding);

            gameInitBinding
            .To<HandleGameSetupCompleteCommand>();
        }

        /// <summary>
        /// Once makes the binding remove itself after its first dispatch, so the initialization
        /// chain cannot run twice.
        /// </summary>
        private ICommandBinding CreateGameInitializationBinding()
        {
            return Context.commandBinder.Bind<GameContextStartedSignal>()
                .InSequence()
                .Once();
        }

        /// <summary>
        /// Resolves MatchType from the injection binder at mapping time, so MatchType must already
        /// be bound. The decider returns an executable, which is run immediately to add its
        /// configuration bindings to the chain.
        /// </summary>
        private void BindConfigurationCommands(ICommandBinding binding) {
            var bindingDecider = new BindConfigurationDecider();
            // The decider picks one configuration for the resolved MatchType, and only that one
            // adds commands to the binding.
            IExecutable bindingToExecute = bindingDecider.Decide(binding, Context.injectionBinder.GetInstance<MatchType>());
            bindingToExecute.Execute();
        }

        /// <summary>
        /// Board loading order: asset bundles for the board, shell and faction shell; then the
        /// shell, faction shell, gameplay sound bank and board scene; and finally removal of
        /// excluded objects.
        /// </summary>
        private void BindLoadBoardCommands(ICommandBinding binding) {
            binding.To<LoadBoardAssetsCommand>()
            .To<LoadBoardShellAssetsCommand>()
            .To<LoadBoardFactionShellAssetsCommand>()
            .To<LoadBoardShellCommand>()
            .To<LoadBoardFactionShellCommand>()
            .To<LoadGameplaySoundBankCommand>()
            .To<LoadBoardSceneCommand>()
            .To<RemoveExcludedObjectsCommand>()
            .InSequence();
        }

        /// <summary>
        /// Adds the Copernicus gameplay tracker initialization as the step before setup completes.
        /// </summary>
        private void BindInitializationCommands(ICommandBinding binding) {
            binding.To<BravoNor.CopernicusEvents.InitializeCopernicusGameplayTrackerCommand>();
        }
    }
}
