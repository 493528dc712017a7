/*
 * Command that passes the injected GenericSoundData's event string to the sound manager's
 * GenericSoundEvent, with null as the second argument.
 */
using BravoNor.Application;

namespace BravoNor.Game
{
    public class GenericSoundEventCommand : HeroesCommand
    {
        [Inject]
        public GenericSoundData SoundData { private get; set; }

        [Inject]
        public SoundManagerInterface SoundManager { private get; set; }

        public override void Execute()
        {
            SoundManager.GenericSoundEvent(SoundData.GetEvent(), null);
        }
    }
}
