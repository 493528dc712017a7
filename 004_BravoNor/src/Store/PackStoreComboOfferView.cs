/*
 * Shows a two-SKU pack offer in the store, filling names and prices and wiring each buy button to
 * dispatch its SKU id through the shared click signal.
 */
using System;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine.UI;

namespace BravoNor.Store
{
    public class PackStoreComboOfferView : StoreOfferView
    {
        public Button Sku1BuyButton;
        public Button Sku2BuyButton;
        public Button Sku2SpecialOfferBuyButton;
        public TextMeshProUGUI Sku1Name;
        public TextMeshProUGUI Sku2Name;
        public TextMeshProUGUI Sku1Price;
        public TextMeshProUGUI Sku2Price;
        public TextMeshProUGUI Sku2SpecialOfferPrice;
        
        /// <summary>
        /// Earlier runtime listeners are removed on every call, so each click dispatches only the
        /// current SKU.
        /// </summary>
        public void SetData(PackStoreComboOfferData data)
        {
            // The base call runs first, then this view fills its own two-SKU fields.
            base.SetData(data);
            Sku1Price.text = data.Price;
            Sku1Name.text = data.Name;
            Sku2Name.text = data.Sku2Name;

            // Without special offer text the plain second button is shown; otherwise the
            // special-offer button takes its place, so only one second-SKU button is active.
            if(String.IsNullOrEmpty(data.SpecialOfferText))
            {
                Sku2Price.text = data.Sku2Price;
                Sku2BuyButton.gameObject.SetActive(true);
                Sku2BuyButton.onClick.RemoveAllListeners();
                Sku2BuyButton.onClick.AddListener(() => BuyButtonClickedForSkuSignal.Dispatch(data.Sku2Id));
                Sku2SpecialOfferBuyButton.gameObject.SetActive(false); // showing is handled by the specialoffertext
            }
            else
            {
                // The special price goes to its own label; the plain Sku2Price label is left
                // unchanged.
                Sku2SpecialOfferPrice.text = data.Sku2Price;
                Sku2BuyButton.gameObject.SetActive(false);
                Sku2SpecialOfferBuyButton.onClick.RemoveAllListeners();
                Sku2SpecialOfferBuyButton.onClick.AddListener(() => BuyButtonClickedForSkuSignal.Dispatch(data.Sku2Id));
                Sku2SpecialOfferBuyButton.gameObject.SetActive(true);
            }

            Sku1BuyButton.onClick.RemoveAllListeners();
            Sku1BuyButton.onClick.AddListener(() => BuyButtonClickedForSkuSignal.Dispatch(data.SkuId));
        }
    }
}
