/*
 * Store tabs; Default is listed last, so Packs, not Default, is the zero value.
 */
namespace BravoNor.Store
{
    public enum StoreTab
    {
        Packs,
        Gems,
        Default
    }
}
