/*
 * Creates ScreenTransition objects for a pair of screen requests. The view to play is chosen by
 * looking up the two screen names in the table from ScreenTransitionConfigFactory and then
 * fetching that view type from the injected view factory. The other injected services are handed
 * straight to the transition. TransitionConfig is one row of that table.
 */
namespace BravoNor.Common
{
    using BravoNor.AutomationServer;
    using BravoNor.Engine;
    using BravoNor.Engine.Utilities;
    using BravoNor.Game;
    using BravoNor.UI;
    using System.Collections.Generic;
    using UnityEngine;

    public class ScreenTransitionFactory
    {
        /// <summary>
        /// The table is filled at construction, before injection, because it needs no injected
        /// services.
        /// </summary>
        private readonly List<TransitionConfig> TransitionData = ScreenTransitionConfigFactory.MapTransitions();

        [Inject]
        public ScreenTransitionViewFactory ViewFactory { private get; set; }

        [Inject]
        public ResourceInstantiator ResourceLoader { private get; set; }

        [Inject]
        public AutomationTimeRecorder TimeRecorder { private get; set; }

        [Inject]
        public IRoutineRunner RoutineRunner { private get; set; }

        [Inject]
        public GenericSoundSignal SoundSignal { private get; set; }

        [Inject]
        public ApplyTopHudConfigSignal ApplyTopHudConfigSignal { private get; set; }

        public virtual ScreenTransition CreateTransition(ScreenRequest currentScreen, ScreenRequest nextScreen)
        {
            // Null requests are looked up under the name Background; for example, starting from no
            // screen into Game gives Background to Game, which maps to FadeToBlackWithLoader.
            var currentScreenName = currentScreen == null ? "Background" : currentScreen.Name;
            var nextScreenName = nextScreen == null ? "Background" : nextScreen.Name;

            var view = GetTransitionView(currentScreenName, nextScreenName);

            var transitionScreen = new ScreenTransition(view, this.ResourceLoader, SoundSignal, ApplyTopHudConfigSignal,
                                                        nextScreen, currentScreen, TimeRecorder, RoutineRunner);

            return transitionScreen;
        }

        /// <summary>
        /// Use this overload for a transition that will be started: ScreenTransition reads
        /// LoadStrategy and ScreenDestroyer once its intro ends, and the two-argument overload
        /// leaves both null.
        /// </summary>
        public ScreenTransition CreateTransition(ScreenRequest currentScreen, ScreenRequest nextScreen, ScreenLoadingStrategy loadStrategy, ScreenDestroyer destroyer)
        {
            ScreenTransition transition = this.CreateTransition(currentScreen, nextScreen);
            transition.LoadStrategy = loadStrategy;
            transition.ScreenDestroyer = destroyer;
            return transition;
        }

        private ScreenTransitionView GetTransitionView(string currentScreen, string nextScreen)
        {
            string viewType = GetViewType(currentScreen, nextScreen);
            return this.ViewFactory.GetView(viewType);
        }

        private string GetViewType(string currentScreen, string nextScreen)
        {
            // A linear scan in which the first matching entry wins; no match yields an empty
            // string.
            foreach (var td in TransitionData)
            {
                if (td.Matches(currentScreen, nextScreen))
                {
                    return td.ViewType;
                }
            }

            return string.Empty;
        }
    }

    public class TransitionConfig
    {
        public string CurrentScreen;
        public string NextScreen;
        public string ViewType;

        public TransitionConfig(string currentScreen, string nextScreen, string viewType)
        {
            this.CurrentScreen = currentScreen;
            this.NextScreen = nextScreen;
            this.ViewType = viewType;
        }

        public bool Matches(string currentScreen, string nextScreen)
        {
            // Both names are compared exactly and in order, so an entry from A to B does not match
            // B to A.
            return (this.CurrentScreen == currentScreen && this.NextScreen == nextScreen);
        }
    }
}
