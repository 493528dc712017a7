/*
 * Gives the shared purchase-request handler base class the collaborators bound to the cheat
 * purchase flow. SKU validation and platform purchase are injected under the
 * StoreBinder.PurchaseFlow.Cheat name. Fulfillment uses the default unnamed binding. Each override
 * returns its injected property unchanged.
 */
using BravoNor.Store;

namespace BravoNor.Purchasing
{
  public class CheatPurchaseFlowPurchaseRequestHandlerService : BasePurchaseRequestHandlerService
  {
    public CheatPurchaseFlowPurchaseRequestHandlerService()
    {
    }

    [Inject(StoreBinder.PurchaseFlow.Cheat)]
    public SkuValidationService SkuValidationService { private get; set; }

    [Inject(StoreBinder.PurchaseFlow.Cheat)]
    public PlatformPurchaseService PlatformPurchaseService { private get; set; }

    [Inject]
    public PurchaseFulfillmentService PurchaseFulfillmentService { private get; set; }

    protected override SkuValidationService GetSkuValidationService()
    {
      return this.SkuValidationService;
    }

    protected override PlatformPurchaseService GetPlatformPurchaseService()
    {
      return this.PlatformPurchaseService;
    }

    protected override PurchaseFulfillmentService GetPurchaseFulfillmentService()
    {
      return this.PurchaseFulfillmentService;
    }
  }
}
