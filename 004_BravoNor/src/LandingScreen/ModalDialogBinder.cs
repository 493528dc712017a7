/*
 * Sets up screen-loading and dialog bindings shared across contexts, mediators for the layer and
 * fade views, and the command chain run when a screen finishes loading.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Draper;
using BravoNor.HeadQuarters;
using BravoNor.Inventory;
using BravoNor.Tutorial;
using BravoNor.UI;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace BravoNor.LandingScreen
{
    public class ModalDialogBinder : MvcsContextBinder
    {
        public static ModalDialogBinder GetInstance()
        {
            return new ModalDialogBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            // CrossContext makes these bindings visible to other contexts, and as singletons the
            // signals and the factory are single instances shared by all of them.
            injectionBinder.Bind<ScreenRequestFactory>().ToSingleton().CrossContext();
            injectionBinder.Bind<ScreenLoadedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SetFadeStateSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AddScreenToLayerSignal>().ToSingleton().CrossContext();
            // The two dialog screens are not singletons, so each injection creates a new dialog
            // instance.
            injectionBinder.Bind<GenericYesNoMessageLoadableScreen>().To<GenericYesNoMessageLoadableScreen>().CrossContext();
            injectionBinder.Bind<GenericMessageBoxScreen>().To<GenericMessageBoxScreen>().CrossContext();
        }

        public override void BindMediators(IMediationBinder mediationBinder)
        {
            mediationBinder.Bind<FadeLayersView>().To<FadeLayersViewMediator>();
            mediationBinder.Bind<LayersView>().To<LayersViewMediator>();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            // InSequence makes each command wait for the previous one, so sound registration, the
            // quest navigation check and landing screen handling all finish before the tutorial
            // trigger runs.
            commandBinder.Bind<ScreenLoadedSignal>()
                .To<RegisterGUIWithSoundGeneratorCommand>()
                .To<CheckQuestNavigationCommand>()
                .To<LandingScreenLoadedCommand>()
                .To<TutorialTriggerCommand>()
                .InSequence();
        }
    }
}
