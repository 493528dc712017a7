/*
 * Registers the web request, response handling and PvP executable types with the injector. Most
 * bind to themselves or a concrete class without ToSingleton. The two HTTP response factories, the
 * message id provider and the deck validation counter are bound as singletons.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class PvpServerCommunicationBinder
    {
        public static void BindDependencies(strange.extensions.injector.api.IInjector injector)
        {
            injector.binder.Bind<WebRequestProcessor>().To<JsonWebRequestProcessor>();
            injector.binder.Bind<WebRequestFactory>().To<WebRequestFactory>();
            injector.binder.Bind<HttpResponseDelegateFactory>().ToSingleton();
            injector.binder.Bind<HttpResponseCommandFactory>().ToSingleton();

            injector.binder.Bind<MatchReadyResponseExecutable>().To<MatchReadyResponseExecutable>();
            injector.binder.Bind<WaitingForMatchResponseExecutable>().To<WaitingForMatchResponseExecutable>();
            injector.binder.Bind<PvpDataPoster>().To<PvpDataPoster>();
            injector.binder.Bind<StartMatchmakingPollingExecutable>().To<StartMatchmakingPollingExecutable>();
            injector.binder.Bind<PvpInitResponseExecutable>().To<PvpInitResponseExecutable>();
            injector.binder.Bind<PvpMessageIdProvider>().To<PvpMessageIdProvider>().ToSingleton();
            injector.binder.Bind<PvpImHereExecutable>().To<PvpImHereExecutable>();
            injector.binder.Bind<MatchFailedExecutable>().To<MatchFailedExecutable>();
            injector.binder.Bind<InvalidDeckExecutable>().To<InvalidDeckExecutable>();
            // The counter must be one shared instance: InvalidDeckExecutable sets it,
            // HttpResponseCommandFactory reads it and MatchFailedExecutable resets it, so separate
            // copies would lose the flag.
            injector.binder.Bind<DeckValidationFailCounter>().ToSingleton();
        }
    }
}
