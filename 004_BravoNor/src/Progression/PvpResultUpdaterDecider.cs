/*
 * Chooses what to run after a PvP match, based on the result and on PvpModel.Mode.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Progression
{
    public class PvpResultUpdaterDecider
    {
        [Inject]
        public RankedWinPvpDataUpdater RankedWinUpdater { private get; set; }
        [Inject]
        public UnrankedWinPvpDataUpdater UnrankedWinUpdater { private get; set; }
        [Inject]
        public RankedLossPvpDataUpdater RankedLossUpdater { private get; set; }
        [Inject]
        public PvpModel PvpModel { private get; set; }

        /// <summary>
        /// A win picks the ranked or the unranked win updater. A loss updates data only in ranked
        /// mode, and any other result gets a NullExecutable. The (IExecutable) cast gives both
        /// branches of each conditional a common type.
        /// </summary>
        public virtual IExecutable Decide(MatchResult result)
        {
            switch (result)
            {
                case MatchResult.Win:
                    return PvpModel.Mode == PvpMode.Ranked ? (IExecutable)RankedWinUpdater : UnrankedWinUpdater;
                case MatchResult.Loss:
                    return PvpModel.Mode == PvpMode.Ranked ? (IExecutable)RankedLossUpdater : new NullExecutable();
                default:
                    return new NullExecutable();
            }
        }
    }
}
