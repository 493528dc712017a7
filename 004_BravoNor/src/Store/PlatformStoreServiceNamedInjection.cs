/*
 * Two named-injection keys that choose between a cheat store service and a platform store service.
 */
namespace BravoNor.Store
{
    public enum PlatformStoreServiceNamedInjection
    {
        CheatPlatformStoreService,
        NimblePlatformStoreService
    }
}
