/*
 * A request value that holds only the id of the sku to buy with silver.
 */
namespace BravoNor.Purchasing
{
    public struct CommitPurchaseWithSilverRequest
    {
        public string SkuId;
    }
}
