using BravoNor.Identity;
using BravoNor.Tests.Meta;
using strange.extensions.injector.api;

namespace BravoNor.Tests.Progression
{
    internal static class PlayerBindings
    {
        /// <summary>
        /// The player's user (tags, dates) as IdentityBinder binds it, loaded.
        /// </summary>
        public static void BindUser(MetaTestClient client)
        {
            IInjectionBinder binder = client.Binder;
            binder.Bind<UserPersister>().ToSingleton();
            binder.Bind<UserDeltaPersister>().ToSingleton();
            binder.Bind<UserDeltaHolder>().ToSingleton();
            binder.Bind<UserMigrationUtil>().ToSingleton();
            binder.Bind<UserService>().To<LocalUserService>().ToSingleton();
            client.Get<UserService>().LoadUser();
        }
    }
}
