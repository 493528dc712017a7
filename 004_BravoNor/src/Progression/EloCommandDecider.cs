/*
 * Picks the Elo executable to run after a match: the PvP one when the injected MatchType reports
 * PvP, and the PvE one otherwise.
 */
using strange.extensions.injector.api;

namespace BravoNor.Progression
{
    public class EloCommandDecider
    {
        /// <summary>
        /// These names must match the names the executables are bound under, or the named
        /// injections fail.
        /// </summary>
        public const string PVE_NAMED_KEY = "PVE_ELO_KEY";
        public const string PVP_NAMED_KEY = "PVP_ELO_KEY";

        [Inject(PVE_NAMED_KEY)] public MatchResultExecutable PveEloCommand { private get; set; }
        [Inject(PVP_NAMED_KEY)] public MatchResultExecutable PvPEloCommand { private get; set; }
        [Inject] public MatchType TypeOMatch { private get; set; }

        public MatchResultExecutable Decide()
        {
            if (TypeOMatch.IsPvp())
            {
                return PvPEloCommand;
            }

            return PveEloCommand;
        }
    }
}
