/*
 * Debug panel for choosing how a simulated purchase should turn out. Each of its ten result
 * buttons dispatches the matching CheatPurchaseFlowResult on OnResultSelectedSignal, using the
 * same values the cheat context switches on. Two setters control which buttons can be pressed: one
 * sets all of them at once, the other decides by whether the purchase is paid in gems.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace BravoNor.Purchasing
{
    public class CheatPurchaseFlowSelectorView : strange.extensions.mediation.impl.View
    {
        public TextMeshProUGUI SkuLabel;

        public GameObject ValidateSkuInvalidButton;
        public GameObject ValidateSkuErrorButton;

        public GameObject PlatformDeferredButton;
        public GameObject PlatformUserCancelButton;
        public GameObject PlatformErrorButton;

        public GameObject FulfillRvsFailureButton;
        public GameObject FulfillInsufficientCurrencyButton;
        public GameObject FulfillAlreadyGrantedButton;
        public GameObject FulfillErrorButton;

        public GameObject SuccessButton;

        /// <summary>
        /// Listeners receive the selected result; the view itself does nothing else with it.
        /// </summary>
        public strange.extensions.signal.impl.Signal<CheatPurchaseFlowResult> OnResultSelectedSignal = new strange.extensions.signal.impl.Signal<CheatPurchaseFlowResult>();

        /// <summary>
        /// Enables or disables all ten buttons together; each referenced object must carry a Button
        /// component, since GetComponent returns null otherwise.
        /// </summary>
        public void SetAllButtonStates(bool buttonsEnabled)
        {
            ValidateSkuInvalidButton.GetComponent<Button>().interactable = buttonsEnabled;
            ValidateSkuErrorButton.GetComponent<Button>().interactable = buttonsEnabled;

            PlatformDeferredButton.GetComponent<Button>().interactable = buttonsEnabled;
            PlatformUserCancelButton.GetComponent<Button>().interactable = buttonsEnabled;
            PlatformErrorButton.GetComponent<Button>().interactable = buttonsEnabled;


            FulfillRvsFailureButton.GetComponent<Button>().interactable = buttonsEnabled;
            FulfillInsufficientCurrencyButton.GetComponent<Button>().interactable = buttonsEnabled;
            FulfillAlreadyGrantedButton.GetComponent<Button>().interactable = buttonsEnabled;
            FulfillErrorButton.GetComponent<Button>().interactable = buttonsEnabled;

            SuccessButton.GetComponent<Button>().interactable = buttonsEnabled;
        }

        /// <summary>
        /// Validation results, fulfilment error and success are always offered; platform results,
        /// RVS failure and already-granted only for non-gem purchases; insufficient currency only
        /// for gem purchases.
        /// </summary>
        public void SetButtonStatesForPurchaseType(bool purchaseIsForGems)
        {
            ValidateSkuInvalidButton.GetComponent<Button>().interactable = true;
            ValidateSkuErrorButton.GetComponent<Button>().interactable = true;

            // Example: with purchaseIsForGems true, the three platform buttons are disabled, since
            // they take its negation.
            PlatformDeferredButton.GetComponent<Button>().interactable = !purchaseIsForGems;
            PlatformUserCancelButton.GetComponent<Button>().interactable = !purchaseIsForGems;
            PlatformErrorButton.GetComponent<Button>().interactable = !purchaseIsForGems;


            FulfillRvsFailureButton.GetComponent<Button>().interactable = !purchaseIsForGems;
            // The one fulfilment button that takes the flag directly, the inverse of its
            // neighbours.
            FulfillInsufficientCurrencyButton.GetComponent<Button>().interactable = purchaseIsForGems;
            FulfillAlreadyGrantedButton.GetComponent<Button>().interactable = !purchaseIsForGems;
            FulfillErrorButton.GetComponent<Button>().interactable = true;

            SuccessButton.GetComponent<Button>().interactable = true;
        }

        /// <summary>
        /// Each handler forwards one fixed result and does nothing else.
        /// </summary>
        public void OnValidateSkuInvalidSelected()            { OnResultSelectedSignal.Dispatch( CheatPurchaseFlowResult.SkuValidationInvalidSku); }
        public void OnValidateSkuErrorSelected()              { OnResultSelectedSignal.Dispatch( CheatPurchaseFlowResult.SkuValidationError); }

        public void OnPlatformDeferredSelected()              { OnResultSelectedSignal.Dispatch( CheatPurchaseFlowResult.PlatformDeferred); }
        public void OnPlatformUserCancelSelected()            { OnResultSelectedSignal.Dispatch( CheatPurchaseFlowResult.PlatformUserCancel); }
        public void OnPlatformErrorSelected()                 { OnResultSelectedSignal.Dispatch( CheatPurchaseFlowResult.PlatformError); }

        public void OnFulfillRvsFailureSelected()             { OnResultSelectedSignal.Dispatch( CheatPurchaseFlowResult.FulfillRvsFailure); }
        public void OnFulfillInsufficientCurrencySelected()   { OnResultSelectedSignal.Dispatch( CheatPurchaseFlowResult.FulfillInsufficientCurrency); }
        public void OnFulfillAlreadyGrantedSelected()         { OnResultSelectedSignal.Dispatch( CheatPurchaseFlowResult.FulfillAlreadyGranted); }
        public void OnFulfillErrorSelected()                  { OnResultSelectedSignal.Dispatch( CheatPurchaseFlowResult.FulfillError); }

        /// <summary>
        /// Success is not named in any of the context's switches, so it falls to the defaults and
        /// reports success at every stage.
        /// </summary>
        public void OnSuccessSelected()                       { OnResultSelectedSignal.Dispatch( CheatPurchaseFlowResult.Success); }
    }
}
