/*
 * Receipt data returned by a platform purchase; the cheat service fills every field with
 * placeholders.
 */
namespace BravoNor.Purchasing
{
    public class PurchaseReceipt
    {
        public string SynergyId;
        public PurchasePlatform Platform;
        public string DeviceId;
        public string PlatformSku;
        public string TransactionId;
        public string Receipt;
        public string AdditionalInfo;
    }
}
