/*
 * Handles an InvalidDeck response. It marks the deck failure, queues a new find-match call to run
 * after a sync, requires player inventory and decks to sync successfully, and then starts the
 * sync.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class InvalidDeckExecutable : JsonExecutable, IExecutable
    {
        public Dictionary<string, object> Data { get; set; }

        [Inject]
        public ISyncCoordinator SyncCoordinator { private get; set; }

        [Inject]
        public IMatchmakingClient MatchMaker { private get; set; }

        [Inject]
        public DeckValidationFailCounter BeanCounter { private get; set; }

        public void Execute()
        {
            // Incrementing first makes the command factory turn any further InvalidDeck response
            // into a match failure instead of another retry.
            BeanCounter.Increment();
            SyncCoordinator.AddSyncCompleteAction(MatchMaker.FindMatchAsync);
            SyncCoordinator.RequestSyncLevel(SyncDataType.PlayerInventory, SyncLevelRequired.MustSucceed);
            SyncCoordinator.RequestSyncLevel(SyncDataType.Decks, SyncLevelRequired.MustSucceed);
            SyncCoordinator.SyncData();
        }
    }
}
