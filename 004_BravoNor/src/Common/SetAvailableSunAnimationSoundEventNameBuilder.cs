/*
 * Supplies the sound event name for the available-sun animation, which is always string.Empty.
 */
using Assets.Scripts.Game;

namespace BravoNor.Common
{
    public class SetAvailableSunAnimationSoundEventNameBuilder : SoundEventNameBuilder
    {
        //-----------------------
        public string EventName
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
