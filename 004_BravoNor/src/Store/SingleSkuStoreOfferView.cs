/*
 * Shows one single-SKU offer with either a normal or a special-offer buy button. SetData fills the
 * shared offer fields through the base and writes the price. It then picks a button and binds its
 * click to dispatch that offer's SkuId.
 */
using TMPro;
using UnityEngine.UI;
using BravoNor.UI;

namespace BravoNor.Store {
    public class SingleSkuStoreOfferView : StoreOfferView {
        // =====================================================================
        // Public Fields
        // =====================================================================
        public Button BuyButton;
        public Button SpecialOfferBuyButton;

        public TextMeshProUGUI Price;
        public TextMeshProUGUI SpecialOfferPrice;
        // =====================================================================

        public void SetData(SingleSkuStoreOfferData data) {
            base.SetData(data);

            Price.text = data.Price;

            // The special layout needs special offer text plus both special widgets, so a prefab
            // without those widgets always falls back to the normal button.
            bool showSpecialOffer = !string.IsNullOrEmpty(data.SpecialOfferText) &&
                                    null != SpecialOfferBuyButton &&
                                    null != SpecialOfferPrice;

            // show normal offer
            if (!showSpecialOffer) {
                Price.text = data.Price;
                BuyButton.gameObject.SetActive(true);
                // Earlier runtime listeners are removed so each click dispatches only the current SKU.
                BuyButton.onClick.RemoveAllListeners();
                BuyButton.onClick.AddListener(() => BuyButtonClickedForSkuSignal.Dispatch(data.SkuId));
                // The special button is optional on the prefab, hence the null check.
                if (null != SpecialOfferBuyButton) SpecialOfferBuyButton.gameObject.SetActive(false);
            }
            // show special offer
            else {
                // The special price text carries the same Price value as the normal one.
                SpecialOfferPrice.text = data.Price;
                BuyButton.gameObject.SetActive(false);
                SpecialOfferBuyButton.gameObject.SetActive(true);
                SpecialOfferBuyButton.onClick.RemoveAllListeners();
                SpecialOfferBuyButton.onClick.AddListener(() => BuyButtonClickedForSkuSignal.Dispatch(data.SkuId));
            }
        }
    }
}
