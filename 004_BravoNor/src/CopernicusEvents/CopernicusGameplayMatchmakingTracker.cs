using System;
using BravoNor.Matchmaking;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Times a PvP search from its start until a match is found, for the TimeToMatch of the next
    /// Gameplay metric. A dismissed search is not reported.
    /// </summary>
    public class CopernicusGameplayMatchmakingTracker
    {
        [Inject]
        public CopernicusGameplayEvent CopernicusGameplayEvent { private get; set; }

        [Inject]
        public MatchmakingCompleteSignal MatchmakingCompleteSignal { private get; set; }

        private DateTime SearchStartTime;

        public void BeginTracking()
        {
            SearchStartTime = DateTime.UtcNow;
            MatchmakingCompleteSignal.RemoveListener(HandleMatchmakingComplete);
            MatchmakingCompleteSignal.AddListener(HandleMatchmakingComplete);
        }

        public void CancelTracking()
        {
            MatchmakingCompleteSignal.RemoveListener(HandleMatchmakingComplete);
        }

        private void HandleMatchmakingComplete()
        {
            MatchmakingCompleteSignal.RemoveListener(HandleMatchmakingComplete);
            CopernicusGameplayEvent.TimeToMatch = (float)(DateTime.UtcNow - SearchStartTime).TotalSeconds;
        }
    }
}
