using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Application;

namespace BravoNor.Purchasing
{
	/// <summary>
	/// Retries stored unfulfilled receipts one at a time, waiting for each to finish before
	/// starting the next.
	/// </summary>
	public class HandleFulfillAllUnfulfilledPurchasesCommand : HeroesCommand
	{
	    [Inject]
		public UnfulfilledPurchaseTracker UnfulfilledPurchaseTracker { private get; set; }
		
		[Inject]
		public HandlePurchaseFulfillmentSignal HandlePurchaseFulfillmentSignal { private get; set; }
		
		[Inject]
		public ChannelLogger Logger { private get; set; }

		/// <summary>
		/// Works from a snapshot, so receipts added or removed in the tracker during the run do not
		/// change this pass.
		/// </summary>
		private readonly List<PurchaseReceipt> UnfulfilledReceiptQueue = new List<PurchaseReceipt>();

		public override void Execute()
		{
			Retain();
			Logger.LogDebug("MTX", "[HandleFulfillAllUnfulfilledPurchasesCommand] Execute");
			
			// At the start of the process save off the unfulfilled receipts
			List<PurchaseReceipt> unfulfilledPurchaseReceipts = UnfulfilledPurchaseTracker.GetUnfulfilledPurchaseReceipts();
			UnfulfilledReceiptQueue.AddRange(unfulfilledPurchaseReceipts);
			
			ProcessUnfulfilledReceiptsQueue();
		}

		private void ProcessUnfulfilledReceiptsQueue()
		{
			// If we have no more unfulfilled purchase receipts to process, then we are done
			PurchaseReceipt currentReceipt = UnfulfilledReceiptQueue.Count > 0 ? UnfulfilledReceiptQueue[0] : null;
			if (null == currentReceipt)
			{
				Logger.LogDebug("MTX", "[HandleFulfillAllUnfulfilledPurchasesCommand] Done.");
				Release();
				return;
			}
			
			// A purchase receipt has been found for this processing logic, so remove it from the pending list
			UnfulfilledReceiptQueue.RemoveAt(0);

			// Dispatch logic to HandlePurchaseFulfillmentSignal.Dispatch
			Logger.LogDebug("MTX", "[HandleFulfillAllUnfulfilledPurchasesCommand] Dispatching Signal");
			// Removal comes before dispatch, so a synchronous completion callback moves on to the
			// next receipt instead of repeating this one.
			HandlePurchaseFulfillmentSignal.Dispatch(currentReceipt, HandlePurchaseFulfillmentDone);
		}

		/// <summary>
		/// The lifecycle of purchase fulfillment is either successful purchase or screen navigation failed/aborted/error (we delete the purchase)
		/// We're guaranteed to get here which is why we signal with callback
		/// </summary>
	    private void HandlePurchaseFulfillmentDone()
	    {
		    Logger.LogDebug("MTX", "[HandleFulfillAllUnfulfilledPurchasesCommand] HandlePurchaseFulfillmentDone");
			
		    // Process the rest of the queue now that the last one has finished
			ProcessUnfulfilledReceiptsQueue();
	    }
	}
}
