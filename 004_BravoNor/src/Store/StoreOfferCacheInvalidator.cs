/*
 * Command run on a purchase or a forced invalidation: it clears the targeted-offers service when
 * that service is Invalidatable, then drops the holder's cached StoreOffers.
 */
using BravoNor.Application;
using BravoNor.Core.Utilities;

namespace BravoNor.Store
{
    public class StoreOfferCacheInvalidator : HeroesCommand
    {
        [Inject]
        public TargetedOffersService TargetedOffersService { private get; set; }

        [Inject]
        public StoreOffersHolder StoreOffersHolder { private get; set; }

        public override void Execute()
        {
            // Only Invalidatable implementations are cleared; others are left untouched.
            var invalidatable = TargetedOffersService as Invalidatable;
            if (null != invalidatable)
            {
                invalidatable.Invalidate();
            }

            StoreOffersHolder.Invalidate();
        }
    }
}
