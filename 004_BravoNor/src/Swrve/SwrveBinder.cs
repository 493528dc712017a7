using BravoNor.Application;
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace BravoNor.Swrve
{
    /// <summary>
    /// Binds the A/B campaign client, the holder of the user's test groups and their signals. The
    /// SDK component itself is bound from the application root.
    /// </summary>
    public class SwrveBinder : MvcsContextBinder
    {
        public static SwrveBinder GetInstance()
        {
            return new SwrveBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<IHeroesSwrveClient>().To<HeroesSwrveClient>().ToSingleton().CrossContext();
            injectionBinder.Bind<ProcessResourcesForTestGroupsSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SwrveCampaignGroupHolder>().ToSingleton().CrossContext();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            commandBinder.Bind<UpdateSwrveCampaignsSignal>().To<UpdateSwrveCampaignsCommand>();
        }
    }
}
