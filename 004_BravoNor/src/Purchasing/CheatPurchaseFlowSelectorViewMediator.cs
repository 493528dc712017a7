/*
 * Drives the cheat purchase selector screen: on registration it disables the buttons, shows a
 * placeholder sku label and asks the catalog service for the catalog, then enables the buttons
 * that match the sku's currency once the catalog arrives. When the user picks a result, it is
 * written into the shared CheatPurchaseFlowContext before the screen is popped and
 * InitiateCheatPurchaseSignal is fired, so whatever handles that signal reads the chosen result
 * from the context.
 */
using BravoNor.Common;
using ValidationAndParsing;
using strange.extensions.mediation.impl;

namespace BravoNor.Purchasing
{
    using Catalog = ValidationAndParsing.Catalog;

    public class CheatPurchaseFlowSelectorViewMediator : Mediator
    {
        [Inject] public CheatPurchaseFlowSelectorView View { private get;  set; }
        [Inject] public CheatPurchaseFlowContext CheatPurchaseFlowContext { private get;  set; }
        [Inject] public ScreenLoader ScreenLoader { private get;  set; }
        [Inject] public InitiateCheatPurchaseSignal InitiateCheatPurchaseSignal { private get;  set; }
        [Inject] public CatalogService CatalogService { private get;  set; }
        
        public override void OnRegister()
        {
            base.OnRegister();
            View.SetAllButtonStates(false);
            View.SkuLabel.text = "<getting sku info>";
            View.OnResultSelectedSignal.AddListener(HandleResultSelected);
            CatalogService.GetCatalog(HandleCatalogRequest);
        }

        void HandleCatalogRequest(bool success, Catalog catalog)
        {
            // If the catalog request fails or the sku is unknown, the buttons stay disabled and
            // the label keeps its placeholder text, because both branches return before touching
            // the view.
            if (!success)
            {
                UnityEngine.Debug.Log("Could not get catalog");
                return;
            }

            string platformIdentifier = CheatPurchaseFlowContext.GetSku();
            var skuInfo = catalog.GetSkuFromPlatformIdentifier(platformIdentifier);

            if (skuInfo == null)
            {
                UnityEngine.Debug.Log("Could not get sku from platformIdentifier: " + platformIdentifier);
                return;
            }

            // The match is exact and case-sensitive, so only the currency string "gems" selects
            // the gem layout and any other currency gets the other one.
            bool isGemPurchase = skuInfo.Currency == "gems";
            View.SetButtonStatesForPurchaseType(isGemPurchase);
            View.SkuLabel.text = CheatPurchaseFlowContext.GetSku();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnResultSelectedSignal.RemoveListener(HandleResultSelected);
        }

        void HandleResultSelected(CheatPurchaseFlowResult result)
        {
            CheatPurchaseFlowContext.ConfigureFlow(result, 1f);
            ScreenLoader.PopScreen();
            InitiateCheatPurchaseSignal.Dispatch();
        }
    }
}
