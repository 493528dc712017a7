/*
 * Runs one in-app purchase, or the fulfillment of an existing unfulfilled receipt, as a chain of
 * asynchronous service calls driven by a state machine. The public entry points fill a fresh
 * scratch state and raise the first event. Each service callback records a PurchaseRequestResult
 * and raises ServiceSuccess or ServiceFailure. That event picks the next step: catalog lookup, SKU
 * validation, an optional platform purchase, fulfillment, and then metrics. Every path ends back
 * in Inactive by calling the caller's completion callback with the recorded result. Subclasses
 * supply the SKU validation, platform purchase and fulfillment services.
 */
using BravoNor.CopernicusEvents;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.LocalDataStore;
using BravoNor.Utilities;
using System;
using System.Linq;
using UnityEngine;
using ValidationAndParsing;

namespace BravoNor.Purchasing
{
    using Catalog = ValidationAndParsing.Catalog;

    /// <summary>
    /// Subclasses provide the three platform services through the abstract getters, and the flow
    /// calls each getter whenever a step needs that service.
    /// </summary>
    public abstract class BasePurchaseRequestHandlerService : PurchaseRequestHandlerService
    {
        /// <summary>
        /// Holds the data for the request in progress. Each accepted RequestPurchase or
        /// RequestFulfillment replaces it, and every step and handler below reads or writes it.
        /// </summary>
        private PurchaseRequestScratchState PurchaseRequestScratchState;
        /// <summary>
        /// Created on the first request and then reused, so its current state carries over between
        /// requests; the Inactive state means no request is running.
        /// </summary>
        private GenericStateMachine<PurchaseState, PurchaseEvent> PurchaseStateMachine;

        protected abstract SkuValidationService GetSkuValidationService();
        protected abstract PlatformPurchaseService GetPlatformPurchaseService();
        protected abstract PurchaseFulfillmentService GetPurchaseFulfillmentService();

        /// <summary>
        /// Dispatched with the receipt and a flag: true after a granted fulfillment, false after an
        /// RvsFail or InsufficientFunds result.
        /// </summary>
        [Inject]
        public FinalizeFulfilledPurchaseSignal FinalizeFulfilledPurchaseSignal { private get; set; }

        [Inject]
        public CatalogService CatalogService { private get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public SendCopernicusGameCurrencyEventSignal SendCopernicusGameCurrencyEventSignal { private get; set; }

        [Inject]
        public PurchaseMadeSignal PurchaseMadeSignal { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public UIBehaviorProgressTracker UIBehaviorProgressTracker { private get; set; }

        [Inject]
        public SendCopernicusEcommEventSignal SendCopernicusEcommEventSignal { private get; set; }

        [Inject]
        public UserService UserService { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        protected BasePurchaseRequestHandlerService()
        {
        }

        /// <summary>
        /// Builds the transition table, where each entry maps a (current state, event) pair to a
        /// target state and an action. Every ServiceFailure handler shown goes to Inactive and runs
        /// SendCallback.
        /// </summary>
        private GenericStateMachine<PurchaseState, PurchaseEvent> BuildPurchaseStateMachine()
        {
            var stateMachine = new GenericStateMachine<PurchaseState, PurchaseEvent>();

            // Requesting a platform catalog item.
            stateMachine.AddEventHandler(PurchaseState.Inactive, PurchaseEvent.PurchaseRequested, PurchaseState.GetCatalogInfo, SendCatalogRequest);
            // Requesting fulfillment of a platform catalog item.
            stateMachine.AddEventHandler(PurchaseState.Inactive, PurchaseEvent.FulfillmentRequested, PurchaseState.GetCatalogInfoForFulfillment, SendCatalogRequest);
            
            // A failed catalog fetch, or a SKU missing from the catalog, ends the request with the
            // result recorded by HandleCatalogRequestResults.
            stateMachine.AddEventHandler(PurchaseState.GetCatalogInfo, PurchaseEvent.ServiceFailure, PurchaseState.Inactive, SendCallback);
            stateMachine.AddEventHandler(PurchaseState.GetCatalogInfo, PurchaseEvent.ServiceSuccess, PurchaseState.ValidatingSku, SendValidateSkuRequest);

            stateMachine.AddEventHandler(PurchaseState.ValidatingSku, PurchaseEvent.ServiceFailure, PurchaseState.Inactive, SendCallback);
            // DeterminePurchaseType does not call a service; it raises one of the Is* events, or
            // ServiceFailure, based on the catalog SKU's currency.
            stateMachine.AddEventHandler(PurchaseState.ValidatingSku, PurchaseEvent.ServiceSuccess, PurchaseState.DeterminePurchaseType, DeterminePurchaseType);

            // Gem balances are taken before the platform purchase so that
            // SendGemsObtainedFromCashMetrics can later report the balances after the grant.
            stateMachine.AddEventHandler(PurchaseState.DeterminePurchaseType, PurchaseEvent.IsPlatformPurchase, PurchaseState.PlatformPurchase, () =>
            {
                CacheStateBeforePurchasingGems();
                SendPlatformPurchaseRequest();
            });
            // Gem and silver purchases skip the platform store. They build a local receipt first
            // so that the receipt check in SendFulfillmentRequest passes.
            stateMachine.AddEventHandler(PurchaseState.DeterminePurchaseType, PurchaseEvent.IsPurchaseWithGems, PurchaseState.Fulfillment, () => { GeneratePurchaseWithGemsRequest(); SendFulfillmentRequest(); });
            stateMachine.AddEventHandler(PurchaseState.DeterminePurchaseType, PurchaseEvent.IsPurchaseWithSilver, PurchaseState.Fulfillment, () => { GeneratePurchaseWithSilverRequest(); SendFulfillmentRequest(); });
            stateMachine.AddEventHandler(PurchaseState.DeterminePurchaseType, PurchaseEvent.ServiceFailure, PurchaseState.Inactive, SendCallback);

            stateMachine.AddEventHandler(PurchaseState.PlatformPurchase, PurchaseEvent.ServiceFailure, PurchaseState.Inactive, SendCallback);
            stateMachine.AddEventHandler(PurchaseState.PlatformPurchase, PurchaseEvent.ServiceSuccess, PurchaseState.Fulfillment, SendFulfillmentRequest);

            stateMachine.AddEventHandler(PurchaseState.GetCatalogInfoForFulfillment, PurchaseEvent.ServiceFailure, PurchaseState.Inactive, SendCallback);
	        // The fulfillment path already has a receipt, so it skips SKU validation and the
	        // platform purchase and goes straight to fulfillment.
	        stateMachine.AddEventHandler(PurchaseState.GetCatalogInfoForFulfillment, PurchaseEvent.ServiceSuccess, PurchaseState.Fulfillment, SendFulfillmentRequest);

            stateMachine.AddEventHandler(PurchaseState.Fulfillment, PurchaseEvent.ServiceFailure, PurchaseState.Inactive, SendCallback);
            // DeterminePurchaseType is reused here. In DetermineMetricsType, the same Is* events
            // lead to the metrics states instead of the purchase states.
            stateMachine.AddEventHandler(PurchaseState.Fulfillment, PurchaseEvent.ServiceSuccess, PurchaseState.DetermineMetricsType, DeterminePurchaseType);

            stateMachine.AddEventHandler(PurchaseState.DetermineMetricsType, PurchaseEvent.IsPlatformPurchase, PurchaseState.SendGemPurchaseWithCashMetrics, SendGemsObtainedFromCashMetrics);
            stateMachine.AddEventHandler(PurchaseState.DetermineMetricsType, PurchaseEvent.IsPurchaseWithGems, PurchaseState.SendPurchaseWithGemsMetrics, SendPurchaseWithGemsMetrics);
            stateMachine.AddEventHandler(PurchaseState.DetermineMetricsType, PurchaseEvent.IsPurchaseWithSilver, PurchaseState.SendPurchaseWithSilverMetrics, SendPurchaseWithSilverMetrics);

            // Each metrics method raises ServiceSuccess in its finally block, so these entries
            // close the request and deliver the callback even if reporting throws.
            stateMachine.AddEventHandler(PurchaseState.SendGemPurchaseWithCashMetrics, PurchaseEvent.ServiceSuccess, PurchaseState.Inactive, SendCallback);
            stateMachine.AddEventHandler(PurchaseState.SendPurchaseWithSilverMetrics, PurchaseEvent.ServiceSuccess, PurchaseState.Inactive, SendCallback);
            stateMachine.AddEventHandler(PurchaseState.SendPurchaseWithGemsMetrics, PurchaseEvent.ServiceSuccess, PurchaseState.Inactive, SendCallback);

            return stateMachine;
        }

        /// <summary>
        /// Start of the state machine for the purchase flow.
        /// </summary>
        /// <param name="platformSku">The platform catalog item to purchase.</param>
        /// <param name="onCompletion">Callback returning the results</param>
        public void RequestPurchase(string platformSku, Action<PurchaseRequestResult> onCompletion)
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] RequestPurchase (Sku: " + platformSku + ")");

            // The machine is built lazily, so a purchase or fulfillment request works whichever of
            // the two arrives first.
            if (PurchaseStateMachine == null)
            {
                PurchaseStateMachine = BuildPurchaseStateMachine();
            }

            // Only one request may run at a time. When this throws, the scratch state and the
            // callback of the running request are left untouched.
            if (PurchaseStateMachine.CurrentState != PurchaseState.Inactive)
            {
                throw new MultipleSimultaneousPurchaseRequestsException();
            }

            // The completion callback is stored here and is called later by SendCallback, from
            // within whichever service callback finishes the flow.
            PurchaseRequestScratchState = new PurchaseRequestScratchState
            {
                RequestedPlatformSku = platformSku,
                OnCompletionCallback = onCompletion
            };

            PurchaseStateMachine.Event(PurchaseEvent.PurchaseRequested);
        }

        /// <summary>
        /// Start of state machine to fulfill an unfinished platform purchase.
        /// </summary>
        /// <param name="onCompletion">Callback returning the results</param>
        public void RequestFulfillment(PurchaseReceipt unfulfilledPurchaseReceipt, Action<PurchaseRequestResult> onCompletion)
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] RequestFulfillment (Id: " + unfulfilledPurchaseReceipt.TransactionId + ", Sku: " + unfulfilledPurchaseReceipt.PlatformSku + ")");

            if (PurchaseStateMachine == null)
            {
                PurchaseStateMachine = BuildPurchaseStateMachine();
            }

            if (PurchaseStateMachine.CurrentState != PurchaseState.Inactive)
            {
                throw new MultipleSimultaneousPurchaseRequestsException();
            }

            // Carrying the receipt over lets SendFulfillmentRequest pass its receipt check without
            // a platform purchase or a generated receipt.
            PurchaseRequestScratchState = new PurchaseRequestScratchState        
            {
                RequestedPlatformSku = unfulfilledPurchaseReceipt.PlatformSku,
                OnCompletionCallback = onCompletion,
                PurchaseReceipt = unfulfilledPurchaseReceipt
            };

            PurchaseStateMachine.Event(PurchaseEvent.FulfillmentRequested);
        }

        private void SendCatalogRequest()
        {
            // The result arrives through HandleCatalogRequestResults, which raises the next event.
            CatalogService.GetCatalog(HandleCatalogRequestResults);
        }

        private void HandleCatalogRequestResults(bool success, Catalog catalog)
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] HandleCatalogRequestResults: " + success);

            // A failed catalog fetch and an unknown platform SKU both end in SkuValidationError.
            if (!success)
            {
                HandleServiceRequestFailed(PurchaseRequestResult.SkuValidationError);
                return;
            }

            // Maps the platform identifier to the catalog's SKU entry. The rest of the flow reads
            // its Currency, Id, Cost, ProductId and FulfillmentItems.
            PurchaseRequestScratchState.CatalogSku = catalog.GetSkuFromPlatformIdentifier(PurchaseRequestScratchState.RequestedPlatformSku);
            if (PurchaseRequestScratchState.CatalogSku == null)
            {
                HandleServiceRequestFailed(PurchaseRequestResult.SkuValidationError);
                return;
            }
            HandleServiceRequestSucceeded();
        }

        private bool IsPlatformPurchase()
        {
            // Compares exactly with "cash", so a currency spelled in another case is not treated
            // as a platform purchase.
            return PurchaseRequestScratchState.CatalogSku.Currency == "cash";  
        }

        private void DeterminePurchaseType()
        {
            // Exact string matches: for example, "gems" raises IsPurchaseWithGems, while "Gems"
            // falls to the default case and fails with SkuValidationInvalid.
            switch (PurchaseRequestScratchState.CatalogSku.Currency)
            {
                // Currency type: Cash
                case "cash":
                    PurchaseStateMachine.Event(PurchaseEvent.IsPlatformPurchase);
                    break;
                // Currency type: Gems
                case "gems":
                    PurchaseStateMachine.Event(PurchaseEvent.IsPurchaseWithGems);
                    break;
                // Currency type: Silver
                case "silver":
                    PurchaseStateMachine.Event(PurchaseEvent.IsPurchaseWithSilver);
                    break;
                // Currency is not handled!
                default:
                    Logger.LogError("MTX", string.Format("Unhandled currency: {0} for sku: {1}", PurchaseRequestScratchState.CatalogSku.Currency, PurchaseRequestScratchState.CatalogSku.Id));
                    HandleServiceRequestFailed(PurchaseRequestResult.SkuValidationInvalid);
                    break;
            }
        }

        private void SendValidateSkuRequest()
        {
            // Validates the platform SKU, not the catalog Id.
            GetSkuValidationService().ValidateSku(PurchaseRequestScratchState.RequestedPlatformSku, HandleSkuValidationResults);
        }

        private void HandleSkuValidationResults(SkuValidationServiceResults results)
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] HandleSkuValidationResults: " + results);

            // Any result other than Error or Invalid counts as success.
            switch (results)
            {
                case SkuValidationServiceResults.Error:
                    HandleServiceRequestFailed(PurchaseRequestResult.SkuValidationError);
                    break;

                case SkuValidationServiceResults.Invalid:
                    HandleServiceRequestFailed(PurchaseRequestResult.SkuValidationInvalid);
                    break;

                default:
                    HandleServiceRequestSucceeded();
                    break;
            }
        }

        private void SendPlatformPurchaseRequest()
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] SendPlatformPurchaseRequest");

            GetPlatformPurchaseService().RequestPurchase(PurchaseRequestScratchState.RequestedPlatformSku, HandlePlatformPurchaseResults);
        }

        private void HandlePlatformPurchaseResults(PlatformPurchaseServiceResults results, PurchaseReceipt receipt)
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] HandlePlatformPurchaseResults: " + results);

            // The receipt is stored whatever the result, so a failed purchase still leaves the
            // platform's receipt in the scratch state.
            PurchaseRequestScratchState.PurchaseReceipt = receipt;

            switch (results)
            {
                case PlatformPurchaseServiceResults.AskToBuy:
                    HandleServiceRequestFailed(PurchaseRequestResult.PlatformPurchaseDelayedApproval);
                    break;

                case PlatformPurchaseServiceResults.Error:
                    HandleServiceRequestFailed(PurchaseRequestResult.PlatformPurchaseError);
                    break;

                case PlatformPurchaseServiceResults.ErrorDoNotMessage:
                    HandleServiceRequestFailed(PurchaseRequestResult.PlatformPurchaseErrorNotMessagedByGame);
                    break;

                case PlatformPurchaseServiceResults.ErrorNotCharged:
                    HandleServiceRequestFailed(PurchaseRequestResult.PlatformPurchaseErrorNotCharged);
                    break;

                case PlatformPurchaseServiceResults.UserCancel:
                    HandleServiceRequestFailed(PurchaseRequestResult.PlatformPurchaseUserCancel);
                    break;

                case PlatformPurchaseServiceResults.Success:
                    HandleServiceRequestSucceeded();
                    break;
            }
        }

        private void CacheStateBeforePurchasingGems()
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] CacheStateBeforePurchasingGems");

            // Takes three snapshots: earned gems, purchased gems, and the total from GetTotalGems.
            PurchaseRequestScratchState.GrindGemsBalanceBeforePurchase = PlayerInventoryHolder.GetLocalPlayerInventory().GemsEarned;
            PurchaseRequestScratchState.PurchasedGemsBalanceBeforePurchase = PlayerInventoryHolder.GetLocalPlayerInventory().GemsPurchased;
            PurchaseRequestScratchState.TotalGemsBeforePurchase = PlayerInventoryHolder.GetLocalPlayerInventory().GetTotalGems();
        }

        private void GeneratePurchaseWithGemsRequest()
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] GeneratePurchaseWithGemsRequest");

            // Only earned and purchased balances are captured here; SendGemsConsumedMetric derives
            // the after-purchase balances from them.
            PurchaseRequestScratchState.GrindGemsBalanceBeforePurchase = PlayerInventoryHolder.GetLocalPlayerInventory().GemsEarned;
            PurchaseRequestScratchState.PurchasedGemsBalanceBeforePurchase = PlayerInventoryHolder.GetLocalPlayerInventory().GemsPurchased;

            // A new GUID becomes the transaction id, so every gem or silver purchase gets a unique
            // receipt for the finalize and purchase-made signals.
            PurchaseRequestScratchState.PurchaseReceipt = new PurchaseReceipt
            {
                PlatformSku = PurchaseRequestScratchState.RequestedPlatformSku,
                TransactionId = Guid.NewGuid().ToString()
            };
        }

private void GeneratePurchaseWithSilverRequest()
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] GeneratePurchaseWithSilverRequest");

            PurchaseRequestScratchState.PurchaseReceipt = new PurchaseReceipt
            {
                PlatformSku = PurchaseRequestScratchState.RequestedPlatformSku,
                TransactionId = Guid.NewGuid().ToString()
            };
        }

        private void SendFulfillmentRequest()
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] SendFulfillmentRequest");

            // The receipt comes from the platform purchase, from GeneratePurchaseWith*Request, or
            // from RequestFulfillment; without it, fulfillment cannot run.
            if (PurchaseRequestScratchState.PurchaseReceipt == null)
            {
                throw new Exception("Missing purchase receipt before call to purchase fulfillment service!");
            }

            // The platform has already completed the purchase, we are just granting it now
            if (IsPlatformPurchase())  
            {
                // Cash fulfillment sends the full platform receipt.
                GetPurchaseFulfillmentService().RequestPurchaseWithCashFulfillment(PurchaseRequestScratchState.PurchaseReceipt, HandlePurchaseFulfillmentResults);
                return;
            }

            // Gem and silver fulfillment send only the requested platform SKU, each in its own
            // request type.
            switch (PurchaseRequestScratchState.CatalogSku.Currency)
            {
                // Currency type: gems
                case "gems":
                    // For gems purchases, we send the SKU id instead of the full receipt
                    CommitGemsPurchaseRequestDto commitRequestGemsDto = new CommitGemsPurchaseRequestDto
                    {
                        Sku = PurchaseRequestScratchState.RequestedPlatformSku
                    };

                    GetPurchaseFulfillmentService().RequestPurchaseWithGemFulfillment(commitRequestGemsDto, HandlePurchaseFulfillmentResults);
                    break;
                // Currency type: silver
                case "silver":
                    var commitRequestSilverDto = new CommitPurchaseWithSilverRequest
                    {
                        SkuId = PurchaseRequestScratchState.RequestedPlatformSku,
                    };
                    GetPurchaseFulfillmentService().RequestPurchaseWithSilverFulfillment(commitRequestSilverDto, HandlePurchaseFulfillmentResults);
                    break;
                // On the purchase path, DeterminePurchaseType has already turned away other
                // currencies before this point.
                default:
                    throw new Exception(string.Format("Unexpected currency: {0}", PurchaseRequestScratchState.CatalogSku.Currency));
            }
        }

        private void HandlePurchaseFulfillmentResults(PurchaseFulfillmentServiceResults results)
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] HandlePurchaseFulfillmentResults: " + results);

            // Success and PurchasingAlreadyGranted are handled the same way. The receipt is
            // finalized as granted and the flow advances. Then the purchase-made signal fires, and
            // the progress tracker completes an event keyed by the catalog SKU Id.
            switch (results)
            {
                case PurchaseFulfillmentServiceResults.Success:
                case PurchaseFulfillmentServiceResults.PurchasingAlreadyGranted:
                    FinalizeFulfilledPurchaseSignal.Dispatch(PurchaseRequestScratchState.PurchaseReceipt, true);
                    HandleServiceRequestSucceeded();
                    PurchaseMadeSignal.Dispatch(PurchaseRequestScratchState.PurchaseReceipt);
                UIBehaviorProgressTracker.CompleteEvent(PurchaseRequestScratchState.CatalogSku.Id, false);
                break;
                // RvsFail and InsufficientFunds finalize the receipt as not granted. Error and
                // unlisted results only log and fail, and do not finalize.
                case PurchaseFulfillmentServiceResults.RvsFail:
                    LogFulfillmentFailure(results);
                    FinalizeFulfilledPurchaseSignal.Dispatch(PurchaseRequestScratchState.PurchaseReceipt, false);
                    HandleServiceRequestFailed(PurchaseRequestResult.FulfillRvsFailure);
                    break;

                case PurchaseFulfillmentServiceResults.InsufficientFunds:
                    LogFulfillmentFailure(results);
                    FinalizeFulfilledPurchaseSignal.Dispatch(PurchaseRequestScratchState.PurchaseReceipt, false);
                    HandleServiceRequestFailed(PurchaseRequestResult.FulfillInsufficientCurrency);
                    break;

                case PurchaseFulfillmentServiceResults.Error:
                    LogFulfillmentFailure(results);
                    HandleServiceRequestFailed(PurchaseRequestResult.FulfillError);
                    break;

                default:
                    Logger.LogError("MTX", "Unhandled PurchaseFulfillmentServiceResult: " + results);
                    HandleServiceRequestFailed(PurchaseRequestResult.Unknown);
                    break;
            }
            // Runs after the switch for every result, so cash purchases send an ecomm event on
            // both success and failure.
            if (PurchaseRequestScratchState.CatalogSku.Currency == "cash")
            {
                DispatchCopernicusEcommEvent(results);
            }
        }

        private void LogFulfillmentFailure(PurchaseFulfillmentServiceResults results)
        {
            // Null SKU strings are logged as "<null>". RvsFail is logged as a warning; every other
            // failure is logged as an error.
            var catalogSku       = PurchaseRequestScratchState.CatalogSku.Id ?? "<null>";
            var requestedSku     = PurchaseRequestScratchState.RequestedPlatformSku ?? "<null>";
            var purchasePlatform = PurchaseRequestScratchState.PurchaseReceipt.Platform.ToString();
            var message          = string.Format("Fulfillment failure. PurchaseFulfillmentServiceResult: {0}, CatalogSku: {1}, RequestedPlatformSku: {2}, Platform: {3}",
                results, catalogSku, requestedSku, purchasePlatform);

            if (results == PurchaseFulfillmentServiceResults.RvsFail)
            {
                Logger.LogWarning("MTX", message);
            }
            else
            {
                Logger.LogError("MTX", message);
            }
        }

        private void DispatchCopernicusEcommEvent(PurchaseFulfillmentServiceResults result)
        {
            // Takes the SKU, product type, cost and transaction id from the current request, and
            // the store entry point and last node from local data.
            var copernicusEvent = new CopernicusEcommEvent
            {
                LifetimeGames = GetTotalGamesPlayed(),
                PvPElo = 0,  // PVP not a thing yet; 0 until further notice.
                PvEElo = GetPvEElo(),
                Sku = PurchaseRequestScratchState.CatalogSku.Id,
                Type = PurchaseRequestScratchState.CatalogSku.ProductId,
                DollarAmount = PurchaseRequestScratchState.CatalogSku.Cost,
                TransactionID = PurchaseRequestScratchState.PurchaseReceipt.TransactionId,
                TransactionResult = (int)result,
                WherePurchasedFrom = LocalDataProvider.GetLocalData().StoreEntrySource,
                LastNodePlayed = LocalDataProvider.GetLocalData().LastNodeAttempted
            };

            SendCopernicusEcommEventSignal.Dispatch(copernicusEvent);
        }

        private int GetTotalGamesPlayed()
        {
            var asPlants = UserService.GetTagValue(UserTag.PvEGamesCompletedAsPlants);
            var asZombies = UserService.GetTagValue(UserTag.PvEGamesCompletedAsZombies);
            // Counts adventure games only (won or lost), for example 12 as plants plus 5 as zombies gives 17.
            return asPlants + asZombies;
        }

        private int GetPvEElo()
        {
            return UserService.GetTagValue(UserTag.PvEPlayerElo);
        }

        /// <summary>
        /// Records the result before raising ServiceFailure so that SendCallback, run by the
        /// failure transition, reports it. The tracker event is keyed by the result's name, such as
        /// "FulfillError".
        /// </summary>
        private void HandleServiceRequestFailed(PurchaseRequestResult purchaseRequestResult)
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] HandleServiceRequestFailed: " + purchaseRequestResult);

            PurchaseRequestScratchState.PurchaseRequestResult = purchaseRequestResult;
        PurchaseStateMachine.Event(PurchaseEvent.ServiceFailure);
        UIBehaviorProgressTracker.CompleteEvent(purchaseRequestResult.ToString(), false);
    }

        /// <summary>
        /// Overwrites any earlier result with Success, so the result the caller receives is the one
        /// from the last step that reported.
        /// </summary>
        private void HandleServiceRequestSucceeded()
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] HandleServiceRequestSucceeded");

            PurchaseRequestScratchState.PurchaseRequestResult = PurchaseRequestResult.Success;
            PurchaseStateMachine.Event(PurchaseEvent.ServiceSuccess);
        }

        private void SendPurchaseWithGemsMetrics()
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] SendPurchaseWithGemsMetrics");

            // The gems-consumed metric is sent before the SKU-acquired metric; if the first
            // throws, the second is skipped. The finally block still raises ServiceSuccess, so the
            // request ends normally.
            try
            {
                SendGemsConsumedMetric();
                SendSkuAcquiredWithGemsMetric();
            }
            catch (Exception exception)
            {
                Logger.LogWarning("MTX", exception.ToString());
            }
            finally
            {
                PurchaseStateMachine.Event(PurchaseEvent.ServiceSuccess);
            }
        }

        private void SendPurchaseWithSilverMetrics()
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] SendPurchaseWithSilverMetrics");

            try
            {
                // A reporter is created for each purchase, using the injected signal and inventory
                // holder.
                var metricsReporter = new GameCurrencyPurchaseSilverReporter(SendCopernicusGameCurrencyEventSignal, PlayerInventoryHolder);
                var sku		= PurchaseRequestScratchState.CatalogSku.Id;
                var cost	= PurchaseRequestScratchState.CatalogSku.Cost;

                Logger.LogDebug("METRICS", $"Reporting purchase of {sku} for {cost} silver.");

                metricsReporter.ReportSilverPurchase(sku, cost);
            }
            catch (Exception exception)
            {
                // Silver reporting errors are logged as errors, while gem metric errors above are
                // logged as warnings.
                Logger.LogError("MTX", exception.ToString());
            }
            finally
            {
                PurchaseStateMachine.Event(PurchaseEvent.ServiceSuccess);
            }
        }

        private void SendGemsConsumedMetric()
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] SendGemsConsumedMetric");

            // Spends purchased gems first. Example: cost 50, purchased 30, earned 100 gives 30
            // from purchased and 20 from earned, leaving 0 purchased and 80 earned.
            var amountFromPurchased = Math.Min(PurchaseRequestScratchState.CatalogSku.Cost, PurchaseRequestScratchState.PurchasedGemsBalanceBeforePurchase);
            var amountFromGrind = PurchaseRequestScratchState.CatalogSku.Cost - amountFromPurchased;
            var balanceFromPurchaseAfter = PurchaseRequestScratchState.PurchasedGemsBalanceBeforePurchase - amountFromPurchased;
            var balanceFromGrindAfter = PurchaseRequestScratchState.GrindGemsBalanceBeforePurchase - amountFromGrind;
            
            var gameCurrencyEvent = new CopernicusGameCurrencyEvent
            {
                Source = CopernicusGameCurrencySource.Purchase,
                Type = CopernicusGameCurrencyType.Gem,
                SubType = PurchaseRequestScratchState.CatalogSku.Id,
                Amount = -PurchaseRequestScratchState.CatalogSku.Cost,
                TotalGrindGemsBalanceAfterEvent = balanceFromGrindAfter,
                TotalPurchasedGemsBalanceAfterEvent = balanceFromPurchaseAfter,
                CurrentBalanceAfterEvent = PurchaseRequestScratchState.GrindGemsBalanceBeforePurchase + PurchaseRequestScratchState.PurchasedGemsBalanceBeforePurchase - PurchaseRequestScratchState.CatalogSku.Cost,
            };

            SendCopernicusGameCurrencyEventSignal.Dispatch(gameCurrencyEvent);
        }

        private void SendGemsObtainedFromCashMetrics()
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] SendGemsObtainedFromCashMetric");

            try
            {
                // Uses the quantity of the first fulfillment item as the number of gems granted,
                // or 0 when the SKU lists no items.
                var fulfillmentAmount = PurchaseRequestScratchState.CatalogSku.FulfillmentItems.Count > 0 
                                        ? PurchaseRequestScratchState.CatalogSku.FulfillmentItems[0].Quantity 
                                        : 0;
                 var gameCurrencyEvent = new CopernicusGameCurrencyEvent
                {
                    Source = CopernicusGameCurrencySource.Purchase,
                    Type = CopernicusGameCurrencyType.Gem,
                    SubType = PurchaseRequestScratchState.CatalogSku.Id,
                    Amount = fulfillmentAmount,
                    TotalGrindGemsBalanceAfterEvent = PurchaseRequestScratchState.GrindGemsBalanceBeforePurchase,
                    TotalPurchasedGemsBalanceAfterEvent = PurchaseRequestScratchState.PurchasedGemsBalanceBeforePurchase + fulfillmentAmount,
                    CurrentBalanceAfterEvent = PurchaseRequestScratchState.TotalGemsBeforePurchase + fulfillmentAmount,
                };

                SendCopernicusGameCurrencyEventSignal.Dispatch(gameCurrencyEvent);
            }
            catch (Exception exception)
            {
                Logger.LogWarning("MTX", exception.ToString());
            }
            finally
            {
                PurchaseStateMachine.Event(PurchaseEvent.ServiceSuccess);
            }
        }

        private void SendSkuAcquiredWithGemsMetric()
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] SendSkuAcquiredWithGemsMetric");

            // Reports one unit of the requested platform SKU acquired, with no balance fields.
            var gameCurrencyEvent = new CopernicusGameCurrencyEvent
            {
                Source = CopernicusGameCurrencySource.Purchase,
                Type = CopernicusGameCurrencyType.Sku,
                SubType = PurchaseRequestScratchState.RequestedPlatformSku,
                Amount = 1
            };

            SendCopernicusGameCurrencyEventSignal.Dispatch(gameCurrencyEvent);
        }

        private void SendCallback()
        {
            Logger.LogDebug("MTX", "[BasePurchaseRequestHandlerService] SendCallback: " + (PurchaseRequestScratchState.PurchaseRequestResult));

            // The last action of every finished path; it hands the caller the result recorded by
            // the final step.
            PurchaseRequestScratchState.OnCompletionCallback(PurchaseRequestScratchState.PurchaseRequestResult);
        }
    }
}
