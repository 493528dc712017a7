/*
 * Stores PurchaseHistorySummary through the identity-based base persister, which is given the file
 * name "PurchaseHistorySummary".
 */
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Purchasing
{
  public class PurchaseHistorySummaryPersister : AbstractIdentityBasedPersister<PurchaseHistorySummary>
  {
    public PurchaseHistorySummaryPersister()
    {
    }

    protected override string GetFileName()
    {
      return "PurchaseHistorySummary";
    }
  }
}
