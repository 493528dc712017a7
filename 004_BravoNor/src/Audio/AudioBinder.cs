/*
 * Registers the audio module's dependencies and signal-to-command mappings with the Strange IoC
 * binders: BindInjections binds four types as singletons, and BindCommands maps two of those
 * signals to the commands they trigger.
 */
using BravoNor.Application;
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace BravoNor.Audio
{
    public class AudioBinder : MvcsContextBinder
    {
        public AudioBinder()
        {
        }

        /// <summary>
        /// Returns a new binder on each call, not a cached instance.
        /// </summary>
        public static AudioBinder GetInstance()
        {
            return new AudioBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            // CrossContext makes each of these singletons reachable from other contexts as well as
            // this one.
            injectionBinder.Bind<SoundBankHandleFactory>().To<SoundBankHandleFactory>().ToSingleton().CrossContext();
            injectionBinder.Bind<Game.PlayerSelectionSoundEffectSender>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameOver.LoadMenuSoundBankSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<Game.GenericSoundSignal>().ToSingleton().CrossContext();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            // Dispatching this signal runs a LoadMenuSoundBankCommand.
            commandBinder.Bind<GameOver.LoadMenuSoundBankSignal>().To<GameOver.LoadMenuSoundBankCommand>();
            commandBinder.Bind<Game.GenericSoundSignal>().To<Game.GenericSoundEventCommand>();
        }
    }
}
