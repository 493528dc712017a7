/*
 * Two-tab store screen that holds pack offers and gem offers, each in its own content container.
 * ShowGemsTab and ShowPacksTab activate one tab object, deactivate the other, flag the shown tab's
 * texts as changed and sync GemTabSelectedToggle. ShowingGemsTab records which tab is up, so
 * ToggleGemsTab can flip it. Offer views are parented into either container, and
 * ClearExistingOffers destroys both sets.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using BravoNor.UI;

namespace BravoNor.Store {
    public class PersistentStoreView : StoreView {
        // =====================================================================
        // Inspector Assets
        // =====================================================================
        public UIBehaviour PacksTab;
        public Transform PacksContent;

        public UIBehaviour GemsTab;
        public Transform GemsContent;

        /// <summary>
        /// Visual toggle that is kept in step with the shown tab; the mediator listens to its
        /// ToggledSignal.
        /// </summary>
        public AnimatedToggleView GemTabSelectedToggle;
        
        /// <summary>
        /// The tab to open first; StoreLoadableScreen and the mediator overwrite it, and the
        /// mediator shows packs for Default.
        /// </summary>
        public StoreTab DefaultStoreTab = StoreTab.Default;
        // =====================================================================

        // =====================================================================
        // Private Fields
        // =====================================================================
        bool ShowingGemsTab;
        // =====================================================================

        // =====================================================================
        // Public Methods
        // =====================================================================
        public void ToggleGemsTab() {
            // ShowingGemsTab starts false, so the first toggle opens gems.
            if (!ShowingGemsTab) {
                ShowGemsTab();
            }
            else {
                ShowPacksTab();
            }
        }

        public void ShowGemsTab() {
            ShowingGemsTab = true;
            PacksTab.gameObject.SetActive(false);
            GemsTab.gameObject.SetActive(true);
            var textList = GemsTab.GetComponentsInChildren<TMPro.TextMeshProUGUI>();
            foreach(TMPro.TextMeshProUGUI t in textList) {
                t.hasChanged = true;
            }
            GemTabSelectedToggle.SetToggle(true);
        }

        public void ShowPacksTab() {
            ShowingGemsTab = false;
            GemsTab.gameObject.SetActive(false);
            PacksTab.gameObject.SetActive(true);
            var textList = PacksTab.GetComponentsInChildren<TMPro.TextMeshProUGUI>();
            foreach(TMPro.TextMeshProUGUI t in textList) {
                t.hasChanged = true;
            }
            GemTabSelectedToggle.SetToggle(false);
        }

        public void AddOfferToPacks(GameObject offerView) {
            // Passing false keeps the offer's local position, rotation and scale instead of
            // preserving its world placement.
            offerView.transform.SetParent(PacksContent, false);
        }

        public void AddOfferToGems(GameObject offerView) {
            offerView.transform.SetParent(GemsContent, false);
        }

        public override void ClearExistingOffers() {
            // Destroy is deferred until the end of the frame, so destroying children while
            // enumerating the transform does not disturb the loop.
            foreach (Transform child in PacksContent.transform) {
                Destroy(child.gameObject);
            }

            foreach (Transform child in GemsContent.transform) {
                Destroy(child.gameObject);
            }
        }

        public override void SetScrollingEnabled(bool isEnabled) {
            // Both tab objects must carry a ScrollRect, because the GetComponent result is used
            // directly.
            PacksTab.GetComponent<ScrollRect>().vertical = isEnabled;
            GemsTab.GetComponent<ScrollRect>().vertical = isEnabled;
        }
        // =====================================================================
    }
}
