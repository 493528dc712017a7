/*
 * Editor asset for an offer of one SKU, converted into a runtime SkuOffer that carries that SkuId.
 * The public ToOffer creates the SkuOffer and calls the private overload, which is chosen over the
 * protected base one because its parameter type is more specific.
 */
using System;
using UnityEngine;
using BravoNor.Utilities;

namespace BravoNor.Store {
    [CreateAssetMenu(fileName = "SkuOffer", menuName = "Store/SKU Offer", order = 1)]
    public class ScriptableSkuOffer : ScriptableOffer {
        // =====================================================================
        // Public Fields
        // =====================================================================
        public string SkuId;

        public override string ToString() {
            return string.Format("{0}, SkuId: {1}", 
                base.ToString(), SkuId);
        }

        void ToOffer(SkuOffer inOffer, DateTime userInstallDateTime, LocalizationMapper locMapper) {
            base.ToOffer(inOffer, userInstallDateTime, locMapper);

            // Set after the base fields, none of which touch SkuId.
            inOffer.SkuId = SkuId;
        }

        public override Offer ToOffer(DateTime userInstallDateTime, LocalizationMapper locMapper) {
            var result = new SkuOffer();
            ToOffer(result, userInstallDateTime, locMapper);
            return result;
        }
        // =====================================================================
    }
}
