/*
 * Marks quests as a data type the sync coordinator should always try to sync. It then starts a
 * sync through that same coordinator.
 */
using BravoNor.Application;
using BravoNor.Engine.Utilities;

namespace BravoNor.Quests
{
    public class RefreshAvailableQuestsCommand : TimedCommand
    {
        [Inject]
        public ISyncCoordinator ServerSyncCoordinator { private get; set; }

        protected override void OnExecute()
        {
            ServerSyncCoordinator.RequestSyncLevel(SyncDataType.Quests, SyncLevelRequired.AlwaysTry);
            ServerSyncCoordinator.SyncData();
        }
    }
}
