/*
 * Binds the hero services as cross-context singletons. The unlocked-heroes selector and the hero
 * data service are mapped to concrete inventory- and JSON-based classes. The JSON config and list
 * services are bound to themselves.
 */
using strange.extensions.injector.api;
using BravoNor.Application;
using BravoNor.HeroSelect;
using BravoNor.Core.Services;
using BravoNor.Game;

namespace BravoNor.Common
{
    public class HeroBinder : MvcsContextBinder
    {
        public HeroBinder()
        {
        }

        public static HeroBinder GetInstance()
        {
            return new HeroBinder();
        }

        public override void BindInjections(IInjectionBinder binder)
        {
            binder.Bind<UnlockedHeroesSelector>().To<InventoryBasedUnlockedHeroesSelector>().ToSingleton().CrossContext();
            binder.Bind<HeroDataService>().To<JsonHeroDataService>().ToSingleton().CrossContext();
            binder.Bind<JsonHeroConfigDataService>().ToSingleton().CrossContext();
            binder.Bind<JsonHeroListDataService>().ToSingleton().CrossContext();
        }
    }
}
