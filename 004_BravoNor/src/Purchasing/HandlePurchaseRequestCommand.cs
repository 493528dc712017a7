/*
 * Runs one purchase request from dispatch to user acknowledgement. Execute retains the command and
 * subscribes to PurchaseRequestCompletedSignal. It then dispatches either the cheat-flow selector
 * or the real TryPurchaseSignal, depending on DebugConfig. When completion arrives, the command
 * unsubscribes and shows a message box. A success waits for the OK tap, then for the post-purchase
 * sync to report an inventory change. A failure waits for the message to be dismissed, unless it
 * is one the platform already reported. Every path ends by calling OnCompletionAction and Release.
 */
using System;
using strange.extensions.context.api;
using BravoNor.Cheats;
using BravoNor.Store;
using BravoNor.Engine;
using BravoNor.Common;
using BravoNor.Inventory;
using BravoNor.Utilities;
using strange.extensions.signal.impl;
using BravoNor.Application;

namespace BravoNor.Purchasing
{
    public class HandlePurchaseRequestCommand : HeroesCommand
    {
        [Inject]
        public string Sku { private get; set; }

        [Inject]
        public System.Action OnCompletionAction { private get; set; }

        [Inject]
        public ShowCheatPurchaseFlowSelectorSignal ShowCheatPurchaseFlowSelectorSignal { private get; set; }

        [Inject]
        public TryPurchaseSignal TryPurchaseSignal { private get; set; }

        [Inject]
        public CheatPurchaseFlowContext CheatPurchaseFlowContext { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public PurchaseRequestCompletedSignal PurchaseRequestCompletedSignal { private get; set; }

        [Inject]
        public ShowGenericMessageBoxSignal ShowGenericMessageBoxSignal { private get; set; }

        [Inject]
        public SyncAfterPurchaseSignal SyncAfterPurchaseSignal { private get; set; }

        [Inject]
        public PlayerInventoryModifiedSignal PlayerInventoryModifiedSignal { private get; set;}

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject]
        public DebugConfig DebugConfig { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public override void Execute()
        {
            ChannelLogger.LogDebug(LogChannels.MTX, $"[HandlePurchaseRequestCommand] Execute use cheat flow: {DebugConfig.UseCheatsPurchaseFlow}");

            // Keeps the command alive after Execute returns; each completion path below ends in
            // Release.
            Retain();

            // The SKU is stored in the shared context whichever flow runs, so the cheat flow can
            // read it back later.
            CheatPurchaseFlowContext.ConfigureSku(Sku);

            // Subscribed before dispatching, so a completion raised synchronously by either flow
            // is still received.
            PurchaseRequestCompletedSignal.AddListener(HandlePurchaseRequestCompleted);

            if (DebugConfig.UseCheatsPurchaseFlow)
            {
                ShowCheatPurchaseFlowSelectorSignal.Dispatch(Sku);
            }
            else 
            {
                TryPurchaseSignal.Dispatch(Sku);
            }
        }

        private void HandlePurchaseRequestCompleted(string sku, PurchaseRequestResult result)
        {
            ChannelLogger.LogDebug(LogChannels.MTX, "[HandlePurchaseRequestCommand] HandlePurchaseRequestCompleted result: " + result);
            // Unsubscribed at once so a later purchase's completion signal is not handled by this
            // finished command.
            PurchaseRequestCompletedSignal.RemoveListener(HandlePurchaseRequestCompleted);

            if (result == PurchaseRequestResult.Success)
            {
                var messageParameters = new GenericMessageBoxParameters
                {
                    ShowBackground = false,
                    MessageText = LocalizationMapper.TranslateString(StringKeys.PURCHASE_COMPLETED),
                    ButtonText = LocalizationMapper.TranslateString(StringKeys.BUTTON_OK),
                    AutomationId = result.ToString(),
                    OnButtonTapped = () =>
                    {
                        // Completion is deferred past the OK tap. It runs only once the sync
                        // triggered here leads to an inventory-modified signal.
                        ScreenLoader.PopScreen();
                        // Added before the sync is dispatched so an inventory change raised during
                        // the sync reaches HandleInventoryUpdated.
                        PlayerInventoryModifiedSignal.AddListener(HandleInventoryUpdated);
                        SyncAfterPurchaseSignal.Dispatch();
                    }
                };

                ShowGenericMessageBoxSignal.Dispatch(messageParameters);
            }
            else
            {
                // With cheats on, every failure is shown, including delayed approval and errors
                // the game does not message, so the chosen result stays visible.
                if (!DebugConfig.UseCheatsPurchaseFlow && (IsFailureResultFromPlatformThatShouldNotBeMessaged(result)))
                {
                    ChannelLogger.LogDebug(LogChannels.MTX, $"[HandlePurchaseRequestCommand] Platform messaged error-do not message without cheats");
                    OnCompletionAction();
                    Release();
                    return;
                }

                var failureMessage = GeneratePurchaseFailureMessage(sku, result);

                var failureMessageParameters = new GenericMessageBoxParameters
                {
                    ShowBackground = false,
                    MessageText = failureMessage,
                    ButtonText = LocalizationMapper.TranslateString(StringKeys.BUTTON_OK),
                    AutomationId = result.ToString(),
                    OnButtonTapped = HandleMessageBoxDismissed
                };

                ShowGenericMessageBoxSignal.Dispatch(failureMessageParameters);
            }
        }

        /// <summary>
        /// True only for delayed approval and for errors the platform itself reports; these finish
        /// the command without a message box.
        /// </summary>
        private bool IsFailureResultFromPlatformThatShouldNotBeMessaged(PurchaseRequestResult result)
        {
            return result == PurchaseRequestResult.PlatformPurchaseDelayedApproval
                || result == PurchaseRequestResult.PlatformPurchaseErrorNotMessagedByGame;
        }

        /// <summary>
        /// In the cheat flow it returns raw text with the SKU and result. Otherwise it maps the
        /// result to localized text: user cancel gives the canceled text, PlatformPurchaseError or
        /// FulfillError give the retry text, and any other result gives the generic failure text.
        /// </summary>
        private string GeneratePurchaseFailureMessage(string sku, PurchaseRequestResult result)
        {
            if (DebugConfig.UseCheatsPurchaseFlow)
            {
                // these will not needed be localized, but we want them to be visible in the UI
                return $"Purchase Request Completed for sku: {sku}\n\nResult: {result}";
            }

            var localizedMessage = string.Empty;

            switch (result)
            {
                case PurchaseRequestResult.PlatformPurchaseUserCancel:
                    localizedMessage = LocalizationMapper.TranslateString(StringKeys.PURCHASE_CANCELED);
                    break;
                case PurchaseRequestResult.PlatformPurchaseError:
                case PurchaseRequestResult.FulfillError:
                    localizedMessage = LocalizationMapper.TranslateString(StringKeys.PURCHASE_ERROR_RETRY);
                    break;
                default:
                    localizedMessage = LocalizationMapper.TranslateString(StringKeys.PURCHASE_ERROR_FAIL);
                    break;
            }

            return localizedMessage;
        }

        /// <summary>
        /// Final step of the success path. It unsubscribes first so later inventory changes do not
        /// call OnCompletionAction or Release a second time.
        /// </summary>
        private void HandleInventoryUpdated()
        {
            ChannelLogger.LogDebug(LogChannels.MTX, "[HandlePurchaseRequestCommand] HandleInventoryUpdated");
            PlayerInventoryModifiedSignal.RemoveListener(HandleInventoryUpdated);

            OnCompletionAction();
            Release();
        }

        /// <summary>
        /// Final step of the messaged-failure path. It pops the screen, reports completion and
        /// releases the retained command.
        /// </summary>
        private void HandleMessageBoxDismissed()
        {
            ScreenLoader.PopScreen();
            OnCompletionAction();
            Release();
        }
    }
}
