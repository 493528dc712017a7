/*
 * Works through recovered purchase transactions one at a time from a coroutine that polls every
 * five seconds. The loop stores the id it resumed in PendingTransactionId and starts nothing new
 * while that id is still in the recovered list. Resume results may arrive off the main thread and
 * are routed to it. There, a failed transaction is finalized and a successful one becomes a
 * receipt for the unfulfilled purchase tracker. The pending id is cleared when the id leaves the
 * list, when resuming returns an error at once, or when finalization completes.
 */
using System.Collections;
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Purchasing;
using UnityEngine;

namespace BravoNor.Common
{
    /// <summary>
    /// This class handles recovered MTX transactions that have been loaded from disk.
    ///
    /// Since we can only resume one transaction at a time, we block processing the next transaction
    /// until the first one has completed, i.e. until it is no longer in the list of recovered transactions
    /// or it has been finalized.  If we didn't block, each transaction would get resumed multiple times.
    /// </summary>
    public class NimbleRecoveredTransactionHandler
    {
        /// <summary>
        /// Empty means nothing is being resumed; any other value is the id the loop is waiting on.
        /// </summary>
        private string PendingTransactionId = string.Empty;

        [Inject]
        public HeroesNimbleMtxFactory HeroesNimbleMtxFactory { private get; set; }

        [Inject]
        public IActionRouter MainThreadActionRouter { private get; set; }

        [Inject]
        public UnfulfilledPurchaseTracker UnfulfilledPurchaseTracker { private get; set; }

        [Inject]
        public IRoutineRunner RoutineRunner { private get; set; }

        [Inject]
        public TrackingConstants TrackingConstants { private get; set; }

        [Inject]
        public NimbleSynergyEnvironment NimbleSynergyEnvironment { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        /// <summary>
        /// Each call starts another polling loop; two loops would share this one
        /// PendingTransactionId.
        /// </summary>
        public void Initialize()
        {
            RoutineRunner.StartCoroutine(ProcessRecoveredTransactionsLoop());
            DebugPrintRecoveredTransactions();
        }

        private IEnumerator ProcessRecoveredTransactionsLoop()
        {
            while (true)
            {
                // While the resumed id is still in the recovered list, the loop waits another five
                // seconds and checks again without resuming anything.
                if (PendingTransactionId != string.Empty)
                {
                    if (IsTransactionIdInRecoveredTransactionsList(PendingTransactionId))
                    {
                        yield return new WaitForSeconds(5);
                        continue;
                    }

                    // The id has left the list, so the transaction is treated as finished even if
                    // no callback has arrived.
                    PendingTransactionId = string.Empty;
                }

                // Always takes the head of the list. With recovered ids [A, B], A is resumed, and
                // B is resumed only after A no longer heads the list.
                var firstPendingId = GetFirstRecoveredTransactionId();
                if (firstPendingId != string.Empty)
                {
                    Logger.LogDebug("MTX", $"[{nameof(NimbleRecoveredTransactionHandler)}] Resuming first transaction in queue (Id: {firstPendingId})");
                    // Recorded before resuming so that the following iterations wait on this id.
                    PendingTransactionId = firstPendingId;
                    var heroesNimbleMtx = HeroesNimbleMtxFactory.GetInstance();
                    // The same handler is passed for all four outcome callbacks; it tells them
                    // apart only by whether the transaction carries an error.
                    var error = heroesNimbleMtx.ResumeTransaction(firstPendingId, HandleResumeTransactionCallback, HandleResumeTransactionCallback, HandleResumeTransactionCallback, HandleResumeTransactionCallback);
                    // A non-null error here means the resume did not start, so the pending id is
                    // dropped and the next pass tries the list head again.
                    if (!error.IsNull())
                    {
                        PendingTransactionId = string.Empty;
                    }
                }

                yield return new WaitForSeconds(5);
            }
        }

        /// <summary>
        /// Scans the recovered list as the factory instance currently returns it.
        /// </summary>
        private bool IsTransactionIdInRecoveredTransactionsList(string pendingTransactionId)
        {
            var heroesNimbleMtx = HeroesNimbleMtxFactory.GetInstance();
            var list = heroesNimbleMtx.GetRecoveredTransactions();
            foreach (var transaction in list)
            {
                if (transaction.GetTransactionId() != pendingTransactionId)
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns string.Empty when nothing is recovered, which matches the loop's sentinel for
        /// "no transaction".
        /// </summary>
        private string GetFirstRecoveredTransactionId()
        {
            var heroesNimbleMtx = HeroesNimbleMtxFactory.GetInstance();
            var list = heroesNimbleMtx.GetRecoveredTransactions();
            return list.Length > 0 ? list[0].GetTransactionId() : string.Empty;
        }

        /// <summary>
        /// Callbacks may arrive off the main thread, so all handling, including changes to
        /// PendingTransactionId, is routed to the main thread.
        /// </summary>
        private void HandleResumeTransactionCallback(HeroesNimbleMtxTransaction transaction)
        {
            MainThreadActionRouter.RouteActionToMainThread(() => MainThreadHandleResumeTransactionCallback(transaction));
        }

        private void MainThreadHandleResumeTransactionCallback(HeroesNimbleMtxTransaction transaction)
        {
            Logger.LogDebug("MTX", $"[{nameof(NimbleRecoveredTransactionHandler)}] HandleResumeCallback (Id: {transaction.GetTransactionId()})");

            if (!transaction.GetError().IsNull())
            {
                //Something bad occurred, so clean up the recovered transaction.
                Logger.LogDebug("MTX", $"[{nameof(NimbleRecoveredTransactionHandler)}] HandleResumeCallback Cleaning up an error (Code: {transaction.GetError().GetCode()}, Reason: {transaction.GetError().GetReason()})");
                // Finalizing is only requested here; PendingTransactionId stays set until the
                // finalize callback reaches the main thread.
                var heroesNimbleMtx = HeroesNimbleMtxFactory.GetInstance();
                heroesNimbleMtx.FinalizeTransaction(transaction.GetTransactionId(), HandleFinalizeTransactionCallback);
                return;
            }

            // On success PendingTransactionId stays set, so the loop keeps waiting until the id
            // leaves the recovered list. The receipt below maps a platform string of exactly "iOS"
            // to iOS and every other string to Android.
            Logger.LogDebug("MTX", $"[{nameof(NimbleRecoveredTransactionHandler)}] HandleResumeCallback transaction.additionalInfo{transaction.GetAdditionalInfo()}");

            //Hand the transaction off to the unfulfilled purchase tracker
            UnfulfilledPurchaseTracker.RegisterUnfulfilledPurchaseReceipt(new PurchaseReceipt
            {
                PlatformSku = transaction.GetItemSku(),
                TransactionId = transaction.GetTransactionId(),
                DeviceId = NimbleSynergyEnvironment.GetEaDeviceId(),
                Platform = TrackingConstants.GetPlatformString().Equals("iOS") ? PurchasePlatform.iOS : PurchasePlatform.Android,
                Receipt = transaction.GetReceipt(),
                SynergyId = NimbleSynergyEnvironment.GetSynergyId(),
                AdditionalInfo = transaction.GetAdditionalInfo(),
            });
        }

        /// <summary>
        /// The finalized transaction is ignored; only the fact that finalization finished matters.
        /// </summary>
        private void HandleFinalizeTransactionCallback(HeroesNimbleMtxTransaction transaction)
        {
            MainThreadActionRouter.RouteActionToMainThread(MainThreadHandleFinalizeTransactionCallback);
        }

        /// <summary>
        /// Lets the loop resume the list head on its next five-second pass.
        /// </summary>
        private void MainThreadHandleFinalizeTransactionCallback()
        {
            PendingTransactionId = string.Empty;
        }

        /// <summary>
        /// Logs the count and each transaction; a null list is logged as zero transactions.
        /// </summary>
        private void DebugPrintRecoveredTransactions()
        {
            var heroesNimbleMtx = HeroesNimbleMtxFactory.GetInstance();
            var recoveredTransactions = heroesNimbleMtx.GetRecoveredTransactions();
            
            Logger.LogDebug("MTX", $"[{nameof(NimbleRecoveredTransactionHandler)}] Found {recoveredTransactions?.Length ?? 0} transactions.");

            if (recoveredTransactions != null)
            {
                foreach (var aRecoveredTransaction in recoveredTransactions)
                {
                    NimblePlatformPurchaseService.DebugPrintNimbleTransaction(Logger, ChannelLoggerLevel.Debug, aRecoveredTransaction);
                }
            }
        }
    }
}
