/*
 * Moves PvE win and loss counts from the local progression file into the injected
 * PvEProgressTracker, which ProgressionBinder binds to the user-tag tracker. Every stored win and
 * loss is replayed as its own RecordWin or RecordLoss call. The tracker is then saved and logged,
 * the local file is deleted and a user data sync is requested. Without the file the command
 * returns at once, so a run after a completed migration does nothing.
 */
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;
using strange.extensions.command.impl;

namespace BravoNor.Progression
{
    public class MigratePveProgressToUserTagsCommand : Command
    {
        [Inject] public LocalPvEProgressPersister LocalPvEProgressPersister { private get; set; }
        [Inject] public PvEProgressTracker PvEProgressTracker { private get; set; }
        [Inject] public ISyncCoordinator ServerSyncCoordinator { private get; set; }
        [Inject] public ChannelLogger ChannelLogger { private get; set; }

        public override void Execute()
        {
            ChannelLogger.LogDebug("PERSISTENCE", "[MigratePveProgressToUserTagsCommand Execute] Start");

            if (!LocalPvEProgressPersister.FileExists())
            {
                ChannelLogger.LogDebug("PERSISTENCE", "[MigratePveProgressToUserTagsCommand Execute] No local PvE progress file to migrate");
                return;
            }

            ChannelLogger.LogDebug("PERSISTENCE", "[MigratePveProgressToUserTagsCommand Execute] Local PvE progress file exists");

            ProgressionData localPveProgressData = LocalPvEProgressPersister.LoadOrCreate();

            ChannelLogger.LogDebug("PERSISTENCE", string.Format("[MigratePveProgressToUserTagsCommand Execute] PVE progress to migrate: {0}", localPveProgressData));

            // Outer keys are progression keys and inner keys are node keys; null entries at either
            // level are skipped.
            foreach ( var progressRecord in localPveProgressData.ProgressionNodeRecords)
            {
                if (progressRecord.Value == null || progressRecord.Value.NodeRecords == null)
                {
                    continue;
                }

                foreach (var nodeRecord in progressRecord.Value.NodeRecords)
                {
                    if (nodeRecord.Value == null)
                    {
                        continue;
                    }

                    int wins = nodeRecord.Value.Wins;
                    // For example, Wins 3 and Losses 1 on a node give three RecordWin calls and
                    // one RecordLoss call. A count of zero or less makes no calls.
                    for (int i = 0; i < wins; i++)
                    {
                        PvEProgressTracker.RecordWin(progressRecord.Key, nodeRecord.Key);
                    }

                    // The same variable is reused here to hold the loss count.
                    wins = nodeRecord.Value.Losses;
                    for (int i = 0; i < wins; i++)
                    {
                        PvEProgressTracker.RecordLoss(progressRecord.Key, nodeRecord.Key);
                    }
                }
            }

            // Saving happens before the delete, so the local data is removed only after the
            // tracker has been asked to persist it.
            PvEProgressTracker.Save();
            PvEProgressTracker.DumpProgressToLog();

            LocalPvEProgressPersister.Delete();

            // The User data sync level is set to AlwaysTry before SyncData starts the sync.
            ServerSyncCoordinator.RequestSyncLevel(SyncDataType.User, SyncLevelRequired.AlwaysTry);
            ServerSyncCoordinator.SyncData();

            ChannelLogger.LogDebug("PERSISTENCE", "[MigratePveProgressToUserTagsCommand Execute] Finished");
                        
        }
    }
}
