/*
 * Answers purchase-history queries from a PurchaseHistorySummary. The summary is loaded from the
 * persister on first use and then cached. UpdateLocalHistory writes a new summary and replaces the
 * cache.
 */
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;
using System;

namespace BravoNor.Purchasing
{
  public class PurchaseHistoryProvider : PurchaseInfoProvider
  {
    private PurchaseHistorySummary PurchaseHistorySummary;

    public PurchaseHistoryProvider()
    {
    }

    [Inject]
    public PurchaseHistorySummaryPersister PurchaseHistorySummaryPersister { private get; set; }

    /// <summary>
    /// LoadOrCreate runs only while the cache is null. Later reads return the cached object until
    /// UpdateLocalHistory replaces it.
    /// </summary>
    private PurchaseHistorySummary GetPurchaseHistorySummary()
    {
      if (this.PurchaseHistorySummary == null)
        this.PurchaseHistorySummary = this.PurchaseHistorySummaryPersister.LoadOrCreate();
      return this.PurchaseHistorySummary;
    }

    /// <summary>
    /// A product missing from the dictionary returns 0, because TryGetValue leaves num at its
    /// default.
    /// </summary>
    public int PurchaseCountForProduct(string productId)
    {
      int num;
      this.GetPurchaseHistorySummary().ProductPurchaseCounts.TryGetValue(productId, out num);
      return num;
    }

    public int GetTotalPurchasesCount()
    {
      int num = 0;
      foreach (int purchaseCount in this.GetPurchaseHistorySummary().ProductPurchaseCounts.Values)
        num += purchaseCount;
      return num;
    }

    /// <summary>
    /// A stored zero means no cash purchase and gives null. Any other value is multiplied by 1000
    /// before the millisecond conversion, so 1,500 becomes 1,500,000 ms.
    /// </summary>
    public DateTime? GetLastCashPurchaseDateTime()
    {
      long lastCashPurchase = this.GetPurchaseHistorySummary().LastCashPurchase;
      return lastCashPurchase == 0L ? new DateTime?() : new DateTime?(DateTimeUtils.UnixTimestampInMillisToDateTime(lastCashPurchase * 1000L));
    }

    public long GetTotalCashSpendInCents()
    {
      return this.GetPurchaseHistorySummary().LifetimeCashSpend;
    }

    /// <summary>
    /// Writes before swapping the cache, so if Write throws, the cached summary stays as it was.
    /// </summary>
    public virtual void UpdateLocalHistory(PurchaseHistorySummary purchaseHistorySummary)
    {
      this.PurchaseHistorySummaryPersister.Write(purchaseHistorySummary);
      this.PurchaseHistorySummary = purchaseHistorySummary;
    }
  }
}
