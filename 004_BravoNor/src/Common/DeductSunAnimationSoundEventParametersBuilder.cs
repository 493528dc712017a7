/*
 * Builds audio parameters for a sun deduction: one RTPC entry carrying the sun amount. Its key is
 * the player's or the opponent's resource RTPC, depending on whether the deduction is local.
 */
using System.Collections.Generic;

namespace BravoNor.Common
{
    public class DeductSunAnimationSoundEventParametersBuilder : SoundEventParametersBuilder
    {
        private readonly bool IsLocal;
        private readonly int SunAmount;

        public DeductSunAnimationSoundEventParametersBuilder(bool isLocal, int sunAmount)
        {
            IsLocal = isLocal;
            SunAmount = sunAmount;
        }

        public Dictionary<AudioRTPCList, object> Parameters
        {
            get
            {
                // Each get builds a new dictionary. For example, isLocal true with 50 sun gives a
                // single entry of PLAYERRESOURCEREMAININGRTPC mapped to a boxed 50.
                AudioRTPCList sunAmountAudioRTPC = IsLocal ? AudioRTPCList.PLAYERRESOURCEREMAININGRTPC : AudioRTPCList.OPPONENTRESOURCEREMAININGRTPC;

                var Parameters = new Dictionary<AudioRTPCList, object>();
                Parameters.Add(sunAmountAudioRTPC, SunAmount);

                return Parameters;
            }
        }
    }
}
