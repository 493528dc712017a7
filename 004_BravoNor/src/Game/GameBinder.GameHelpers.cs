using System;
using BravoNor.Core.AI;
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Services;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Core.Application
{
    /// <summary>
    /// The game's own helpers bound next to the engine: the rules queries and play validation
    /// the views, services and AI share, the service factory, and the AI's pieces.
    /// </summary>
    public static partial class GameBinder
    {
        private static readonly Type[] GameHelpers =
        {
            typeof(FailReasonModel), typeof(CardTypeUtils), typeof(EntityUtils), typeof(CardGuidFinder),
            typeof(PlayerEntityFinder), typeof(PlayableLocationEntityFinder), typeof(ValidatorFactory),
            typeof(SunCostCalculator), typeof(PlayBuilder), typeof(ServiceFactory),
            typeof(AiContext), typeof(AiActionQueue), typeof(AiActionGenerator), typeof(AiActionExecutorFactory),
            typeof(AiGameStateScorer), typeof(AiGameSimulator), typeof(DynamicDifficultyConfigMap), typeof(LaneCombatUtils), typeof(DeckDataFinder),
        };

        static partial void AddGameBindings(IInjectionBinder binder)
        {
            // The binder and its injector are bound to themselves only when absent, so an existing
            // binding is kept.
            if (binder.GetBinding<IInjectionBinder>() == null)
            {
                binder.Bind<IInjectionBinder>().ToValue(binder);
            }
            if (binder.GetBinding<IInjector>() == null)
            {
                binder.Bind<IInjector>().ToValue(binder.injector);
            }
            foreach (Type helper in GameHelpers)
            {
                // Each helper is a single shared instance, so views, services and AI see the same
                // AiContext and helper state.
                binder.Bind(helper).ToSingleton();
            }
            // Bound with To rather than ToSingleton, unlike the helpers above.
            binder.Bind<AiRngProvider>().To<NonAdvancingSeedProvider>();
        }
    }
}
