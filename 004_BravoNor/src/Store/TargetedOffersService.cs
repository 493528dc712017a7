/*
 * Fetches targeted offers with a success flag, as lists of offers grouped by string key.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Store
{
    public interface TargetedOffersService
    {
        void GetOffers(Action<bool, IDictionary<string, IList<Offer>>> onCompletion);
    }
}
