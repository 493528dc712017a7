/*
 * Bootstraps a test scene context. Awake creates the sound engine under this view and starts an
 * AppContext. Right after Start it replaces deck, quest, progression, feature unlock and node
 * services with cross-context singletons. It then presets GameConfig and dispatches
 * AppTestStartSignal, which runs the AppTestStartBinder chain ending in the test game screen. The
 * overrides and config are applied before that dispatch, so the start commands already see the
 * test services.
 */
using System;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using BravoNor.Core.Services;
using BravoNor.Game;
using BravoNor.Progression;
using BravoNor.Quests;
using UnityEngine;

namespace BravoNor.Application
{
    public class AppTestRoot : ContextView
    {
        public GameObject SoundEnginePrefab;

        public AppTestRoot()
        {
        }

        public void Awake()
        {
            var soundEngine = UnityEngine.Object.Instantiate(SoundEnginePrefab);
            soundEngine.transform.parent = transform;
            
            var appContext = new AppContext(this, false);
            appContext.Start();

            // The overrides run after Start, so each Unbind removes a cross-context binding that
            // already exists before the test singleton replaces it.
            BindTestServices(appContext);
            SetupGameConfig(appContext);

            context = appContext;

            StartApp(appContext);
        }

        private static void BindTestServices(ICrossContextCapable appContext)
        {
            appContext.injectionBinder.CrossContextBinder.Unbind<DeckDataService>();
            appContext.injectionBinder.Bind<DeckDataService>().To<ConfigurableDeckDataService>().ToSingleton().CrossContext();
            
            // JsonDeckDataService is bound to itself as an extra cross-context singleton. It is
            // not unbound first.
            appContext.injectionBinder.Bind<JsonDeckDataService>().To<JsonDeckDataService>().ToSingleton().CrossContext();
            
            appContext.injectionBinder.CrossContextBinder.Unbind<QuestProvider>();
            appContext.injectionBinder.Bind<QuestProvider>().To<NullQuestProvider>().ToSingleton().CrossContext();
            
            appContext.injectionBinder.CrossContextBinder.Unbind<ProgressionUtility>();
            appContext.injectionBinder.Bind<ProgressionUtility>().To<TestProgressionUtility>().ToSingleton().CrossContext();
            
            // FeatureUnlockUtils is replaced with TestFeatureUnlockUtils here. The minimal root
            // does not override it.
            appContext.injectionBinder.CrossContextBinder.Unbind<FeatureUnlockUtils>();
            appContext.injectionBinder.Bind<FeatureUnlockUtils>().To<TestFeatureUnlockUtils>().ToSingleton().CrossContext();
            
            appContext.injectionBinder.CrossContextBinder.Unbind<NodeDataService>();
            appContext.injectionBinder.Bind<NodeDataService>().To<ConfigurableNodeDataService>().ToSingleton().CrossContext();
        }

        private static void SetupGameConfig(AppContext appContext)
        {
            // The config values match AppMinimalRoot: player id "10", the given progression node,
            // and a local player that is not AI.
            var gameConfig = appContext.injectionBinder.GetInstance<GameConfig>();
            gameConfig.PlayerSelectionData.PlayerId = "10";
            gameConfig.ProgressionNode = new ProgressionNode("NonProgressionProgression", -2, "PvE_Node_Plants", 0, false);
            gameConfig.LocalPlayerIsAI = false;
        }

        private void StartApp(MVCSContext appContext)
        {
            // The chain is bound to the signal before the signal is taken from the injector and
            // dispatched.
            var startBinding = appContext.commandBinder.Bind<AppTestStartSignal>();
            AppTestStartBinder.BindStartSequence(startBinding);
            appContext.injectionBinder.GetInstance<AppTestStartSignal>().Dispatch();
        }
    }
}
