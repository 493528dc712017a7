/*
 * Registers the landing screen's injection bindings and connects its signals to command chains.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Draper;
using BravoNor.HeadQuarters;
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace BravoNor.LandingScreen
{
    public class LandingScreenBinder : MvcsContextBinder
    {
        public static LandingScreenBinder GetInstance()
        {
            return new LandingScreenBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            // Only ShowLandingScreenSignal is cross-context, so other contexts can open the
            // landing screen. The remaining signals and the event manager are singletons local to
            // this context.
            injectionBinder.Bind<ShowLandingScreenSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ShowArenaAsLockedSignal>().ToSingleton();
            injectionBinder.Bind<ShowArenaAsUnlockedSignal>().ToSingleton();
            injectionBinder.Bind<LandingScreenEventManager>().ToSingleton();
            injectionBinder.Bind<ZombieHqUnlockSequenceStartSignal>().ToSingleton();
            injectionBinder.Bind<LandingScreenStoreTutorialStartSignal>().ToSingleton();

            // Bound to itself without ToSingleton, so each injection gets a new screen instance.
            injectionBinder.Bind<LandingScreenPrefabListLoadableScreen>().To<LandingScreenPrefabListLoadableScreen>();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            // InSequence makes each command wait for the previous one to finish, so Draper
            // interstitials are disabled before the landing screen is shown.
            commandBinder.Bind<ShowLandingScreenSignal>()
                .To<DisableDraperInterstitialsCommand>()
                .To<ShowLandingScreenCommand>()
                .InSequence();

            // Without InSequence, the three commands start in binding order but none waits for
            // another to finish: events are queued, the arena state is updated, then events are
            // fired.
            commandBinder.Bind<LandingScreenStartSignal>()
                .To<QueueLandingScreenEventsCommand>()
                .To<UpdateArenaStateCommand>()
                .To<FireLandingScreenEventsCommand>();

            commandBinder.Bind<ZombieHqUnlockSequenceShownSignal>()
                .To<ShowZombieHqUnlockNarrativeCommand>();
        }
    }
}
