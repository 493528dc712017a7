/*
 * Store view for the out-of-currency popup, which shows only a gems tab; it carries the SKU the
 * player tried to buy and the action passed in with the request.
 */
using System;
using BravoNor.Common;
using ValidationAndParsing;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BravoNor.Store
{
    public class OutOfCurrencyStoreView : StoreView
    {
        public UIBehaviour GemsTab;
        public Transform GemsContent;
        public Sku AttemptedSku;
        public Action ActionFromSignal;

        public void ShowGemsTab()
        {
            GemsTab.gameObject.SetActive(true);
        }

        public void AddOfferToGems(GameObject offerView)
        {
            offerView.transform.SetParent(GemsContent, false);
        }

        /// <summary>
        /// Only the gems content is cleared, since this view has no other offer area.
        /// </summary>
        public override void ClearExistingOffers()
        {
            foreach(Transform child in GemsContent.transform)
            {
                Destroy(child.gameObject);
            }
        }

        public override void SetScrollingEnabled(bool isEnabled)
        {
            // GemsTab's game object must carry a ScrollRect, or this throws.
            var scrollRect = GemsTab.GetComponent<ScrollRect>();
            scrollRect.vertical = isEnabled;
        }
    }
}
