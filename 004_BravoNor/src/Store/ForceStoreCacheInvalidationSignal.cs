/*
 * Parameterless signal that StoreBinder routes to StoreOfferCacheInvalidator, clearing cached
 * store offers.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Store
{
    public class ForceStoreCacheInvalidationSignal : Signal
    {
    }
}
