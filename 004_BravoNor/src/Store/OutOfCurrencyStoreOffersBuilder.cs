/*
 * Trims the gem offers for an out-of-currency store to a short list: the largest gem pack first,
 * then packs that cover the shortfall, smallest surplus first. Gem counts come from the digits in
 * each offer's description, and the total is capped by the OocOfferCount property, default 2. For
 * example, needing 120 gems with packs of 100, 500 and 1200 gives surpluses 380 and 1080, so the
 * result is [1200, 500].
 */
using BravoNor.Common;
using System.Collections.Generic;
using System.Text;

namespace BravoNor.Store
{
    public class OutOfCurrencyStoreOffersBuilder
    {
        public const string GATS_OFFER_COUNT_PROPERTY = "OocOfferCount";
        public const int GATS_OFFER_COUNT_DEFAULT = 2;

        [Inject]
        public GatsClientInterface GatsClient { private get; set; }

        public StoreOffers GetTrimmedOffers(int gemsNeeded, StoreOffers storeOffers)
        {
            var trimmedOffers = new StoreOffers();

            // The result always has a gems placement, even when it stays empty.
            trimmedOffers.OffersByPlacement.Add("gems", new List<StoreOffer>());

            var gemSkusByRemainder = new SortedDictionary<int, StoreOffer>();
            // The input must contain a gems placement, or the indexer throws KeyNotFoundException.
            IList<StoreOffer> gemOffers = storeOffers.OffersByPlacement["gems"];

            if (gemOffers.Count <= 0)
            {
                return trimmedOffers;
            }

            var largestGemSku = gemOffers[0];

            foreach (var storeOffer in gemOffers)
            {
                int gemNumber;
                if (!TryGetIntFromString(storeOffer.Description, out gemNumber))
                {
                    continue;
                }

                int priorLargestGemNumber;
                if (largestGemSku != null &&
                    TryGetIntFromString(largestGemSku.Description, out priorLargestGemNumber) &&
                    gemNumber > priorLargestGemNumber)
                {
                    largestGemSku = storeOffer;
                }

                var remainder = gemNumber - gemsNeeded;
                // Packs smaller than the shortfall can still be the largest pack, but never join
                // the surplus list.
                if (remainder < 0)
                {
                    continue;
                }

                // Two packs with the same surplus keep only the later one.
                gemSkusByRemainder[remainder] = storeOffer;
            }

            trimmedOffers.OffersByPlacement["gems"].Add(largestGemSku);

            var maxOffers = GatsClient.GetIntegerProperty(GATS_OFFER_COUNT_PROPERTY, GATS_OFFER_COUNT_DEFAULT);
            // Starts at 1 because the largest pack already fills one slot.
            var offersFound = 1;
            foreach (var kvp in gemSkusByRemainder)
            {
                if (offersFound >= maxOffers)
                {
                    break;
                }

                trimmedOffers.OffersByPlacement["gems"].Add(kvp.Value);
                offersFound = offersFound + 1;
            }

            return trimmedOffers;
        }

        /// <summary>
        /// Keeps only digits and minus signs before parsing, so "1,200 Gems" becomes 1200, while
        /// text without digits fails and the offer is skipped.
        /// </summary>
        private bool TryGetIntFromString(string str, out int number)
        {
            var builder = new StringBuilder();

            foreach (var c in str)
            {
                if (c >= '0' && c <= '9' || c == '-')
                {
                    builder.Append(c);
                }
            }

            return int.TryParse(builder.ToString(), out number);
        }
    }
}
