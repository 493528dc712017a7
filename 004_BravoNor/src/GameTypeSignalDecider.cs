/*
 * Chooses the signal for a match: the matchmaking signal for PvP match types, otherwise the
 * versus-screen signal. It returns the signal without dispatching it.
 */
using BravoNor.Common;
using BravoNor.PVP;
using strange.extensions.signal.impl;

namespace BravoNor
{
    /// <summary>
    /// Allows us to Fire off the appropriate signal.
    /// </summary>
    public class GameTypeSignalDecider
    {
        private readonly ShowMatchMakingSignal MatchMakingSignal;
        private readonly ShowVersusScreenSignal PveSignal;
        private readonly MatchType MatchType;

        /// <summary>
        /// The Construct attribute marks this constructor for the injector, so all three values are
        /// supplied at construction and stay fixed after.
        /// </summary>
        [Construct]
        public GameTypeSignalDecider(ShowMatchMakingSignal matchMakingSignal,
            ShowVersusScreenSignal pveSignal, MatchType matchType)
        {
            MatchMakingSignal = matchMakingSignal;
            PveSignal = pveSignal;
            MatchType = matchType;
        }

        public Signal Decide()
        {
            if (MatchType.IsPvp())
            {
                return MatchMakingSignal;
            }

            return PveSignal;
        }
    }
}
