/*
 * Holds a single retry flag rather than a count. Increment turns retrying off after one deck
 * validation failure, and Reset turns it back on and asks the sync coordinator to remove the
 * find-match action that InvalidDeckExecutable registers.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class DeckValidationFailCounter
    {
        private bool ShouldRetryAgain = true;

        [Inject]
        public IMatchmakingClient MatchClient { private get; set; }

        [Inject]
        public ISyncCoordinator ServerSync { private get; set; }

        public void Increment() {
            ShouldRetryAgain = false;
        }

        public virtual bool ShouldRetry() {
            return ShouldRetryAgain;
        }

        public virtual void Reset() {
            ShouldRetryAgain = true;
            ServerSync.RemoveSyncCompleteAction(MatchClient.FindMatchAsync);
        }
    }
}
