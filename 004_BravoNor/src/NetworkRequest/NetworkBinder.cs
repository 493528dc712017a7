using strange.extensions.injector.api;
using BravoNor.Application;
using BravoNor.AutomationServer;
using BravoNor.Common;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.NetworkRequest
{
    /// <summary>
    /// Binder for talking to the game's servers: their addresses, the HTTP client factory (timed
    /// when time tracking is on), the network status and reachability, and the network log.
    /// </summary>
    public class NetworkBinder : MvcsContextBinder
    {
        private readonly DefineReader Defines;

        public NetworkBinder(DefineReader defines)
        {
            Defines = defines;
        }

        public static NetworkBinder GetInstance()
        {
            return new NetworkBinder(DefineReader.GetInstance());
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<ServerEnvironment>().ToSingleton().CrossContext();

            // With time tracking the timing factory wraps the real one, which it finds by name.
            if (Defines.IsTimeTrackingEnabled())
            {
                injectionBinder.Bind<HttpFactory>().To<RealHttpFactory>().ToName(TimedHttpFactory.HTTP_FACTORY_KEY).ToSingleton().CrossContext();
                injectionBinder.Bind<HttpFactory>().To<TimedHttpFactory>().ToSingleton().CrossContext();
            }
            else
            {
                injectionBinder.Bind<HttpFactory>().To<RealHttpFactory>().ToSingleton().CrossContext();
            }

            injectionBinder.Bind<NimbleNetwork>().To<NimbleNetworkWrapper>().ToSingleton().CrossContext();
            injectionBinder.Bind<IReachabilityDetector>().To<UnityReachabilityDetector>().ToSingleton().CrossContext();
            injectionBinder.Bind<HeroesNetworkLog>().ToSingleton().CrossContext();
        }
    }
}
