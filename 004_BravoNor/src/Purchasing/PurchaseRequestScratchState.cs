/*
 * Mutable per-request record holding the catalog SKU, requested platform SKU, gem balances before
 * purchase, receipt, result and completion callback. It has no logic of its own.
 */
using System;
using ValidationAndParsing;

namespace BravoNor.Purchasing
{
  internal class PurchaseRequestScratchState
  {
    public Sku CatalogSku;
    public int PurchasedGemsBalanceBeforePurchase;
    public int GrindGemsBalanceBeforePurchase;
    public string RequestedPlatformSku;
    public PurchaseReceipt PurchaseReceipt;
    public PurchaseRequestResult PurchaseRequestResult;
    public Action<PurchaseRequestResult> OnCompletionCallback;
    public int TotalGemsBeforePurchase;

    public PurchaseRequestScratchState()
    {
    }
  }
}
