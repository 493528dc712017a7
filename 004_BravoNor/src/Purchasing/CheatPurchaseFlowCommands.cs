/*
 * Debug commands that settle the oldest deferred cheat purchase. Approval removes it from the
 * cheat context and registers it with the unfulfilled purchase tracker, while denial only removes
 * it. Both do nothing when no receipt is waiting.
 */
using BravoNor.Application;
using System.Collections.Generic;

namespace BravoNor.Purchasing
{
    public class CheatApproveNextDeferredPurchaseSignal : strange.extensions.signal.impl.Signal { }
    public class CheatDenyNextDeferredPurchaseSignal : strange.extensions.signal.impl.Signal { }

    public class CheatApproveNextDeferredPurchaseCommand : HeroesCommand
    {
        [Inject]
        public CheatPurchaseFlowContext CheatPurchaseFlowContext { private get; set; }

        [Inject]
        public UnfulfilledPurchaseTracker UnfulfilledPurchaseTracker { private get; set; }

        public override void Execute()
        {
            List<PurchaseReceipt> deferredReceipts = CheatPurchaseFlowContext.GetDeferredPurchaseReceipts();

            if (deferredReceipts.Count == 0)
            {
                return;
            }

            // Index 0 is the earliest receipt, since the context appends new ones to the end of
            // its list.
            PurchaseReceipt receipt = deferredReceipts[0];

            // The receipt is held in a local before removal, so the same object can still be
            // registered afterwards.
            CheatPurchaseFlowContext.RemoveDeferredPurchaseReceipt(receipt);

            // Register as unfulfilled so that the UI can get a signal to process unfulfilled purchases
            UnfulfilledPurchaseTracker.RegisterUnfulfilledPurchaseReceipt(receipt);
        }
    }

    public class CheatDenyNextDeferredPurchaseCommand : HeroesCommand
    {
        [Inject]
        public CheatPurchaseFlowContext CheatPurchaseFlowContext { private get; set; }

        public override void Execute()
        {
            List<PurchaseReceipt> deferredReceipts = CheatPurchaseFlowContext.GetDeferredPurchaseReceipts();

            if( deferredReceipts.Count == 0 )
            {
                return;
            }

            PurchaseReceipt receipt = deferredReceipts[0];
            // Dropped without registering, so this purchase is never handed on for fulfilment.
            CheatPurchaseFlowContext.RemoveDeferredPurchaseReceipt(receipt);
        }
    }
}
