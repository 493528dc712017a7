/*
 * Registers the two matchmaking clients as singletons. Only the IMatchmakingClient binding is
 * marked CrossContext, which makes it available beyond this injector's context.
 */
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    public class MatchmakingClientBinder
    {
        public static void BindDependencies(IInjector injector)
        {
            injector.binder.Bind<IMatchmakingClient>().To<MatchmakingClient>().CrossContext().ToSingleton();
            injector.binder.Bind<IChallengeMatchmakingClient>().To<ChallengeMatchmakingClient>().ToSingleton();
        }
    }
}
