/*
 * Returns the injected PvP updater when the injected MatchType reports PvP, and the injected PvE
 * updater otherwise; the same instances are handed out on every call, not new ones.
 */
using BravoNor.Engine;

namespace BravoNor.Draper
{
    public class ConsecutiveWinLossUpdaterFactory
    {
        [Inject]
        public MatchType MatchType { private get; set; }

        [Inject]
        public PveWinLossUpdater PveWinLossUpdater { private get; set; }

        [Inject]
        public PvpWinLossUpdater PvpWinLossUpdater { private get; set; }

        public virtual ConsecutiveWinLossUpdaterInterface CreateConsecutiveWinLossUpdater()
        {
            if (MatchType.IsPvp())
            {
                return PvpWinLossUpdater;
            }

            return PveWinLossUpdater;
        }
    }
}
