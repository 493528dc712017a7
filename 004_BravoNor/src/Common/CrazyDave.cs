/*
 * Declares the signals that connect the CrazyDave message runner, its mediator and the scrim hole,
 * and binds them for injection. Each signal is bound as a cross-context singleton, so contexts
 * that inject one share the same instance, and a dispatch in one context reaches listeners in the
 * others. The view and the scrim view are mapped to their mediators.
 */
using BravoNor.Game;
using BravoNor.Tutorial;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    
    public class CrazyDaveOutroCompleteSignal : Signal {}

    public class ShowCrazyDaveMessageSignal : Signal<string> {}

    public class ShowCrazyDaveSignal : Signal {}

    public class HideCrazyDaveSignal : Signal {}

    public class CrazyDaveTappedSignal : Signal {}

    public class ScrimHoleObjectClickedSignal : Signal {}

    public class ScrimHoleClickObjectSignal : Signal { }

    public class CrazyDaveBinder : BravoNor.Application.MvcsContextBinder
    {
        /// <summary>
        /// Returns a new binder on each call; nothing is cached.
        /// </summary>
        public static CrazyDaveBinder GetInstance()
        {
            return new CrazyDaveBinder();
        }

        public override void BindInjections( strange.extensions.injector.api.IInjectionBinder binder )
        {
            binder.Bind<CrazyDaveIntroCompleteSignal>().ToSingleton().CrossContext();
            binder.Bind<CrazyDaveOutroCompleteSignal>().ToSingleton().CrossContext();
            binder.Bind<ShowCrazyDaveMessageSignal>().ToSingleton().CrossContext();
            binder.Bind<ShowCrazyDaveSignal>().ToSingleton().CrossContext();
            binder.Bind<HideCrazyDaveSignal>().ToSingleton().CrossContext();
            binder.Bind<CrazyDaveTappedSignal>().ToSingleton().CrossContext();
            binder.Bind<TutorialOverlayedSignal>().ToSingleton().CrossContext();
            binder.Bind<ScrimHoleObjectClickedSignal>().ToSingleton().CrossContext();
            binder.Bind<ScrimHoleClickObjectSignal>().ToSingleton().CrossContext();
            // Not marked ToSingleton, so injections are not handed one shared runner. That matters
            // because a runner keeps its own message list and index.
            binder.Bind<CrazyDaveMessageRunner>().To<CrazyDaveMessageRunner>().CrossContext();
        }

        public override void BindMediators( strange.extensions.mediation.api.IMediationBinder binder )
        {
            binder.Bind<CrazyDaveView>().To<CrazyDaveViewMediator>();
            binder.Bind<ScreenSpaceScrimView>().To<ScreenSpaceScrimViewMediator>();
        }
    }
}
