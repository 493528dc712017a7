/*
 * Bootstraps a reduced application context for a scene. Awake creates the sound engine, builds an
 * AppContext, swaps several cross-context services for configurable or placeholder versions,
 * presets the GameConfig, and then dispatches AppTestStartSignal. That signal runs the short
 * command chain from AppMinimalStartBinder. Awake relies on this order: the GameConfig can only be
 * read from the injector after Start, and the command chain is bound before the signal is
 * dispatched.
 */
using System;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using BravoNor.Core.Services;
using BravoNor.Game;
using BravoNor.Inventory;
using BravoNor.Progression;
using BravoNor.Quests;
using UnityEngine;

namespace BravoNor.Application
{
    public class AppMinimalRoot : ContextView
    {
        public GameObject SoundEnginePrefab;

        public AppMinimalRoot()
        {
        }

        public void Awake()
        {
            // The sound engine is created from the inspector-assigned prefab and parented under
            // this view, so it lives and is destroyed with the root object.
            var soundEngine = UnityEngine.Object.Instantiate(SoundEnginePrefab);
            soundEngine.transform.parent = transform;
            
            var appContext = new AppContext(this, false);
            // The existing SoundManager singleton is registered cross-context before Start, so
            // other contexts resolve that same instance.
            appContext.injectionBinder.Bind<SoundManagerInterface>().To(SoundManager.GetInstance()).CrossContext();
            
            // The service overrides are attached to the OnMapBindings hook before Start.
            // AppTestRoot instead applies its overrides directly after Start.
            appContext.OnMapBindings += BindTestServices;
            appContext.Start();
            SetupGameConfig(appContext);

            context = appContext;

            StartApp(appContext);
        }

        private static void BindTestServices(ICrossContextCapable appContext)
        {
            // Each pair first removes any existing cross-context binding for the key and then
            // rebinds it as a cross-context singleton of the replacement type.
            appContext.injectionBinder.CrossContextBinder.Unbind<DeckDataService>();
            appContext.injectionBinder.Bind<DeckDataService>().To<ConfigurableDeckDataService>().ToSingleton().CrossContext();
            
            appContext.injectionBinder.CrossContextBinder.Unbind<QuestProvider>();
            appContext.injectionBinder.Bind<QuestProvider>().To<NullQuestProvider>().ToSingleton().CrossContext();
            
            appContext.injectionBinder.CrossContextBinder.Unbind<ProgressionUtility>();
            appContext.injectionBinder.Bind<ProgressionUtility>().To<TestProgressionUtility>().ToSingleton().CrossContext();
            
            appContext.injectionBinder.CrossContextBinder.Unbind<NodeDataService>();
            appContext.injectionBinder.Bind<NodeDataService>().To<ConfigurableNodeDataService>().ToSingleton().CrossContext();
            
            appContext.injectionBinder.CrossContextBinder.Unbind<PlayerInventoryHolder>();
            // Both PlayerInventoryHolder and AuthorableInventoryProxy are keys on one singleton
            // binding, so either key resolves to the same AuthorableInventoryProxy instance.
            appContext.injectionBinder.Bind<PlayerInventoryHolder>().Bind<AuthorableInventoryProxy>().To<AuthorableInventoryProxy>().ToSingleton().CrossContext();
        }

        private static void SetupGameConfig(AppContext appContext)
        {
            // GameConfig is fetched from the injector and changed in place. Commands that later
            // inject it see the player id "10", the given progression node and a non-AI local
            // player.
            var gameConfig = appContext.injectionBinder.GetInstance<GameConfig>();
            gameConfig.PlayerSelectionData.PlayerId = "10";
            gameConfig.ProgressionNode = new ProgressionNode("NonProgressionProgression", -2, "PvE_Node_Plants", 0, false);
            gameConfig.LocalPlayerIsAI = false;
        }

        private void StartApp(MVCSContext appContext)
        {
            var startBinding = appContext.commandBinder.Bind<AppTestStartSignal>();
            AppMinimalStartBinder.BindStartSequence(startBinding);
            // Dispatching the signal runs the commands that were just bound to it by
            // AppMinimalStartBinder.
            appContext.injectionBinder.GetInstance<AppTestStartSignal>().Dispatch();
        }
    }
}
