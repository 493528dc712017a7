/*
 * Holds a single name, Datasource, used as a named-injection key for targeted offers.
 */
namespace BravoNor.Store
{
    public enum JsonTargetedOffersServiceNamedInjection
    {
        Datasource
    }
}
