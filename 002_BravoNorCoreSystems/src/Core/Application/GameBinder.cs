using System;
using BravoNor.Core.Systems;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using strange.extensions.injector.api;

namespace BravoNor.Core.Application
{
    /// <summary>
    /// Builds the engine of one match into a game context: its model, pool, history, queue, router
    /// and processor, the rules' helpers, and every system registered on the router in the order
    /// the rules need.
    /// </summary>
    public static partial class GameBinder
    {
        /// <summary>
        /// Effect types and the trigger components that listen for them.
        /// </summary>
        private static readonly Type[][] TriggersByEffect =
        {
            new[] { typeof(PlayCardEffect), typeof(PlayTrigger) },
            new[] { typeof(PlaySuperblockCardEffect), typeof(PlayTrigger) },
            new[] { typeof(DamageEffect), typeof(DamageTrigger) },
            new[] { typeof(HealEffect), typeof(HealTrigger) },
            new[] { typeof(DestroyCardEffect), typeof(DestroyCardTrigger) },
            new[] { typeof(DiscardFromPlayEffect), typeof(DiscardFromPlayTrigger) },
            new[] { typeof(DrawCardEffect), typeof(DrawCardTrigger) },
            new[] { typeof(BuffEffect), typeof(BuffTrigger) },
            new[] { typeof(MoveCardToLanesEffect), typeof(MoveTrigger) },
            new[] { typeof(RevealEffect), typeof(RevealTrigger) },
            new[] { typeof(SlowEffect), typeof(SlowedTrigger) },
            new[] { typeof(ExtraAttackEffect), typeof(ExtraAttackTrigger) },
            new[] { typeof(TurnStartEffect), typeof(TurnStartTrigger) },
            new[] { typeof(CombatPhaseStartEffect), typeof(CombatStartTrigger) },
            new[] { typeof(CombatPhaseEndEffect), typeof(CombatEndTrigger) },
            new[] { typeof(LaneCombatStartEffect), typeof(LaneCombatStartTrigger) },
            new[] { typeof(LaneCombatEndEffect), typeof(LaneCombatEndTrigger) },
            new[] { typeof(RevealPhaseEndEffect), typeof(RevealPhaseEndTrigger) },
            new[] { typeof(SurprisePhaseStartEffect), typeof(SurprisePhaseStartTrigger) },
        };

        private static readonly Type[] Helpers =
        {
            typeof(History), typeof(EffectRouter), typeof(EffectCollectionProcessor),
            typeof(TurnEffectsFactory), typeof(TurnCountGetter), typeof(StateCheckEffectAdder), typeof(EffectCreator),
            typeof(EffectEntityUtils), typeof(TargetEntityFinder), typeof(TriggeredEffectTargetScoper),
            typeof(TriggeredEffectTargetChooser), typeof(TriggeredEffectCollection), typeof(TriggeredEffectGrouper),
            typeof(GameStateUtils), typeof(CardEntityFactory), typeof(DummyCardFactory), typeof(DeckModifier),
            typeof(HandModifier), typeof(LaneModifier), typeof(OrderedCardPoolUtils), typeof(CardFromSubsetFinder),
            typeof(EffectEntityByIdSorter), typeof(EffectByTargetSorter), typeof(LocationSorter),
            typeof(EffectValueConditionEvaluator), typeof(EffectSourceValiator), typeof(EffectEntityValidator),
            typeof(ActiveTargetRemover), typeof(BuffRecalculator), typeof(AttackBuffRemover), typeof(HealthBuffRemover),
            typeof(SunCostBuffRemover), typeof(SunCountBuffRemover), typeof(SunCountCalculator),
            typeof(SunCountIncrementor), typeof(HeroBlockMeterModifier), typeof(LossProccessor),
        };

        /// <summary>
        /// Rule systems in the order they run on one effect: a system that may cancel an effect
        /// comes before the ones it stops, and the triggers come after the rules they react to.
        /// </summary>
        private static readonly Type[] RuleSystems =
        {
            typeof(ShuffleDecksAtStartOfGameSystem), typeof(ShuffleCardPoolSystem),
            typeof(TurnCountSystem), typeof(SunCountSystem), typeof(EndOfTurnExpirySystem),
            typeof(DieOnDrawSystem), typeof(DrawCardSystem), typeof(DrawCardFromSubsetSystem),
            typeof(CreateCardInDeckSystem), typeof(PlayCardSystem),
            typeof(DamageEffectRedirectorSystem), typeof(SuperblockSystem), typeof(DamageSystem), typeof(LoseByHealthSystem),
            typeof(HealSystem), typeof(DestroyCardSystem), typeof(AfterlifeSystem), typeof(DiscardFromPlaySystem),
            typeof(ReturnToHandFromPlaySystem), typeof(LaneCombatSystem), typeof(AttackInLaneSystem),
            typeof(ExtraAttackSystem), typeof(BuffSystem), typeof(GrantAbilitySystem), typeof(SunGainSystem),
            typeof(ChargeBlockMeterSystem), typeof(CanPlayFighterInSurprisePhaseSystem), typeof(CardStateSystem),
            typeof(CardCreationSystem), typeof(CardZoneSystem), typeof(CardMovementSystem), typeof(TargetSelectionSystem),
            typeof(TriggeredAbilityRecordSystem), typeof(ConcedeSystem), typeof(DeathByDeckSystem),
        };

        /// <summary>
        /// The systems that see every effect after the rules have run; the queuing of triggered
        /// effects comes last.
        /// </summary>
        private static readonly Type[] LateSystems =
        {
            typeof(EffectEntityTriggeredSystem), typeof(MessageEffectRecorderSystem), typeof(TriggeredEffectQueuingSystem),
        };

        /// <summary>
        /// Must run before AddTurnStructure, which resolves the TurnEffectsFactory and EffectRouter
        /// singletons bound here.
        /// </summary>
        public static void AddBindings(IInjector injector, ExternalBindings externalBindings)
        {
            IInjectionBinder binder = injector.binder;
            // The model is built with the same InstanceManager that is bound, so the model and
            // every injected system share one pool.
            InstanceManager instances = new InstanceManager(injector);
            EntityModel model = new EntityModel(instances);
            binder.Bind<InstanceManager>().ToValue(instances);
            binder.Bind<EntityModel>().ToValue(model);
            binder.Bind<EntityFinder>().ToValue(new EntityFinder(model));
            // Every system that asks for an EffectCollection gets this one EffectQueue, so all
            // effects of the match go into a single queue.
            binder.Bind<EffectCollection>().To<EffectQueue>().ToSingleton();
            // Not a singleton, so each request gets its own finder. CreateFinder sets TriggerType
            // on the finder it receives, and a shared finder would leave every system with the
            // last type set.
            binder.Bind<EffectEntityFinder>();
            // Card data is optional. Without it nothing is bound for CardDataProvider.
            if (externalBindings != null && externalBindings.CardDataProvider != null)
            {
                binder.Bind<CardDataProvider>().ToValue(externalBindings.CardDataProvider);
            }
            // A generator the caller has already bound, such as a seeded one, is kept. A new one
            // is bound only when none exists.
            if (binder.GetBinding<MtRandom>() == null)
            {
                binder.Bind<MtRandom>().ToSingleton();
            }
            // Each helper is a singleton, so all systems of one match share one instance of each.
            foreach (Type helper in Helpers)
            {
                binder.Bind(helper).ToSingleton();
            }
            AddGameBindings(binder);

            // EffectRouter is one of the helpers, so this is the same router every system
            // registers on.
            EffectRouter router = binder.GetInstance<EffectRouter>();
            // Validation registers before every other system, so it sees each effect first.
            AddSystem(binder, router, typeof(EffectValidationSystem));
            foreach (Type system in RuleSystems)
            {
                AddSystem(binder, router, system);
            }
            // This can only be set after the rule loop, because the redirector system is bound and
            // created inside AddSystem.
            binder.GetInstance<DamageEffectRedirectorSystem>().Finder =
                CreateFinder(binder, typeof(DamageEffectRedirector));
            // Trigger systems register after all rule systems and before the late ones. Each pair
            // makes one closed type; for example, TriggeredEffectSystem<DamageEffect> looks for
            // DamageTrigger. PlayTrigger listens to two effects.
            foreach (Type[] pair in TriggersByEffect)
            {
                TriggeredEffectSystem system = (TriggeredEffectSystem)AddSystem(binder, router,
                    typeof(TriggeredEffectSystem<>).MakeGenericType(pair[0]));
                system.Finder = CreateFinder(binder, pair[1]);
            }
            foreach (Type system in LateSystems)
            {
                AddSystem(binder, router, system);
            }
        }

        /// <summary>
        /// The app's game helpers (GameBinder.GameHelpers.cs in 004/Game).
        /// </summary>
        static partial void AddGameBindings(IInjectionBinder binder);

        /// <summary>
        /// Starts the turn loop; a node without a surprise phase leaves that phase out of every
        /// turn.
        /// </summary>
        public static void AddTurnStructure(IInjector injector, bool disableSurprisePhase)
        {
            IInjectionBinder binder = injector.binder;
            // The factory is the bound singleton, so this setting applies to every turn it builds
            // from now on.
            binder.GetInstance<TurnEffectsFactory>().DisableSurprisePhase = disableSurprisePhase;
            AddSystem(binder, binder.GetInstance<EffectRouter>(), typeof(TurnSystem));
        }

        /// <summary>
        /// The type is bound as a singleton before it is resolved, so later GetInstance calls
        /// return this registered instance. A type that does not implement EffectSystem fails at
        /// the cast.
        /// </summary>
        private static object AddSystem(IInjectionBinder binder, EffectRouter router, Type systemType)
        {
            binder.Bind(systemType).ToSingleton();
            object system = binder.GetInstance(systemType);
            ((EffectSystem)system).RegisterEffectHandlers(router);
            return system;
        }

        private static EffectEntityFinder CreateFinder(IInjectionBinder binder, Type triggerType)
        {
            EffectEntityFinder finder = binder.GetInstance<EffectEntityFinder>();
            finder.TriggerType = triggerType;
            return finder;
        }
    }
}
