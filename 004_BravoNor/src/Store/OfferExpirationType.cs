/*
 * How an offer expires: no expiration, relative to the user's install, or at a fixed time.
 */
namespace BravoNor.Store
{
    public enum OfferExpirationType
    {
        None,
        FromUserInstall,
        FixedTime
    }
}
