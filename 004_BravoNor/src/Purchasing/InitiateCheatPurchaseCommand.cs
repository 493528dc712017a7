/*
 * Starts a purchase through the cheat-bound request handler, using the SKU held in
 * CheatPurchaseFlowContext instead of an injected one. When the handler reports back, it
 * dispatches PurchaseRequestCompletedSignal with that SKU and the result.
 * HandlePurchaseRequestCommand listens for that signal and shows the outcome.
 */
using strange.extensions.context.api;
using strange.extensions.signal.impl;
using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.Store;
using BravoNor.Engine;

namespace BravoNor.Purchasing
{
    /// <summary>
    /// Carries no payload because the SKU is read from CheatPurchaseFlowContext.
    /// </summary>
    public class InitiateCheatPurchaseSignal : Signal { }

    public class InitiateCheatPurchaseCommand : HeroesCommand
    {
        [Inject]
        public CheatPurchaseFlowContext CheatPurchaseFlowContext { private get; set; }

        [Inject(StoreBinder.PurchaseFlow.Cheat)]
        public PurchaseRequestHandlerService PurchaseRequestHandlerService { private get; set; }

        [Inject]
        public PurchaseRequestCompletedSignal PurchaseRequestCompletedSignal { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public override void Execute()
        {
            ChannelLogger.LogDebug(LogChannels.MTX, "[InitiateCheatPurchaseCommand] Execute");
            PurchaseRequestHandlerService.RequestPurchase(CheatPurchaseFlowContext.GetSku(), HandleRequestCompleted);
        }
        private void HandleRequestCompleted(PurchaseRequestResult result)
        {
            ChannelLogger.LogDebug(LogChannels.MTX, "[InitiateCheatPurchaseCommand] HandleRequestCompleted result: " + result);

            // The SKU is read from the context again at completion time rather than captured in
            // Execute.
            var sku = CheatPurchaseFlowContext.GetSku();
            PurchaseRequestCompletedSignal.Dispatch(sku, result);
        }
    }
}
