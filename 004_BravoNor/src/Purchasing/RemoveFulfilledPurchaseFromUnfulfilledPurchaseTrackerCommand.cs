/*
 * Removes the injected receipt from the unfulfilled-purchase tracker in one synchronous step,
 * logging under the "INV" channel. It never calls Retain, so the command finishes when Execute
 * returns.
 */
using BravoNor.Engine;
using BravoNor.Application;

namespace BravoNor.Purchasing
{
	public class RemoveFulfilledPurchaseFromUnfulfilledPurchaseTrackerCommand : HeroesCommand
	{
	    [Inject]
	    public PurchaseReceipt PurchaseReceipt { private get; set; }

	    [Inject]
        public bool WasPurchaseActuallyFulfilled { private get; set; }

	    [Inject]
        public UnfulfilledPurchaseTracker UnfulfilledPurchaseTracker { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get;  set; }

	    public override void Execute()
	    {
            ChannelLogger.LogDebug("INV", "[RemoveFulfilledPurchaseFromUnfulfilledPurchaseTrackerCommand] Execute");
            // The receipt is removed whether or not the purchase was actually fulfilled.
            UnfulfilledPurchaseTracker.RemoveUnfulfilledPurchaseReceipt(PurchaseReceipt);
	    }
    }
}
