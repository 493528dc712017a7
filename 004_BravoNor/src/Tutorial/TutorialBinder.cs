/*
 * Wires the tutorial feature into a Strange context. It sets up the injection bindings, the
 * signal-to-command mapping that makes ShowTutorialSignal run ShowTutorialCommand, and the pairing
 * of OverlayTutorialView with its mediator.
 */
using BravoNor.Application;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace BravoNor.Tutorial
{
    public class TutorialBinder : MvcsContextBinder
    {
        public static TutorialBinder GetInstance()
        {
            // Each call builds a new binder; nothing is cached.
            return new TutorialBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<OverlayTutorialLoadableScreen>().To<OverlayTutorialLoadableScreen>();
            // Singleton and CrossContext, so every context shares one ShowTutorialSignal and one
            // TutorialManager.
            injectionBinder.Bind<ShowTutorialSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<TutorialManager>().ToSingleton().CrossContext();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            commandBinder.Bind<ShowTutorialSignal>().To<ShowTutorialCommand>();
        }

        public override void BindMediators(IMediationBinder mediationBinder)
        {
            mediationBinder.Bind<OverlayTutorialView>().To<OverlayTutorialViewMediator>();
        }
    }
}
