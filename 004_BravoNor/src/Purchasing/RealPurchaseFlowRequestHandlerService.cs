/*
 * Gives the shared purchase-request handler base class the collaborators bound to the real
 * purchase flow. SKU validation and platform purchase are injected under
 * StoreBinder.PurchaseFlow.Real, and fulfillment uses the default unnamed binding. It differs from
 * the cheat handler only in those binding names.
 */
using BravoNor.Store;

namespace BravoNor.Purchasing
{
  public class RealPurchaseFlowRequestHandlerService : BasePurchaseRequestHandlerService
  {
    public RealPurchaseFlowRequestHandlerService()
    {
    }

    [Inject(StoreBinder.PurchaseFlow.Real)]
    public SkuValidationService SkuValidationService { private get; set; }

    [Inject(StoreBinder.PurchaseFlow.Real)]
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
