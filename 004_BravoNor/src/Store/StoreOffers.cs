/*
 * Holds store offers grouped by placement name and answers three queries over them. It returns the
 * list for one placement, every offer with a still-running promotion sorted by promotion
 * expiration, and the soonest future expiration among offers whose angled banner shows that
 * expiration. Both time-based queries compare against DateTime.UtcNow at call time and skip
 * anything already expired.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Store
{
    public class StoreOffers  
    {
        public const string PACKS_PLACEMENT = "packs";
        public const string GEMS_PLACEMENT = "gems";
        public IDictionary<string, IList<StoreOffer>> OffersByPlacement = new Dictionary<string, IList<StoreOffer>>(); 
        public IList<StoreOffer> GetOffersByPlacement(string placement)
        {
            IList<StoreOffer> result;
            OffersByPlacement.TryGetValue(placement, out result);

            // A missing placement, or one mapped to null, yields an empty array instead of null,
            // so callers can iterate without checks.
            return result ?? new StoreOffer[0];
        }

        public IList<StoreOffer> GetOffersInPromotionExpirationOrder()
        {
            var now = DateTime.UtcNow;
            var list = new SortedList<Promotion, StoreOffer>(new StoreOfferPromotionExpirationComparer());
            foreach (var entry in OffersByPlacement)
            {
                foreach (var offer in entry.Value)
                {
                    if (null == offer.Promotion || DateTime.Compare(offer.Promotion.Expiration, now) <= 0)
                    {
                        continue;
                    }
                    list.Add(offer.Promotion, offer);
                }
            }
            // Values come back in comparer order: earliest promotion expiration first, then
            // ordinal Id.
            return list.Values;
        }

        public DateTime? GetSoonestExpirationWithBanner()
        {
            var now = DateTime.UtcNow;
            DateTime? nextOfferExpiration = default(DateTime?);
            foreach(var entry in OffersByPlacement)
            {
                IList<StoreOffer> offers = entry.Value;
                foreach(var offer in offers)
                {
                    // Example: at 12:00 UtcNow, with bannered offers expiring at 11:00, 14:00 and
                    // 13:00, the 11:00 one is skipped as past and 13:00 is returned; offers whose
                    // banner is not an expiration never count.
                    if (!offer.AngledBannerIsExpiration
                        || !offer.Expiration.HasValue
                        || DateTime.Compare(offer.Expiration.Value, now) <= 0)
                    {
                        continue;
                    }
                    if(nextOfferExpiration.HasValue)
                    {
                        // Later or equal times keep the current best, so a tie keeps the first
                        // offer found.
                        if(offer.Expiration.Value.CompareTo(nextOfferExpiration) >= 0)
                        {
                            continue;
                        }
                    }
                    nextOfferExpiration = offer.Expiration.Value;
                }
            }
            return nextOfferExpiration;
        }

        private class StoreOfferPromotionExpirationComparer : IComparer<Promotion>
        {
            public int Compare(Promotion x, Promotion y)
            {
                int result = DateTime.Compare(x.Expiration, y.Expiration);
                if(result != 0)
                {
                    return result;
                }
                result = string.Compare(x.Id, y.Id, System.StringComparison.Ordinal);
                if (result != 0)
                {
                    return result;
                }
                // Final tie-break on hash codes for promotions that share expiration and Id, since
                // SortedList.Add throws on keys that compare equal.
                return x.GetHashCode() - y.GetHashCode();
            }
        }
    }
}
