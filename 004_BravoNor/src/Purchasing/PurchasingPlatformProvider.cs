/*
 * Returns the current purchasing platform as a string rather than as the PurchasePlatform enum.
 */
namespace BravoNor.Purchasing
{
    public interface PurchasingPlatformProvider
    {
        string GetPurchasingPlatform();
    }
}
