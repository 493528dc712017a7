/*
 * Registers the generic message-box plumbing. The show, configure and hide signals become
 * cross-context singletons, so every context shares the same instances. The show and hide signals
 * get command bindings, and ApplicationErrorView gets a mediator.
 */
using BravoNor.Application;
using BravoNor.NetworkRequest;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace BravoNor.Common
{
    public class GenericErrorBinder : MvcsContextBinder
    {
        public GenericErrorBinder()
        {
        }

        public static GenericErrorBinder GetInstance()
        {
            return new GenericErrorBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            // The two configure signals get no commands here; only their shared instances are
            // provided.
            injectionBinder.Bind<ConfigureGenericMessageBoxSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ConfigureGenericYesNoMessageBoxSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ShowGenericMessageBoxSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ShowDeviceNotSupportedMessageSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ShowGenericYesNoMessageBoxSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ShowGenericErrorMessageBoxSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<HideGenericErrorMessageSignal>().ToSingleton().CrossContext();
            // This binding has no ToSingleton, so each injection gets a new screen instance.
            injectionBinder.Bind<GenericErrorMessageBoxScreen>().To<GenericErrorMessageBoxScreen>();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            commandBinder.Bind<ShowGenericMessageBoxSignal>().To<ShowGenericMessageBoxCommand>();
            // Both commands run for this signal in bind order, so the network request spinner is
            // hidden before the not-supported message is shown.
            commandBinder.Bind<ShowDeviceNotSupportedMessageSignal>()
                .To<HideNetworkRequestSpinnerCommand>()
                .To<ShowDeviceNotSupportedMessageCommand>();
            commandBinder.Bind<ShowGenericYesNoMessageBoxSignal>().To<ShowGenericYesNoMessageBoxCommand>();
            commandBinder.Bind<ShowGenericErrorMessageBoxSignal>().To<ShowGenericErrorMessageBoxCommand>();
            commandBinder.Bind<HideGenericErrorMessageSignal>().To<HideGenericErrorMessageCommand>();
        }

        public override void BindMediators(IMediationBinder mediationBinder)
        {
            // Only ApplicationErrorView is mediated here; the other message-box views get no
            // mediator binding in this binder.
            mediationBinder.Bind<ApplicationErrorView>().To<ApplicationErrorViewMediator>();
        }
    }
}
