/*
 * Declares a signal that carries a purchase history summary. The command here passes its injected
 * summary to PurchaseHistoryProvider.UpdateLocalHistory.
 */
using BravoNor.Application;
using BravoNor.Engine.Data;

namespace BravoNor.Purchasing
{
    public class PurchaseHistoryResultsReceivedSignal : global::strange.extensions.signal.impl.Signal<PurchaseHistorySummary> { }

    public class PersistPurchaseHistorySummaryCommand : HeroesCommand
    {
        [Inject]
        public PurchaseHistorySummary PurchaseHistorySummary { private get; set; }

        [Inject]
        public PurchaseHistoryProvider PurchaseHistoryProvider { private get; set; }

        public override void Execute()
        {
            PurchaseHistoryProvider.UpdateLocalHistory(PurchaseHistorySummary);
        }
    }
}
