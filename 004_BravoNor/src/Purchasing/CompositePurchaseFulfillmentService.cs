/*
 * Serves as one fulfillment service for cash, gem and silver purchases by implementing all three
 * interfaces. Each request and its callback are forwarded unchanged to the separately injected
 * service for that payment type. It adds no logic of its own, so each caller gets exactly the
 * result its delegate reports.
 */
using System;
using BravoNor.Engine.Dtos;

namespace BravoNor.Purchasing
{
    public class CompositePurchaseFulfillmentService : PurchaseFulfillmentService, PurchaseWithCashFulfillmentService, PurchaseWithGemsFulfillmentService, PurchaseWithSilverFulfillmentService
    {
        /// <summary>
        /// These three bindings must resolve to services other than this composite, or each call
        /// would forward back to itself.
        /// </summary>
        [Inject] public PurchaseWithCashFulfillmentService PurchaseWithCashFulfillmentService { private get;  set; }
        [Inject] public PurchaseWithGemsFulfillmentService PurchaseWithGemsFulfillmentService { private get; set; }
        [Inject] public PurchaseWithSilverFulfillmentService PurchaseWithSilverFulfillmentService { private get; set; }

        public void RequestPurchaseWithCashFulfillment(PurchaseReceipt receipt, Action<PurchaseFulfillmentServiceResults> onCompletion)
        {
            PurchaseWithCashFulfillmentService.RequestPurchaseWithCashFulfillment(receipt, onCompletion);
        }

        public void RequestPurchaseWithGemFulfillment(CommitGemsPurchaseRequestDto requestDto, Action<PurchaseFulfillmentServiceResults> onCompletion)
        {
            PurchaseWithGemsFulfillmentService.RequestPurchaseWithGemFulfillment(requestDto, onCompletion);
        }

        public void RequestPurchaseWithSilverFulfillment(CommitPurchaseWithSilverRequest request, Action<PurchaseFulfillmentServiceResults> onCompletion)
        {
            PurchaseWithSilverFulfillmentService.RequestPurchaseWithSilverFulfillment(request, onCompletion);
        }
    }
}
