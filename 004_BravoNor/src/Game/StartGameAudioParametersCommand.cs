/*
 * Seeds the sound manager with both heroes' starting health from the current node config. It
 * passes true with the player's initial health and false with the opponent's.
 */
using BravoNor.Core.Utilities;
using BravoNor.Application;

namespace BravoNor.Game
{
    public class StartGameAudioParametersCommand : TimedCommand
    {
        [Inject]
        public SoundManagerInterface SoundManager { private get; set; }

        [Inject]
        public CurrentNodeConfigGrabber NodeConfigGrabber { private get; set; }

        protected override void OnExecute()
        {
            SoundManager.SetHeroHealth(true, NodeConfigGrabber.GrabCurrentConfig().PlayerConfig.Parameters.InitialHealth);
            SoundManager.SetHeroHealth(false, NodeConfigGrabber.GrabCurrentConfig().OpponentConfig.Parameters.InitialHealth);
        }
    }
}
