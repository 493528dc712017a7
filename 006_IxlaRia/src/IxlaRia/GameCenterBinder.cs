/*
 * Registers the Game Center part of the dependency graph. It binds the authentication manager, the
 * status handler and the outcome signals as singletons, so every injectee shares one instance. It
 * then wires the login flow: a login request, raw status changes passed to the manager, and a
 * follow-up command for success and for cancellation.
 */
using strange.extensions.command.api;
using strange.extensions.mediation.api;
using strange.extensions.injector.api;

namespace IxlaRia 
{
    public class GameCenterBinder : BinderHelper
    {

        public GameCenterBinder()
        { }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<IGameCenterAuthenticationManager>().To<IxlaRiaGameCenterAuthenticationManager>().ToSingleton();
            // Replaced at run time by CreateGameCenterAuthenticationHandlerObjectCommand with the
            // scene component it creates.
            injectionBinder.Bind<IGameCenterLoginStatusBroadcastHandler>().To<GameCenterLoginStatusBroadcastHandler>().ToSingleton();

            injectionBinder.Bind<OnGameCenterLoggingInSignal>().ToSingleton();
            injectionBinder.Bind<OnGameCenterLoginCancelledSignal>().ToSingleton();
            injectionBinder.Bind<OnGameCenterLoginSuccededSignal>().ToSingleton();
            injectionBinder.Bind<GetPersonaWasAuthenticatedByGameCenterSignal>().ToSingleton();
        }

        public override void BindMediators(IMediationBinder mediationBinder)
        { }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            commandBinder.Bind<CreateGameCenterAuthenticationHandlerObjectSignal>().To<CreateGameCenterAuthenticationHandlerObjectCommand>();
            commandBinder.Bind<LoginToGameCenterSignal>().To<LoginToGameCenterCommand>();
            // The int status from GameCenterLoginStatusBroadcastHandler reaches the manager
            // through this command.
            commandBinder.Bind<GameCenterLoginStatusChangedSignal>().To<GameCenterLoginStatusChangedCommand>();

            // Success fills the user's Game Center info and cancellation clears it; the two
            // commands write the same static fields.
            commandBinder.Bind<OnGameCenterLoginSuccededSignal>().To<FetchGameCenterUserInfoCommand>();
            commandBinder.Bind<OnGameCenterLoginCancelledSignal>().To<InvalidateGameCenterInfoCommand>();
        }
    }
}
