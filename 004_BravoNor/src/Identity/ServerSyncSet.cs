/*
 * Runs one batch of sync requests and reports through
 * SetFinishedArgumentIndicatesNeedsOnlineForRetry whether a required request failed. Serial
 * requests run one at a time in list order, each completion starting the next. Parallel requests
 * all start together. Each request is dispatched on its type's signal, and the handler reports
 * back through StatefulSyncRequest.OnCompletion. InProgressRequestCount tracks the requests still
 * open, and the set finishes when it reaches zero. After a retry-needed finish the requests are
 * kept, so RetrySync can run the failed ones again. Otherwise Reset clears the batch.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.NetworkRequest;
using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
    public class ServerSyncSet
    {

        /// <summary>
        /// Cleared by Reset only after a finish with no required failure. After a retry-needed
        /// finish it keeps the Succeeded entries so they are not sent again.
        /// </summary>
        private readonly List<StatefulSyncRequest> Requests = new List<StatefulSyncRequest>();
        private bool HasRequestThatMustBeRetried;
        /// <summary>
        /// Counts started requests that have not yet reported completion. Sync also holds one extra
        /// count while it starts requests.
        /// </summary>
        private int InProgressRequestCount;
        private bool SyncInProgress;
        private bool NetworkSpinnerRequested;
        public readonly Signal<bool> SetFinishedArgumentIndicatesNeedsOnlineForRetry = new Signal<bool>();

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public ShowScreenBlockingNetworkRequestSpinnerSignal ShowNetworkRequestSpinnerSignal { private get; set; }

        [Inject]
        public HideScreenBlockingNetworkRequestSpinnerSignal HideNetworkRequestSpinnerSignal { private get; set; }

        [Inject]
        public SyncPlayerInventorySignal SyncPlayerInventorySignal { private get; set; }

        [Inject]
        public SyncUserSignal SyncUserSignal { private get; set; }

        [Inject]
        public SyncQuestsSignal SyncQuestsSignal { private get; set; }

        [Inject]
        public SyncPvPSignal SyncPvPSignal { private get; set; }

        [Inject]
        public SyncDecksSignal SyncDecksSignal { private get; set; }

        [Inject]
        public SyncPurchaseHistorySignal SyncPurchaseHistorySignal { private get; set; }

        /// <summary>
        /// Throws InvalidOperationException during a sync, so requests can only be added before
        /// Sync or after a finish.
        /// </summary>
        public virtual void AddRequest(SyncDataType syncDataType, SyncLevelRequired syncLevelRequired, bool serial)
        {
            CheckSyncInProgress();

            StatefulSyncRequest request = new StatefulSyncRequest
            {
                DataType = syncDataType,
                LevelRequired = syncLevelRequired,
                Serial = serial,
                ServerSyncSet = this,
                SyncStatus = SyncStatus.NotTried
            };
            ChannelLogger.LogDebug(LogChannels.PERSISTENCE, string.Format("[AddRequest] {0}", request));
            Requests.Add(request);
        }

        public virtual void Sync()
        {
            CheckSyncInProgress();

            SyncInProgress = true;
            // Finish with no requests resets and reports false, which clears the SyncInProgress
            // set just above.
            if (Requests.Count == 0)
            {
                ChannelLogger.LogWarning(LogChannels.PERSISTENCE, "Sync called when nothing to sync");
                Finish();
                return;
            }

            CheckForStartNetworkSpinner();

            // Only the first serial request starts here; each serial completion starts the next.
            // The extra count holds the set open while requests are being started.
            InProgressRequestCount++;
            StartNextSerialRequest();
            StartAllParallelRequests();
            // The decrement and CheckForDone finish the set here if every started request already
            // completed synchronously. Without the extra count, such a completion could reach
            // Finish and Reset, clearing Requests while StartAllParallelRequests is still
            // iterating it.
            InProgressRequestCount--;
            CheckForDone();
        }

        private void CheckSyncInProgress()
        {
            if (SyncInProgress)
            {
                throw new InvalidOperationException("Sync already in progress");
            }
        }

        private void CheckForStartNetworkSpinner()
        {
            // The spinner shows only when a NotTried request has level MustSucceed or higher, and
            // at most once per run. Finish hides it.
            if (!NetworkSpinnerRequested && HasRequestThatMustSucceed())
            {
                ShowNetworkRequestSpinnerSignal.Dispatch();
                NetworkSpinnerRequested = true;
            }
        }

        private bool HasRequestThatMustSucceed()
        {
            foreach (StatefulSyncRequest request in Requests)
            {
                if (request.LevelRequired >= SyncLevelRequired.MustSucceed && request.SyncStatus == SyncStatus.NotTried)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Succeeded requests stay Succeeded, so only Failed ones, plus serial ones never started
        /// after a failure, run again.
        /// </summary>
        public virtual void RetrySync()
        {
            for (int i = 0; i < Requests.Count; i++)
            {
                StatefulSyncRequest request = Requests[i];
                if (request.SyncStatus == SyncStatus.Failed)
                {
                    request.SyncStatus = SyncStatus.NotTried;
                }
            }

            HasRequestThatMustBeRetried = false;
            // Cleared so the guard at the start of Sync does not throw.
            SyncInProgress = false;
            Sync();
        }

        private void StartNextSerialRequest()
        {
            StatefulSyncRequest request = GetNextNotTriedSerialRequest();
            if (request != null)
            {
                StartRequest(request);
            }
        }

        /// <summary>
        /// Returns the first match in list order, so serial requests run in the order they were
        /// added.
        /// </summary>
        private StatefulSyncRequest GetNextNotTriedSerialRequest()
        {
            foreach (StatefulSyncRequest request in Requests)
            {
                if (request.Serial == true && request.SyncStatus == SyncStatus.NotTried)
                {
                    return request;
                }
            }

            return null;
        }

        private void StartAllParallelRequests()
        {
            foreach (StatefulSyncRequest request in Requests)
            {
                if (request.Serial == false && request.SyncStatus == SyncStatus.NotTried)
                {
                    StartRequest(request);
                }
            }
        }

        private void StartRequest(StatefulSyncRequest request)
        {
            // Marked InProgress before dispatch, so the next search does not pick this request
            // again. This also lets OnCompletion's check pass if a handler completes it
            // synchronously.
            request.SyncStatus = SyncStatus.InProgress;
            InProgressRequestCount++;
            DispatchRequest(request);
        }

        private void DispatchRequest(StatefulSyncRequest request)
        {
            ChannelLogger.LogDebug(LogChannels.PERSISTENCE, string.Format("[DispatchRequest] {0}", request));
            switch (request.DataType)
            {
                case SyncDataType.PlayerInventory:
                    SyncPlayerInventorySignal.Dispatch(request);
                    break;
                case SyncDataType.User:
                    SyncUserSignal.Dispatch(request);
                    break;
                case SyncDataType.PvP:
                    SyncPvPSignal.Dispatch(request);
                    break;
                case SyncDataType.PurchaseHistory:
                    SyncPurchaseHistorySignal.Dispatch(request);
                    break;
                case SyncDataType.Quests:
                    SyncQuestsSignal.Dispatch(request);
                    break;
                case SyncDataType.Decks:
                    SyncDecksSignal.Dispatch(request);
                    break;
                // Any other type throws after the request was already marked InProgress and
                // counted.
                default:
                    throw new ArgumentException(string.Format("Unhandled SyncDataType: {0}", request.DataType));
            }
        }

        private void HandleRequestCompletion(StatefulSyncRequest request)
        {
            InProgressRequestCount--;

            // Only an exact MustSucceed failure forces a retry. For example, a failed IfDelta
            // request is just recorded as Failed.
            if (request.SyncStatus == SyncStatus.Failed && request.LevelRequired == SyncLevelRequired.MustSucceed)
            {
                HasRequestThatMustBeRetried = true;
            }

            // After a required failure no further serial request starts. Those left keep NotTried
            // for RetrySync, while parallel requests already running still finish.
            if (!HasRequestThatMustBeRetried && request.Serial)
            {
                StartNextSerialRequest();
            }

            CheckForDone();
        }

        private void CheckForDone()
        {
            if (InProgressRequestCount == 0)
            {
                Finish();
            }
        }

        private void Finish()
        {
            if (NetworkSpinnerRequested)
            {
                NetworkSpinnerRequested = false;
                HideNetworkRequestSpinnerSignal.Dispatch();
            }

            // Requests are kept so RetrySync can reset Failed entries. Only SyncInProgress is
            // cleared.
            if (HasRequestThatMustBeRetried)
            {
                SyncInProgress = false;
                SetFinishedArgumentIndicatesNeedsOnlineForRetry.Dispatch(true);
            }
            else
            {
                Reset();
                SetFinishedArgumentIndicatesNeedsOnlineForRetry.Dispatch(false);
            }
        }

        private void Reset()
        {
            Requests.Clear();
            HasRequestThatMustBeRetried = false;
            InProgressRequestCount = 0;
            SyncInProgress = false;
        }

        protected class StatefulSyncRequest : SyncRequest
        {
            public SyncDataType DataType;
            public SyncStatus SyncStatus;
            public ServerSyncSet ServerSyncSet;
            public bool Serial;

            /// <summary>
            /// A second call on the same request throws, which stops a handler from decrementing
            /// the in-progress count twice.
            /// </summary>
            public override void OnCompletion(bool success)
            {
                if (SyncStatus != SyncStatus.InProgress)
                {
                    throw new InvalidOperationException("Request is not InProgress");
                }

                SyncStatus = success ? SyncStatus.Succeeded : SyncStatus.Failed;
                ServerSyncSet.HandleRequestCompletion(this);
            }

            public override string ToString()
            {
                return string.Format("{0}: [DataType: {1} LevelRequired: {2} SyncStatus: {3} Serial: {4}]",
                    GetType(), DataType, LevelRequired, SyncStatus, Serial);
            }
        }
    }
}
