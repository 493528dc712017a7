/*
 * Collects the sync level wanted for each data type, hands the pending ones to a ServerSyncSet as
 * one batch, and runs the registered completion actions once nothing is left to sync.
 * RequestSyncLevel only records levels. SyncData drains them into the set and starts it. The set's
 * finished signal comes back to HandleServerSyncSetCompletion. That handler either waits for a
 * retry and raises the online-required signal, or starts another batch for levels requested
 * meanwhile, or ends the sync. The next SyncData after a retry-needed finish re-runs the failed
 * requests instead of building a new batch.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
    public class ServerSyncCoordinator : ISyncCoordinator
    {
        /// <summary>
        /// Set when a batch is handed to the set. It stays true while a retry is awaited and is
        /// cleared only when a batch ends with no new levels pending.
        /// </summary>
        private bool SyncInProgress;
        private bool AwaitingRetry;
        /// <summary>
        /// Starts as an empty lambda so invoking it with no subscribers does not throw
        /// NullReferenceException.
        /// </summary>
        private Action SyncCompleteActions = () => {};
        /// <summary>
        /// Holds one entry per SyncDataType once Init has run; None means that type has nothing
        /// pending.
        /// </summary>
        protected Dictionary<SyncDataType, SyncLevelRequired> SyncLevels;

        private static readonly SyncDataType[] InternalAllSyncDataTypes = (SyncDataType[])Enum.GetValues(typeof(SyncDataType));

        /// <summary>
        /// Serial flag passed to ServerSyncSet for each type. A requested type missing here makes
        /// DoSync throw KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<SyncDataType, bool> SyncDataTypeToSerial = new Dictionary<SyncDataType, bool>
        {
            { SyncDataType.PlayerInventory, true },
            { SyncDataType.Decks, false },
            { SyncDataType.PurchaseHistory, false },
            { SyncDataType.PvP, false },
            { SyncDataType.Quests, true },
            { SyncDataType.User, true }
        };

        [Inject]
        public SyncDataCompleteSignal SyncDataCompleteSignal { private get; set; }

        [Inject]
        public OnlineRequiredForServerSyncSignal OnlineRequiredSignal { private get; set; }

        [Inject]
        public ServerSyncSet ServerSyncSet { private get; set;}

        [Inject]
        public ChannelLogger ChannelLogger {private get; set;}

        public SyncDataType[] AllSyncDataTypes
        {
            get { return InternalAllSyncDataTypes; }
        }

        [PostConstruct]
        public void Init()
        {
            SyncLevels = new Dictionary<SyncDataType, SyncLevelRequired>();
            SyncDataType[] types = (SyncDataType[])Enum.GetValues(typeof(SyncDataType));
            for (int i = 0; i < types.Length; i++)
            {
                SyncLevels.Add(types[i], SyncLevelRequired.None);
            }

            ServerSyncSet.SetFinishedArgumentIndicatesNeedsOnlineForRetry.AddListener(HandleServerSyncSetCompletion);
            AddSyncCompleteAction(SyncDataCompleteSignal.Dispatch);
        }

        /// <summary>
        /// Levels only rise. A lower request after a higher one is ignored until DoSync resets the
        /// entry to None.
        /// </summary>
        public virtual void RequestSyncLevel(SyncDataType dataType, SyncLevelRequired syncLevel)
        {
            if (SyncLevels[dataType] < syncLevel)
            {
                SyncLevels[dataType] = syncLevel;
            }
        }

        public virtual void SyncData()
        {
            ChannelLogger.LogDebug(LogChannels.PERSISTENCE, "[ServerSyncCoordinator.SyncData]");
            // Levels requested during a running sync are not lost: HandleServerSyncSetCompletion
            // finds them through HasSomethingToDo and starts another batch.
            if (SyncInProgress && !AwaitingRetry)
            {
                ChannelLogger.LogDebug(LogChannels.PERSISTENCE, "[ServerSyncCoordinator.SyncData] - sync is already in progress and not awaiting retry");
                return;
            }

            DoSync();
        }

        public void AddSyncCompleteAction(Action callback)
        {
            SyncCompleteActions += callback;
        }

        public void RemoveSyncCompleteAction(Action callback)
        {
            SyncCompleteActions -= callback;
        }

        private void DoSync()
        {
            ChannelLogger.LogDebug(LogChannels.PERSISTENCE, "[ServerSyncCoordinator.DoSync]");
            // A retry re-runs the set's failed requests only. Levels requested since then wait for
            // the completion handler.
            if (AwaitingRetry)
            {
                Retry();
            }
            else
            {
                if (!HasSomethingToDo())
                {
                    ChannelLogger.LogDebug(LogChannels.PERSISTENCE, "[ServerSyncCoordinator.DoSync] - nothing to do");
                    // Completes at once without touching the set, and SyncInProgress is left as it
                    // was.
                    SyncCompleteActions();
                    return;
                }

                SyncInProgress = true;

                foreach (var dataType in AllSyncDataTypes)
                {
                    if (SyncLevels[dataType] == SyncLevelRequired.None)
                    {
                        continue;
                    }

                    ServerSyncSet.AddRequest(dataType, SyncLevels[dataType], SyncDataTypeToSerial[dataType]);
                    // Reset right after queuing, so a later HasSomethingToDo sees only levels
                    // requested after this batch was built.
                    SyncLevels[dataType] = SyncLevelRequired.None;
                }

                ServerSyncSet.Sync();
            }
        }

        private void Retry()
        {
            ChannelLogger.LogDebug(LogChannels.PERSISTENCE, "[ServerSyncCoordinator.Retry]");
            AwaitingRetry = false;
            ServerSyncSet.RetrySync();
        }

        private bool HasSomethingToDo()
        {
            for (int i = 0; i < AllSyncDataTypes.Length; i++)
            {
                if (SyncLevels[AllSyncDataTypes[i]] != SyncLevelRequired.None)
                {
                    return true;
                }
            }

            return false;
        }

        private void HandleServerSyncSetCompletion(bool needsRetry)
        {
            ChannelLogger.LogDebug(LogChannels.PERSISTENCE, string.Format("[ServerSyncCoordinator.HandleServerSyncSetCompletion] needsRetry: {0}", needsRetry));
            if (needsRetry)
            {
                // SyncInProgress stays true here, so SyncData is let through only because of this
                // flag, and it then calls Retry.
                AwaitingRetry = true;
                OnlineRequiredSignal.Dispatch();
            }
            else
            {
                if (HasSomethingToDo())
                {
                    // this happens when a new set is added after the supplied set has started but before it's completed
                    DoSync();
                }
                else
                {
                    SyncInProgress = false;
                    SyncCompleteActions();
                }
            }
        }
    }
}
