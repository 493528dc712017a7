/*
 * Produces Draper attributes for store promotions. For each offer returned in promotion-expiration
 * order, it adds two keys built from the promotion Id: one set to "True" and one holding the whole
 * minutes until that promotion expires. When no store offers are loaded, an empty dictionary is
 * returned.
 */
using System;
using System.Collections.Generic;
using BravoNor;
using BravoNor.Store;
using BravoNor.Utilities;

namespace BravoNor.Draper
{
    public class StorePromoDraperAttributesProvider : DraperAttributesProviderInterface
    {
        private const String STORE_PROMO_ID_FORMAT = "StorePromo{0}" ;
        private const String STORE_PROMO_EXPIRATION_FORMAT = "StorePromo{0}ExpiresIn";

        [Inject]
        public StoreOffersHolder StoreOffersHolder { private get; set; }

        [Inject]
        public DateTimeFactory DateTimeFactory { private get; set; }

        public virtual Dictionary<String, String> GetAttributes()
        {
            Dictionary<String, String> attributes = new Dictionary<String, String>();

            StoreOffers offers = StoreOffersHolder.GetStoreOffers();
            if (offers == null)
            {
                return attributes;
            }
            IList<StoreOffer> offersInPromotionExpirationOrder = offers.GetOffersInPromotionExpirationOrder();
            foreach (StoreOffer offerWithPromo in offersInPromotionExpirationOrder)
            {
                AddAttributes(offerWithPromo, attributes);
            }
            return attributes;
        }

        private void AddAttributes(StoreOffer offerWithPromo,  Dictionary<String, String> attributes)
        {
            // Both keys come from the promotion Id, so two offers sharing an Id would make Add
            // throw.
            attributes.Add(String.Format(STORE_PROMO_ID_FORMAT, offerWithPromo.Promotion.Id), "True");
            attributes.Add(String.Format(STORE_PROMO_EXPIRATION_FORMAT, offerWithPromo.Promotion.Id), WholeMinutesRemaining(offerWithPromo.Promotion.Expiration));
        }

        private String WholeMinutesRemaining(DateTime dateTime)
        {
            // The cast to int truncates toward zero. 90.9 minutes left gives "90", and a promotion
            // 30.5 minutes past expiry gives "-30".
            return ((int) dateTime.Subtract(DateTimeFactory.UtcNow()).TotalMinutes).ToString();
        }
    }
}
