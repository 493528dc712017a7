using System;
using System.Collections.Generic;
using BravoNor.Core.Systems;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Tests.CoreSystems
{
    /// <summary>
    /// A small match for the tests: the engine's model, queue, history and router bound in one
    /// injector together with 002's systems and helpers, and two players with deck, hand, sun and
    /// a turn counter.
    /// </summary>
    internal class CoreTestGame
    {
        public readonly IInjectionBinder Binder;
        public readonly InstanceManager Instances;
        public readonly EntityModel Model;
        /// <summary>
        /// The queue and router are plain instances bound by value, so systems and the test share
        /// them.
        /// </summary>
        public readonly EffectQueue Effects = new EffectQueue();
        public readonly EffectRouter Router = new EffectRouter();
        public Entity Plants;
        public Entity Zombies;

        /// <summary>
        /// One instance per type for the whole match; for example, every system writes to the same
        /// History.
        /// </summary>
        static readonly Type[] Singletons =
        {
            typeof(History), typeof(EffectCollectionProcessor), typeof(TurnEffectsFactory), typeof(TurnCountGetter),
            typeof(StateCheckEffectAdder), typeof(EffectCreator), typeof(EffectEntityUtils), typeof(TargetEntityFinder),
            typeof(TriggeredEffectTargetScoper), typeof(TriggeredEffectTargetChooser), typeof(TriggeredEffectCollection),
            typeof(TriggeredEffectGrouper), typeof(EffectEntityByIdSorter), typeof(EffectByTargetSorter),
            typeof(LocationSorter), typeof(EffectValueConditionEvaluator), typeof(SunCountIncrementor),
            typeof(SunCountCalculator), typeof(SunCountBuffRemover), typeof(BuffRecalculator), typeof(LossProccessor),
            typeof(HandModifier),
        };

        /// <summary>
        /// A fixed seed makes random choices repeat from run to run.
        /// </summary>
        public CoreTestGame(ulong seed = 7)
        {
            IInjector injector = InjectorUtil.CreateInjector();
            Binder = injector.binder;
            Instances = new InstanceManager(injector);
            Model = new EntityModel(Instances);
            Binder.Bind<InstanceManager>().ToValue(Instances);
            Binder.Bind<EntityModel>().ToValue(Model);
            Binder.Bind<EntityFinder>().ToValue(new EntityFinder(Model));
            Binder.Bind<EffectCollection>().ToValue(Effects);
            Binder.Bind<EffectRouter>().ToValue(Router);
            Binder.Bind<MtRandom>().ToValue(new MtRandom(seed));
            foreach (Type type in Singletons)
            {
                Binder.Bind(type).ToSingleton();
            }
            // Bound without ToSingleton, unlike the list above. The trigger test sets TriggerType
            // on the finder it hands to one system.
            Binder.Bind<EffectEntityFinder>();
            Binder.GetInstance<EffectCollection>();

            // Players get no Health here; tests that need it add it themselves.
            Zombies = AddPlayer<Zombies>();
            Plants = AddPlayer<Plants>();
            Model.CreateEntity().AddComponent<TurnCounter>().Count = 1;
        }

        /// <summary>
        /// Makes the system through the injector and registers its handlers on the router.
        /// </summary>
        public T AddSystem<T>() where T : EffectSystem
        {
            Binder.Bind<T>().ToSingleton();
            T system = Binder.GetInstance<T>();
            // A system only sees effects once its handlers are on the router.
            system.RegisterEffectHandlers(Router);
            return system;
        }

        public T Get<T>()
        {
            return Binder.GetInstance<T>();
        }

        public List<Effect> ShiftAll()
        {
            var effects = new List<Effect>();
            while (Effects.HasNext())
            {
                effects.Add(Effects.Shift());
            }
            return effects;
        }

        Entity AddPlayer<TFaction>() where TFaction : class, Component
        {
            Entity player = Model.CreateEntity();
            player.AddComponent<Player>();
            player.AddComponent<TFaction>();
            player.AddComponent<SunCounter>();
            player.AddComponent<DrawConfig>().NumToDrawFromDeckPerTurn = 1;

            Entity deck = Model.CreateEntity();
            deck.AddComponent<Deck>();
            deck.AddComponent<OrderedCardPool>();
            player.AddComponent<DeckAssociation>().DeckEntityId = deck.Id;

            Entity hand = Model.CreateEntity();
            hand.AddComponent<Hand>().MaxCards = 10;
            player.AddComponent<HandAssociation>().HandEntityId = hand.Id;
            return player;
        }
    }
}
