/*
 * Exception types for store offer failures; NoPlatformStoreDataException derives from
 * StoreOffersServiceException, so catching the base type also catches it.
 */
using System;

namespace BravoNor.Store
{
    public class StoreOffersServiceException : Exception
    {
        public StoreOffersServiceException(string message) : base(message)
        {
        }
    }

    public class NoPlatformStoreDataException : StoreOffersServiceException
    {
        public NoPlatformStoreDataException(string message) : base(message)
        {
        }
    }
}
