/*
 * Starts a purchase for the injected SKU through the real-bound request handler. It retains itself
 * until the handler reports back, then dispatches PurchaseRequestCompletedSignal with the SKU and
 * result and releases itself.
 */
using strange.extensions.context.api;
using strange.extensions.signal.impl;
using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.Store;
using BravoNor.Engine;

namespace BravoNor.Purchasing
{
    public class InitiatePurchaseSignal : Signal<string> { }

    public class InitiatePurchaseCommand : HeroesCommand
    {
        [Inject]
        public string Sku { private get; set; }

        [Inject(StoreBinder.PurchaseFlow.Real)]
        public PurchaseRequestHandlerService PurchaseRequestHandlerService { private get; set; }

        [Inject]
        public PurchaseRequestCompletedSignal PurchaseRequestCompletedSignal { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public override void Execute()
        {
            ChannelLogger.LogDebug(LogChannels.MTX, "[InitiatePurchaseCommand] Execute");
            // Retain keeps the command and its injected Sku alive until the asynchronous handler
            // calls back.
            Retain();

            PurchaseRequestHandlerService.RequestPurchase(Sku, HandleRequestCompleted);
        }
        private void HandleRequestCompleted(PurchaseRequestResult result)
        {
            ChannelLogger.LogDebug(LogChannels.MTX, $"[InitiatePurchaseCommand] HandleRequestCompleted result: {result}");

            PurchaseRequestCompletedSignal.Dispatch(Sku, result);
            // Released only after the dispatch, so Sku is still valid when it is sent.
            Release();
        }
    }
}
