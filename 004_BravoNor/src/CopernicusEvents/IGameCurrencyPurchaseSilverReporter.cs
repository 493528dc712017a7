/*
 * Declares reporting a purchase by SKU name and the amount of silver spent.
 */
namespace BravoNor.CopernicusEvents
{
    public interface IGameCurrencyPurchaseSilverReporter
    {
        void ReportSilverPurchase(string skuName, int silverAmountSpent);
    }
}
