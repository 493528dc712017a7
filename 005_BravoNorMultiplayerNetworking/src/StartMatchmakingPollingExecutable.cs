using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Polls for a match once DelaySeconds have passed, unless matchmaking has stopped by then
    /// (dismissed, matched or failed).
    /// </summary>
    public class StartMatchmakingPollingExecutable : IExecutable
    {
        public const float DEFAULT_POLL_DELAY_SECONDS = 2f;

        [Inject]
        public CancelableDelayHandler DelayHandler { private get; set; }

        [Inject]
        public IMatchmakingClient MatchmakingClient { private get; set; }

        [Inject]
        public PvpModel PvpModel { private get; set; }

        public float DelaySeconds = DEFAULT_POLL_DELAY_SECONDS;

        public void Execute()
        {
            DelayHandler.Delay(DelaySeconds, PollIfStillMatchmaking);
        }

        void PollIfStillMatchmaking()
        {
            if (PvpModel.IsCurrentlyMatchmaking)
            {
                MatchmakingClient.PollForMatch();
            }
        }
    }
}
