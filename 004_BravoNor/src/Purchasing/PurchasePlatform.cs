/*
 * Lists the purchase platforms, which include a cheat platform alongside the two mobile ones.
 */
namespace BravoNor.Purchasing
{
    public enum PurchasePlatform
    {
        iOS,
        Android,
        Cheat
    }
}
