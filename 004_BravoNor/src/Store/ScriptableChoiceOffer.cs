/*
 * Editor asset describing an offer that lets the player choose among several SKUs, converted into
 * a runtime ChoiceOffer. The public ToOffer creates the ChoiceOffer and passes it to the private
 * overload. That overload fills the shared fields through the base and then sets the SKU lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BravoNor.Utilities;

namespace BravoNor.Store {
    [CreateAssetMenu(fileName = "ChoiceOffer", menuName = "Store/Choice Offer", order = 2)]
    public class ScriptableChoiceOffer : ScriptableOffer {
        // =====================================================================
        // Public Fields
        // =====================================================================
        public List<string> SkuIds;
        public List<string> SkuNames;

        public override string ToString() {
            return string.Format("{0}, SkuIds: {1}, SkuNames: {2}", 
                base.ToString(), SkuIds, SkuNames);
        }

        void ToOffer(ChoiceOffer inOffer, DateTime userInstallDateTime, LocalizationMapper locMapper) {
            base.ToOffer(inOffer, userInstallDateTime, locMapper);

            // The offer receives the asset's own list instance rather than a copy.
            inOffer.SkuIds = SkuIds;

            inOffer.SkuNames = new List<string>();
            // Each name is translated one by one into a new list, keeping the original order.
            for (int i = 0; i < SkuNames.Count; ++i) {
                inOffer.SkuNames.Add(locMapper.TranslateString(SkuNames[i]));
            }
        }

        public override Offer ToOffer(DateTime userInstallDateTime, LocalizationMapper locMapper) {
            var result = new ChoiceOffer();
            ToOffer(result, userInstallDateTime, locMapper);
            return result;
        }
        // =====================================================================
    }
}
