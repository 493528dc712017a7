/*
 * Reports a player's purchase history: counts per product and overall, a nullable time of the last
 * cash purchase, and total cash spent in cents.
 */
using System;

namespace BravoNor.Purchasing
{
    public interface PurchaseInfoProvider
    {
        int PurchaseCountForProduct(string productId);
        int GetTotalPurchasesCount();
        DateTime? GetLastCashPurchaseDateTime();
        long GetTotalCashSpendInCents();
    }
}
