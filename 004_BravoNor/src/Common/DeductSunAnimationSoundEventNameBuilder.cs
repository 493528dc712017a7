/*
 * Supplies the sun-deduction sound's event name as a fixed value, computed from no state.
 */
namespace BravoNor.Common
{
    public class DeductSunAnimationSoundEventNameBuilder : SoundEventNameBuilder
    {
        #region Properties
        public string EventName
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
