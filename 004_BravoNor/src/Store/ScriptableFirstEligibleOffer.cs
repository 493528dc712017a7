/*
 * Editor asset grouping other offer assets, converted into a FirstEligibleOffer that holds their
 * converted forms. ToOffer creates the result and hands it to the private overload. That overload
 * fills the shared fields through the base and then converts each nested asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BravoNor.Utilities;

namespace BravoNor.Store {
    [CreateAssetMenu(fileName = "FirstEligibleOffer", menuName = "Store/First Eligible Offer", order = 3)]
    public class ScriptableFirstEligibleOffer : ScriptableOffer {
        // =====================================================================
        // Public Fields
        // =====================================================================
        public List<ScriptableOffer> Offers;

        public override string ToString() {
            return string.Format("{0}, Offers: {1}",
                base.ToString(), Offers);
        }

        void ToOffer(FirstEligibleOffer inOffer, DateTime userInstallDateTime, LocalizationMapper locMapper) {
            base.ToOffer(inOffer, userInstallDateTime, locMapper);

            List<Offer> offers = new List<Offer>();
            for (int i = 0; i < Offers.Count; ++i) {
                // The nested call is virtual, so each child asset yields its own subtype, such as
                // a SkuOffer or ChoiceOffer, and nested groups recurse; order is preserved.
                offers.Add(Offers[i].ToOffer(userInstallDateTime, locMapper));
            }

            inOffer.Offers = offers;
        }

        public override Offer ToOffer(DateTime userInstallDateTime, LocalizationMapper locMapper) {
            var result = new FirstEligibleOffer();
            ToOffer(result, userInstallDateTime, locMapper);
            return result;
        }
        // =====================================================================
    }
}
