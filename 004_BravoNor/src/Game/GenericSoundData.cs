/*
 * Immutable holder of one sound event string. GetInstance and the constructor build the same
 * object, and GetEvent returns the string unchanged.
 */
namespace BravoNor.Game
{
    public class GenericSoundData
    {
        private readonly string StringSoundEvent;

        public GenericSoundData(string soundEvent)
        {
            StringSoundEvent = soundEvent;
        }

        public string GetEvent()
        {
            return StringSoundEvent;
        }

        public static GenericSoundData GetInstance(string soundEvent)
        {
            return new GenericSoundData(soundEvent);
        }
    }
}
