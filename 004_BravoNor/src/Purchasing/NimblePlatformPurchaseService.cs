/*
 * Sends one purchase request to the HeroesNimbleMtxWrapper and reports the outcome through a
 * stored callback. RequestPurchase saves the caller's callback and starts the purchase. If the
 * start returns an error, the failure is reported at once. Otherwise the wrapper later invokes the
 * purchase callback, which is rerouted to the main thread. There a successful transaction becomes
 * a PurchaseReceipt, and a failed one goes to CompleteTransactionWithError. That method maps the
 * error code to a PlatformPurchaseServiceResults value and, for most codes, finalizes the
 * transaction first. The receipt callback is also registered, but it only logs.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using System;

namespace BravoNor.Purchasing
{
  public class NimblePlatformPurchaseService : PlatformPurchaseService
  {
    /// <summary>
    /// Holds the callback of the most recent RequestPurchase and is read by every result path. A
    /// later call replaces it, so only one request's callback is held at a time.
    /// </summary>
    private Action<PlatformPurchaseServiceResults, PurchaseReceipt> OnCompletion;

    public NimblePlatformPurchaseService()
    {
    }

    [Inject]
    public HeroesNimbleMtxFactory HeroesNimbleMtxFactory { private get; set; }

    [Inject]
    public IActionRouter MainThreadActionRouter { private get; set; }

    [Inject]
    public ChannelLogger Logger { private get; set; }

    [Inject]
    public TrackingConstants TrackingConstants { private get; set; }

    [Inject]
    public NimbleSynergyEnvironment NimbleSynergyEnvironment { private get; set; }

    /// <summary>
    /// Stores the callback before calling PurchaseItem, because both the error branch below and the
    /// later main-thread handlers read it. The receipt handler is passed first and the purchase
    /// handler second; only the purchase handler reports a result.
    /// </summary>
    public void RequestPurchase(string platformSku, Action<PlatformPurchaseServiceResults, PurchaseReceipt> onCompletion)
    {
      this.Logger.LogDebug("MTX", "[NimblePlatformPurchaseService] RequestPurchase");
      this.OnCompletion = onCompletion;
      HeroesNimbleMtxWrapper instance = this.HeroesNimbleMtxFactory.GetInstance();
      HeroesNimbleError heroesNimbleError = instance.PurchaseItem(platformSku, new HeroesMtxTransactionCallback(this.HandleNimbleReceipt), new HeroesMtxTransactionCallback(this.HandleNimblePurchase));
      // A null error means the purchase started; its outcome arrives later through
      // HandleNimblePurchase, not from this method.
      if (heroesNimbleError.IsNull())
        return;
      // PurchaseItem itself returned an error, so Error with no receipt is reported straight away
      // on the caller's thread.
      this.Logger.LogWarning("MTX", "[NimblePlatformPurchaseService] PurchaseItem call failed! (Code: " + (object) heroesNimbleError.GetCode() + ", Reason: " + heroesNimbleError.GetReason() + ")");
      this.OnCompletion(PlatformPurchaseServiceResults.Error, (PurchaseReceipt) null);
    }

    public static void DebugPrintNimbleTransaction(ChannelLogger logger, ChannelLoggerLevel level, HeroesNimbleMtxTransaction transaction)
    {
      logger.LogDebug("MTX", "[NimblePlatformPurchaseService] Transaction follows...\n - TransactionId: " + transaction.GetTransactionId() + "\n - TransactionType: " + (object) transaction.GetTransactionType() + "\n - TransactionState: " + (object) transaction.GetTransactionState() + "\n - Timestamp: " + (object) transaction.GetTimestamp() + "\n - ItemSku: " + transaction.GetItemSku() + "\n - PriceDecimal: " + (object) transaction.GetPriceDecimal() + "\n - Error: " + (transaction.GetError().IsNull() ? "<none>" : (object) transaction.GetError().GetCode() + "::" + transaction.GetError().GetReason()) + "\n - Receipt: " + transaction.GetReceipt() + "\n - Addl Info: " + transaction.GetAdditionalInfo());
    }

    /// <summary>
    /// Purchase-result callback from the wrapper. It only queues MainThreadHandleNimblePurchase
    /// through the router, with the transaction captured in the closure, so logging and
    /// OnCompletion run on the main thread.
    /// </summary>
    private void HandleNimblePurchase(HeroesNimbleMtxTransaction transaction)
    {
      this.MainThreadActionRouter.RouteActionToMainThread((Action) (() => this.MainThreadHandleNimblePurchase(transaction)));
    }

    /// <summary>
    /// Any non-null error goes to CompleteTransactionWithError. Otherwise a receipt is built from
    /// the transaction and the synergy environment and reported with Success. This success path
    /// does not finalize the transaction.
    /// </summary>
    private void MainThreadHandleNimblePurchase(HeroesNimbleMtxTransaction transaction)
    {
      this.Logger.LogDebug("MTX", "[NimblePlatformPurchaseService] HandleNimblePurchase!");
      NimblePlatformPurchaseService.DebugPrintNimbleTransaction(this.Logger, ChannelLoggerLevel.Debug, transaction);
      if (!transaction.GetError().IsNull())
      {
        this.Logger.LogWarning("MTX", "[NimblePlatformPurchaseService] Received Error (Code: " + (object) transaction.GetError().GetCode() + ", Reason: " + transaction.GetError().GetReason() + ")");
        this.CompleteTransactionWithError(transaction);
      }
      else
      {
        this.Logger.LogDebug("MTX", "[NimblePlatformPurchaseService] Successful, probably!");
        // Platform is iOS only when the platform string equals "iOS" exactly, since Equals is
        // case-sensitive; any other value, such as "ios", yields Android.
        PurchaseReceipt purchaseReceipt = new PurchaseReceipt()
        {
          DeviceId = this.NimbleSynergyEnvironment.GetEaDeviceId(),
          PlatformSku = transaction.GetItemSku(),
          TransactionId = transaction.GetTransactionId(),
          Platform = this.TrackingConstants.GetPlatformString().Equals("iOS") ? PurchasePlatform.iOS : PurchasePlatform.Android,
          Receipt = transaction.GetReceipt(),
          SynergyId = this.NimbleSynergyEnvironment.GetSynergyId(),
          AdditionalInfo = transaction.GetAdditionalInfo()
        };
        this.OnCompletion(PlatformPurchaseServiceResults.Success, purchaseReceipt);
      }
    }

    /// <summary>
    /// Maps the error code to a result and calls OnCompletion exactly once with a null receipt.
    /// Most codes first call FinalizeTransaction with NoOp, so the finalize outcome is ignored.
    /// Codes 20006, 20009, 20010, 20011 and 20014 report without finalizing. Where finalizing
    /// happens, it comes before OnCompletion. Example: code 20003 finalizes the transaction, then
    /// reports UserCancel.
    /// </summary>
    private void CompleteTransactionWithError(HeroesNimbleMtxTransaction transaction)
    {
      switch (transaction.GetError().GetCode())
      {
        case 20000:
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.ErrorNotCharged, (PurchaseReceipt) null);
          break;
        case 20001:
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.Error, (PurchaseReceipt) null);
          break;
        case 20002:
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.ErrorDoNotMessage, (PurchaseReceipt) null);
          break;
        case 20003:
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.UserCancel, (PurchaseReceipt) null);
          break;
        case 20004:
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.Error, (PurchaseReceipt) null);
          break;
        case 20005:
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.Error, (PurchaseReceipt) null);
          break;
        case 20006:
          this.OnCompletion(PlatformPurchaseServiceResults.ErrorNotCharged, (PurchaseReceipt) null);
          break;
        case 20007:
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.Error, (PurchaseReceipt) null);
          break;
        case 20008:
          // The transaction is finalized only when its state is 7, but AskToBuy is reported either
          // way.
          if (transaction.GetTransactionState() == (NimbleBridge_MTXTransaction.State) 7)
            this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.AskToBuy, (PurchaseReceipt) null);
          break;
        case 20009:
          this.OnCompletion(PlatformPurchaseServiceResults.ErrorDoNotMessage, (PurchaseReceipt) null);
          break;
        case 20010:
          this.OnCompletion(PlatformPurchaseServiceResults.ErrorDoNotMessage, (PurchaseReceipt) null);
          break;
        case 20011:
          this.OnCompletion(PlatformPurchaseServiceResults.ErrorDoNotMessage, (PurchaseReceipt) null);
          break;
        case 20012:
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.Error, (PurchaseReceipt) null);
          break;
        case 20013:
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.ErrorDoNotMessage, (PurchaseReceipt) null);
          break;
        case 20014:
          this.OnCompletion(PlatformPurchaseServiceResults.ErrorDoNotMessage, (PurchaseReceipt) null);
          break;
        case 20015:
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.ErrorNotCharged, (PurchaseReceipt) null);
          break;
        case 20016:
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.ErrorDoNotMessage, (PurchaseReceipt) null);
          break;
        case 20017:
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.ErrorDoNotMessage, (PurchaseReceipt) null);
          break;
        case 20018:
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.AskToBuy, (PurchaseReceipt) null);
          break;
        case 20019:
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.ErrorDoNotMessage, (PurchaseReceipt) null);
          break;
        // Any code not listed above is logged as an error, finalized and reported as
        // ErrorDoNotMessage, so the caller still receives a result.
        default:
          this.Logger.LogError("MTX", string.Format("Unhandled transaction error code {0}", (object) transaction.GetError().GetCode()));
          this.HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(transaction.GetTransactionId(), new HeroesMtxTransactionCallback(NimblePlatformPurchaseService.NoOp));
          this.OnCompletion(PlatformPurchaseServiceResults.ErrorDoNotMessage, (PurchaseReceipt) null);
          break;
      }
    }

    /// <summary>
    /// Finalize callback that discards the transaction it is given.
    /// </summary>
    private static void NoOp(HeroesNimbleMtxTransaction notUsed)
    {
    }

    /// <summary>
    /// Receipt callback passed to PurchaseItem; like the purchase callback, it is routed to the
    /// main thread.
    /// </summary>
    private void HandleNimbleReceipt(HeroesNimbleMtxTransaction transaction)
    {
      this.MainThreadActionRouter.RouteActionToMainThread((Action) (() => this.MainThreadHandleNimbleReceipt(transaction)));
    }

    /// <summary>
    /// Only logs an error and dumps the transaction. It never calls OnCompletion or finalizes, so
    /// no result is reported through this path.
    /// </summary>
    private void MainThreadHandleNimbleReceipt(HeroesNimbleMtxTransaction transaction)
    {
      this.Logger.LogError("MTX", "[NimblePlatformPurchaseService] HandleNimbleReceipt shouldn't be called!");
      NimblePlatformPurchaseService.DebugPrintNimbleTransaction(this.Logger, ChannelLoggerLevel.Error, transaction);
    }
  }
}
