/*
 * Registers with the StrangeIoC injection binder everything that processes game history: the
 * history processor and its model, record executors and executable factories, one singleton per
 * engine record type, game-event triggers and dismissers, and game-event record processors with
 * their factories. AddBindings is the only public entry point and runs the five private groups in
 * sequence. Types bound with ToSingleton share one instance per context, while types bound only
 * with To<Self>() have no ToSingleton, so StrangeIoC builds a new object for each resolution.
 */
using strange.extensions.injector.api;
using BravoNor.Engine.Records;

namespace BravoNor.Game 
{
    public static class HistoryProcessorBinder 
    {
        public static void AddBindings(IInjectionBinder binder)
        {
            AddExecutorBindings(binder);
            AddRecordProcessorBindings(binder);
            AddGameEventDismisserBindings(binder);
            AddGameEventTriggerBindings(binder);
            AddGameEventRecordProcessorBindings(binder);
        }

        private static void AddExecutorBindings(IInjectionBinder binder)
        {
            // The model and the processor are both singletons, so the HistoryProcessor and any
            // other class that pauses or resumes the model work on the same position and
            // processed-record list.
            binder.Bind<HistoryProcessorModel>().ToSingleton();
            binder.Bind<HistoryProcessor>().ToSingleton();
            binder.Bind<HistoryCreatedCardFinder>().ToSingleton();
            binder.Bind<HistoryFilter>().ToSingleton();
            // Anything injecting the RecordExecutor abstraction, such as HistoryProcessor,
            // receives the one shared SignalRecordRouter instance.
            binder.Bind<RecordExecutor>().To<SignalRecordRouter>().ToSingleton();

            // Both factories are bound to the same ExecutableFactory type and are told apart only
            // by their name keys, so a consumer must inject with the matching
            // ExecutableFactoryKeys value to get one or the other.
            binder.Bind<ExecutableFactory>().ToName(ExecutableFactoryKeys.Main).To<RecordExecutableFactory>().ToSingleton();
            binder.Bind<ExecutableFactory>().ToName(ExecutableFactoryKeys.Delay).To<DelayExecutableFactory>().ToSingleton();

        }

        /// <summary>
        /// Each processor here is bound as its own concrete type and as a singleton, so every place
        /// that injects, for example, DamageRecordProcessor shares one instance and whatever state
        /// it holds.
        /// </summary>
        private static void AddRecordProcessorBindings(IInjectionBinder binder)
        {
            // UTILITIES
            binder.Bind<RecordDelayProcessor>().ToSingleton();
            // RECORDS

            binder.Bind<PhaseStartRecordProcessor>().ToSingleton();

            binder.Bind<LaneCombatStartRecordProcessor>().ToSingleton();
            binder.Bind<LaneCombatEndRecordProcessor>().ToSingleton();

            binder.Bind<ChargeBlockMeterRecordProcessor>().ToSingleton();

            binder.Bind<DamageRecordProcessor>().ToSingleton();
            binder.Bind<BlockRecordProcessor>().ToSingleton();

            binder.Bind<PlaySuperblockRecordProcessor>().ToSingleton();
            binder.Bind<KeepSuperblockRecordProcessor>().ToSingleton();

            binder.Bind<CardMoveRecordProcessor>().ToSingleton();
            binder.Bind<PlayCardRecordProcessor>().ToSingleton();

            binder.Bind<PlayOneTimeEffectRecordProcessor>().ToSingleton();

            binder.Bind<BuffRecordProcessor>().ToSingleton();

            binder.Bind<DrawCardRecordProcessor>().ToSingleton();
            binder.Bind<DrawSuperpowerRecordProcessor>().ToSingleton();
            binder.Bind<DiscardFromPlayRecordProcessor>().ToSingleton();

            binder.Bind<GameOverRecordProcessor>().ToSingleton();

            binder.Bind<TriggeredAbilityStartRecordProcessor>().ToSingleton();
            
            // This processor comes from a different namespace than its neighbours and must be
            // named in full here.
            binder.Bind<Assets.Scripts.Game.RedirectAbilityStartRecordProcessor>().ToSingleton();

            binder.Bind<CreateLaneRecordProcessor>().ToSingleton();

            binder.Bind<StartGameRecordProcessor>().ToSingleton();

            binder.Bind<GainSunRecordProcessor>().ToSingleton();

            binder.Bind<HealRecordProcessor>().ToSingleton();
            
            binder.Bind<RevealRecordProcessor>().ToSingleton();

            binder.Bind<ReturnToHandFromPlayRecordProcessor>().ToSingleton();

            binder.Bind<CardResetRecordProcessor>().ToSingleton();

            binder.Bind<TurnStartRecordProcessor>().ToSingleton();

            binder.Bind<MulliganCardRecordProcessor>().ToSingleton();
            binder.Bind<EndMulliganRecordProcessor>().ToSingleton();

            binder.Bind<AbilityGrantedRecordProcessor>().ToSingleton();
            binder.Bind<AbilityRemovedRecordProcessor>().ToSingleton();

            binder.Bind<SunBrainRecordProcessor>().ToSingleton();
            binder.Bind<UnslowedRecordProcessor>().ToSingleton();
            binder.Bind<ModifySunCostRecordProcessor>().ToSingleton();
            binder.Bind<MinHealthBlockRecordProcessor>().ToSingleton();

            binder.Bind<ConcedeRecordProcessor>().ToSingleton();
            
            binder.Bind<MainPhaseTurnTimerStartRecordProcessor>().ToSingleton();
            binder.Bind<TurnTimerEndRecordProcessor>().ToSingleton();
            binder.Bind<MulliganTimerStartRecordProcessor>().ToSingleton();
            binder.Bind<InterruptTimerStartRecordProcessor>().ToSingleton();

            binder.Bind<PlayerPhaseEndRecordProcessor>().ToSingleton();
            binder.Bind<SuperBlockPhaseStartRecordProcessor>().ToSingleton();
            binder.Bind<CombatPhaseStartRecordProcessor>().ToSingleton();
            binder.Bind<RevealPhaseEndRecordProcessor>().ToSingleton();
        }

        /// <summary>
        /// Binds the factory map and the two named GameEventRecordProcessor instances that
        /// InitializeGameEventsCommand fills. Each per-event processor type is bound without
        /// ToSingleton, so every resolution yields a fresh processor, while its factory beside it
        /// is a shared singleton.
        /// </summary>
        private static void AddGameEventRecordProcessorBindings(IInjectionBinder binder)
        {
            binder.Bind<GameEventRecordProcessorFactoryMap>().ToSingleton();

            // The same GameEventRecordProcessor class is bound twice under different names, which
            // gives two separate singletons: one keyed PreAnimation and one keyed PostAnimation.
            binder.Bind<GameEventRecordProcessor>().ToName(GameEventRecordProcessorKeys.PreAnimation).ToSingleton();
            binder.Bind<GameEventRecordProcessor>().ToName(GameEventRecordProcessorKeys.PostAnimation).ToSingleton();
            
            binder.Bind<FTUEMessageRecordProcessor>().To<FTUEMessageRecordProcessor>();
            binder.Bind<FTUEMessageRecordProcessorFactory>().ToSingleton();
            binder.Bind<FTUEMessageViewFactory>().ToSingleton();

            binder.Bind<DragCardToLaneTutorialRecordProcessor>().To<DragCardToLaneTutorialRecordProcessor>();
            binder.Bind<DragCardToLaneTutorialRecordProcessorFactory>().ToSingleton();

            binder.Bind<CombatTutorialRecordProcessor>().To<CombatTutorialRecordProcessor>();
            binder.Bind<CombatTutorialRecordProcessorFactory>().ToSingleton();

            binder.Bind<ScrimEventRecordProcessor>().To<ScrimEventRecordProcessor>();
            binder.Bind<ScrimEventRecordProcessorFactory>().ToSingleton();

            binder.Bind<CutsceneEventRecordProcessor>().To<CutsceneEventRecordProcessor>();
            binder.Bind<CutsceneEventRecordProcessorFactory>().ToSingleton();

            binder.Bind<PointerEventRecordProcessor>().To<PointerEventRecordProcessor>();
            binder.Bind<PointerEventRecordProcessorFactory>().ToSingleton();

            binder.Bind<TelemetryEventRecordProcessor>().To<TelemetryEventRecordProcessor>();
            binder.Bind<TelemetryEventRecordProcessorFactory>().ToSingleton();

            binder.Bind<EnableSurprisePhaseRecordProcessor>().To<EnableSurprisePhaseRecordProcessor>();
            binder.Bind<EnableSurprisePhaseRecordProcessorFactory>().ToSingleton();

            binder.Bind<HeroIntroductionRecordProcessor>().To<HeroIntroductionRecordProcessor>();
            binder.Bind<HeroIntroductionRecordProcessorFactory>().ToSingleton();

            binder.Bind<SuggestedActionRecordProcessor>().To<SuggestedActionRecordProcessor>();
            binder.Bind<SuggestedActionRecordProcessorFactory>().ToSingleton();

            // FTUE QUEST HANDLERS
            binder.Bind<DoHeroDamageAsFactionQuestEventRecordProcessorFactory>().ToSingleton();
            binder.Bind<DoHeroDamageAsFactionQuestEventRecordProcessor>().To<DoHeroDamageAsFactionQuestEventRecordProcessor>();
            binder.Bind<DestroyCardsQuestEventRecordProcessorFactory>().ToSingleton();
            binder.Bind<DestroyCardsQuestEventRecordProcessor>().To<DestroyCardsQuestEventRecordProcessor>();
            binder.Bind<PlayCardsQuestEventRecordProcessorFactory>().ToSingleton();
            binder.Bind<PlayCardsQuestEventRecordProcessor>().To<PlayCardsQuestEventRecordProcessor>();
            binder.Bind<WinCriteriaQuestEventRecordProcessorFactory>().ToSingleton();
            binder.Bind<WinCriteriaQuestEventRecordProcessor>().To<WinCriteriaQuestEventRecordProcessor>();

            binder.Bind<DrawCardCalloutRecordProcessorFactory>().ToSingleton();
            binder.Bind<DrawCardCalloutRecordProcessor>().To<DrawCardCalloutRecordProcessor>();

        }

        /// <summary>
        /// Trigger types are bound without ToSingleton, so each resolution creates a separate
        /// trigger object; only GameEventTriggerFactory is shared.
        /// </summary>
        private static void AddGameEventTriggerBindings(IInjectionBinder binder)
        {
            binder.Bind<GameEventTriggerFactory>().ToSingleton();

            binder.Bind<CardPlayedTrigger>().To<CardPlayedTrigger>();
            binder.Bind<TurnEventTrigger>().To<TurnEventTrigger>();
            binder.Bind<FirstBlockTrigger>().To<FirstBlockTrigger>();
            binder.Bind<PlayedAllCardsTrigger>().To<PlayedAllCardsTrigger>();
            binder.Bind<BeforeCombatWithBlockTrigger>().To<BeforeCombatWithBlockTrigger>();
            binder.Bind<AllInstancesOfRecordTrigger>().To<AllInstancesOfRecordTrigger>();
            binder.Bind<DrawSpecificCardTrigger>().To<DrawSpecificCardTrigger>();
            binder.Bind<AllInstancesOfPlayCardTrigger>().To<AllInstancesOfPlayCardTrigger>();
        }

        /// <summary>
        /// The dismissers follow the same split as the triggers: the factory is a singleton and
        /// each dismisser resolves to a new instance.
        /// </summary>
        private static void AddGameEventDismisserBindings(IInjectionBinder binder)
        {
            binder.Bind<GameEventDismisserFactory>().ToSingleton();

            binder.Bind<TapScreenDismisser>().To<TapScreenDismisser>();
            binder.Bind<WaitForSecondsDismisser>().To<WaitForSecondsDismisser>();
            binder.Bind<PlayNextCardDismisser>().To<PlayNextCardDismisser>();
            binder.Bind<TapFightButtonDismisser>().To<TapFightButtonDismisser>();
        }
        
    }
}
