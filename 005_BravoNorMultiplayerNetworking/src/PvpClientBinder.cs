/*
 * Registers the PvP client's types with the injector in two groups. BindDependencies covers the
 * play-id, message, polling and play-execution types. BindServices maps each game service
 * interface to its remote implementation as a singleton. A type bound ToSingleton has one shared
 * instance, so the next play id, the last tracked play and the play queue are shared by everything
 * that injects them. Types bound with To alone get a new instance per injection.
 */
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpClientBinder
    {
        public static void BindDependencies(IInjector injector)
        {
            // PlayIdProvider and PlayIdTracker must stay singletons; otherwise each injection
            // would restart counting at 0 or forget the last tracked play.
            injector.binder.Bind<PlayIdProvider>().ToSingleton();
            injector.binder.Bind<PlayIdTracker>().ToSingleton();
            injector.binder.Bind<ServiceSubscription>().To<ServiceSubscription>();
            injector.binder.Bind<PvpPlaySerializationUtil>().ToSingleton();
            injector.binder.Bind<PvpGameInitializer>().To<PvpGameInitializer>();
            // The connector is not a singleton, but the play ids it stamps come from the shared
            // PlayIdProvider.
            injector.binder.Bind<PvPGameConnector>().To<PvPGameConnectorImpl>();
            injector.binder.Bind<PvpPlayPoster>().ToSingleton();
            injector.binder.Bind<PvpMessagePoller>().ToSingleton();
            injector.binder.Bind<PvpGameMessageFactory>().ToSingleton();
            injector.binder.Bind<PvpPlayResponseExecutable>().To<PvpPlayResponseExecutable>();
            injector.binder.Bind<PvpMessagesExecutable>().To<PvpMessagesExecutable>();
            injector.binder.Bind<PvpPlayExecutable>().To<PvpPlayExecutable>();
        }

        public static void BindServices(IInjector injector)
        {
            injector.binder.Bind<StartGameService>().To<RemoteStartGameService>().ToSingleton();
            injector.binder.Bind<PlayCardService>().To<RemotePlayCardService>().ToSingleton();
            injector.binder.Bind<EndTurnService>().To<RemoteEndTurnService>().ToSingleton();
            injector.binder.Bind<SelectTargetService>().To<RemoteSelectTargetService>().ToSingleton();
            injector.binder.Bind<EndSuperblockService>().To<RemoteEndSuperblockService>().ToSingleton();
            injector.binder.Bind<PlaySuperblockCardService>().To<RemotePlaySuperblockCardService>().ToSingleton();
            injector.binder.Bind<EndMulliganService>().To<RemoteEndMulliganService>().ToSingleton();
            injector.binder.Bind<MulliganService>().To<RemoteMulliganService>().ToSingleton();
            injector.binder.Bind<ConcedeService>().To<RemoteConcedeService>().ToSingleton();
            injector.binder.Bind<ForceEndTurnService>().To<RemoteForceEndTurnService>().ToSingleton();
            injector.binder.Bind<HorribleFailureService>().To<RemoteHorribleFailureService>().ToSingleton();
        }
    }
}
