/*
 * Registers the Google Play Games part of the dependency graph. Two signals are bound as
 * singletons so that dispatchers and listeners share one instance. Each Google action signal is
 * mapped to its own command: sign-in, sign-out, unlocking or incrementing an achievement, showing
 * the achievements screen, and checking authentication.
 */
using strange.extensions.command.api;
using strange.extensions.mediation.api;
using strange.extensions.injector.api;

namespace IxlaRia 
{
    public class GoogleBinder : BinderHelper
    {
        public GoogleBinder()
        { }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<GetPersonaWasAuthenticatedByGoogleSignal>().ToSingleton();
            // Bound here and also given a command below, so an injected instance both notifies
            // listeners and runs CheckIfAuthenticatedByGoogleCommand.
            injectionBinder.Bind<CheckIfAuthenticatedByGoogleSignal>().ToSingleton();
        }

        public override void BindMediators(IMediationBinder mediationBinder)
        { }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            // Each signal maps to exactly one command, which runs every time the signal is
            // dispatched.
            commandBinder.Bind<GoogleSignInSignal>().To<GoogleSignInCommand>();
            commandBinder.Bind<GoogleSignOutSignal>().To<GoogleSignOutCommand>();
            commandBinder.Bind<GoogleUnlockAchievementSignal>().To<GoogleUnlockAchievementCommand>();
            commandBinder.Bind<GoogleIncrementAchievementSignal>().To<GoogleIncrementAchievementCommand>();
            commandBinder.Bind<GoogleShowAchievementsScreenSignal>().To<GoogleShowAchievementsScreenCommand>();
            commandBinder.Bind<CheckIfAuthenticatedByGoogleSignal>().To<CheckIfAuthenticatedByGoogleCommand>();
        }
    }
}
