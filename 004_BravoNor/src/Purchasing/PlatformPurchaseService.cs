/*
 * Asks the platform store to buy one SKU and reports the outcome, together with a receipt, through
 * a single completion callback.
 */
namespace BravoNor.Purchasing
{
    public interface PlatformPurchaseService
    {
        void RequestPurchase(string platformSku, System.Action<PlatformPurchaseServiceResults, PurchaseReceipt> onCompletion);
    }

    public enum PlatformPurchaseServiceResults
    {
        AskToBuy,
        UserCancel,
        ErrorNotCharged,
        ErrorDoNotMessage,
        Error,
        Success
    }
}
