using System.Collections;
using BravoNor.Common;
using BravoNor.Engine.Utilities;
using UnityEngine;

namespace BravoNor.Identity
{
    /// <summary>
    /// Once created, pushes local changes of every data type to the server at a fixed interval,
    /// so changes made without an explicit sync still reach the server.
    /// </summary>
    public class PeriodicServerDataSyncer
    {
        public const float SYNC_INTERVAL_SECONDS = 300f;

        [Inject]
        public ISyncCoordinator SyncCoordinator { private get; set; }

        [Inject]
        public AsyncScheduler AsyncScheduler { private get; set; }

        [PostConstruct]
        public void Init()
        {
            AsyncScheduler.ScheduleCoroutine(SyncPeriodically());
        }

        private IEnumerator SyncPeriodically()
        {
            while (true)
            {
                yield return new WaitForSeconds(SYNC_INTERVAL_SECONDS);

                // Only types with unsent changes are sent.
                foreach (SyncDataType dataType in SyncCoordinator.AllSyncDataTypes)
                {
                    SyncCoordinator.RequestSyncLevel(dataType, SyncLevelRequired.IfDelta);
                }
                SyncCoordinator.SyncData();
            }
        }
    }
}
