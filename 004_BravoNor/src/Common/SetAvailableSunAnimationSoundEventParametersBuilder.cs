/*
 * Builds the sound parameters for the available-sun animation: one real-time parameter holding the
 * stored sun amount. Whether it targets the player's or the opponent's resource parameter depends
 * on the isLocal flag.
 */
using Assets.Scripts.Game;
using System.Collections.Generic;

namespace BravoNor.Common
{
    public class SetAvailableSunAnimationSoundEventParametersBuilder : SoundEventParametersBuilder
    {
        private readonly bool IsLocal;
        private readonly int SunAmount;

        //-----------------------
        public SetAvailableSunAnimationSoundEventParametersBuilder(bool isLocal,
                                                                   int sunAmount)
        {
            IsLocal = isLocal;
            SunAmount = sunAmount;
        }

        //-----------------------
        public Dictionary<AudioRTPCList, object> Parameters
        {
            get
            {
                // A new dictionary is built on every read, so changing one result does not affect
                // later reads.
                AudioRTPCList rtpcEvent = IsLocal ? AudioRTPCList.PLAYERRESOURCEREMAININGRTPC : AudioRTPCList.OPPONENTRESOURCEREMAININGRTPC;

                Dictionary<AudioRTPCList, object> eventParameters = new Dictionary<AudioRTPCList, object>();
                eventParameters.Add(rtpcEvent, SunAmount);
                return eventParameters;
            }
        }
    }
}
