using strange.extensions.command.api;
using strange.extensions.injector.api;
using BravoNor.Application;

namespace BravoNor.Swrve
{
    /// <summary>
    /// Binder for the A/B campaigns (Swrve): the campaign client, the groups kept for ads, and the
    /// debug request to fetch the campaigns again. The SDK component itself is bound from the root
    /// object by AppContext.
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
