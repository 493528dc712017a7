/*
 * Lists currency kinds; the implicit values run from Gem = 0 to Silver = 5.
 */
namespace BravoNor.CopernicusEvents
{
    public enum CopernicusGameCurrencyType
    {
        Gem,
        Sku,
        Pack,
        Card,
        Hero,
        Silver
    }
}
