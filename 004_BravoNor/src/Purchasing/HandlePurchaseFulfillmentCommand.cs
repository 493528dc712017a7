/*
 * Fulfills one purchase receipt through either the cheat or the real purchase request handler,
 * chosen by DebugConfig.UseCheatsPurchaseFlow. After a successful fulfillment it waits for a
 * post-purchase sync to modify the player inventory; after a failure it shows a message box and
 * waits for it to be dismissed. Both routes end by invoking the injected OnCompletion callback and
 * releasing the command.
 */
using System;
using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.Store;
using BravoNor.Engine;
using BravoNor.Inventory;

namespace BravoNor.Purchasing
{
    public class HandlePurchaseFulfillmentCommand : HeroesCommand
    {
        [Inject]
        public PurchaseReceipt PurchaseReceipt { private get; set; }

        [Inject]
        public Action OnCompletion { private get; set; }

        [Inject(StoreBinder.PurchaseFlow.Cheat)]
        public PurchaseRequestHandlerService CheatPurchaseRequestHandlerService { private get; set; }
        
        [Inject(StoreBinder.PurchaseFlow.Real)]
        public PurchaseRequestHandlerService RealPurchaseRequestHandlerService { private get; set; }

        [Inject]
        public CheatPurchaseFlowContext CheatPurchaseFlowContext { private get; set; }

        [Inject]
        public ShowGenericMessageBoxSignal ShowGenericMessageBoxSignal { private get;  set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get;  set; }

        [Inject]
        public SyncAfterPurchaseSignal SyncAfterPurchaseSignal { private get;  set; }

        [Inject]
        public PlayerInventoryModifiedSignal PlayerInventoryModifiedSignal { private get;  set; }

        [Inject]
        public DebugConfig DebugConfig { private get;  set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        public override void Execute()
        {
            // Retain keeps the command alive across the asynchronous handler callback; Release is
            // called only in the two end handlers.
            Retain();
            Logger.LogDebug("MTX", "[MTX::HandlePurchaseFulfillmentCommand] Execute (Id: " + PurchaseReceipt.TransactionId + ", Sku: " + PurchaseReceipt.PlatformSku + ")");

            if(DebugConfig.UseCheatsPurchaseFlow)
            {
                // The cheat path forces the shared context to this receipt's sku with a Success
                // result, so the cheat handler fulfills the receipt as a success.
                CheatPurchaseFlowContext.ConfigureSku(PurchaseReceipt.PlatformSku);
                CheatPurchaseFlowContext.ConfigureFlow(CheatPurchaseFlowResult.Success, 1f);
                CheatPurchaseRequestHandlerService.RequestFulfillment(PurchaseReceipt, HandlePurchaseRequestResult);
            }
            else
            {
                RealPurchaseRequestHandlerService.RequestFulfillment(PurchaseReceipt, HandlePurchaseRequestResult);
            }
        }

        private void HandlePurchaseRequestResult(PurchaseRequestResult result)
        {
            if (result == PurchaseRequestResult.Success)
            {
                Logger.LogDebug("MTX", "[MTX::HandlePurchaseFulfillmentCommand] Success!");
                // The listener is attached before the sync is dispatched, so an inventory change
                // raised during that dispatch is not missed.
                PlayerInventoryModifiedSignal.AddListener(HandleInventoryUpdated);
                SyncAfterPurchaseSignal.Dispatch();
            }
            else // Fulfillment error
            {
                var parameters = new GenericMessageBoxParameters
                {
                    ShowBackground = false,
                    MessageText = "$! Purchase Fulfillment FAILED\n\nResult: " + result + " !$",
                    ButtonText = "$! OK! !$",
                    OnButtonTapped = HandleMessageBoxDismissed
                };
                ShowGenericMessageBoxSignal.Dispatch(parameters);                
            }
        }

        private void HandleInventoryUpdated()
        {
            Logger.LogDebug("MTX", "[MTX::HandlePurchaseFulfillmentCommand] HandleInventoryUpdated");
            // Removing the listener first means later inventory changes cannot complete this
            // command a second time.
            PlayerInventoryModifiedSignal.RemoveListener(HandleInventoryUpdated);
            // OnCompletion runs before Release, so a caller such as the unfulfilled-purchase queue
            // can start its next receipt while this command is still retained.
            OnCompletion();
            Release();
        }

        private void HandleMessageBoxDismissed()
        {
            ScreenLoader.PopScreen();
            OnCompletion();
            Release();
        }
    }
}
