/*
 * Commits cash and gem purchases to the server. Both request methods build a JSON POST to the
 * persistence base URL plus a fixed path, add auth-token and version headers, and hand the request
 * to the processor. Replies come back through callbacks. A failure is mapped from the server error
 * code to a fulfillment result. A success first broadcasts the returned purchase history summary
 * and then passes the server's success code on to the caller's onCompletion.
 */
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;
using System;
using System.Collections.Generic;
using static NimbleBridge_Network;

namespace BravoNor.Purchasing
{
    public class ServerPurchaseFulfillmentService : PurchaseWithCashFulfillmentService, PurchaseWithGemsFulfillmentService
    {
        /// <summary>
        /// Both paths are appended to the base persistence URL with no separator added.
        /// </summary>
        private const string CASH_PATH = "v1/inventory/commitCashPurchase"; 
        private const string GEM_PATH = "v1/inventory/commitGemsPurchase"; 

        
        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }
        
        [Inject]
        public WebRequestProcessor WebRequestProcessor { private get; set; }

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }
        
        [Inject]
        public ServerEnvironment ServerEnvironment { private get; set; }
        
        [Inject]
        public PurchaseHistoryResultsReceivedSignal PurchaseHistoryResultsReceivedSignal { private get; set; }
        
        [Inject]
        public NimbleNetwork NimbleNetwork { private get; set; }
        
        

        /// <summary>
        /// Sends the platform receipt as the request body. On failure, the receipt's PlatformSku is
        /// the SKU that appears in the error log.
        /// </summary>
        public void RequestPurchaseWithCashFulfillment(PurchaseReceipt receipt, Action<PurchaseFulfillmentServiceResults> onCompletion)
        {
            ChannelLogger.LogDebug(LogChannels.MTX, "[ServerPurchaseFulfillmentService] RequestCashPurchaseFulfillment");

            // The closures capture the receipt and the callback, so the shared helpers know which
            // purchase and caller a reply belongs to.
            Action<ServerErrorResponseDto> onFailure = serverErrorResponseDto => {
                MapFailure(receipt.PlatformSku, serverErrorResponseDto, onCompletion);
            };
            Action<PurchaseSuccessResultDto> onSuccess = successResult => {
                OnSuccess(onCompletion, successResult);
            };

            var request =
                WebRequestFactory.CreateSerializedJsonPostRequest<PurchaseReceipt, PurchaseSuccessResultDto>(
                    ServerEnvironment.GetBasePersistenceUrl() + CASH_PATH,
                    receipt,
                    onSuccess,
                    onFailure);
            // Headers are attached before Process so that they go out with the request.
            WebRequestFactory.AddAuthTokenHeaders (request);
            WebRequestFactory.AddVersionsHeaders (request);
            WebRequestProcessor.Process(request);
        }
        
        /// <summary>
        /// Follows the same flow as the cash path, but the body is the gems commit DTO, and its Sku
        /// is the one reported on failure.
        /// </summary>
        public void RequestPurchaseWithGemFulfillment(CommitGemsPurchaseRequestDto requestDto, Action<PurchaseFulfillmentServiceResults> onCompletion)
        {
            ChannelLogger.LogDebug(LogChannels.MTX, "[ServerPurchaseFulfillmentService] RequestGemPurchaseFulfillment");

            Action<ServerErrorResponseDto> onFailure = serverErrorResponseDto => {
                MapFailure(requestDto.Sku, serverErrorResponseDto, onCompletion);
            };
            Action<PurchaseSuccessResultDto> onSuccess = successResult => {
                OnSuccess(onCompletion, successResult);
            };

            var request =
                WebRequestFactory.CreateSerializedJsonPostRequest<CommitGemsPurchaseRequestDto, PurchaseSuccessResultDto>(
                    ServerEnvironment.GetBasePersistenceUrl() + GEM_PATH,
                    requestDto,
                    onSuccess,
                    onFailure);
            WebRequestFactory.AddAuthTokenHeaders (request);
            WebRequestFactory.AddVersionsHeaders (request);
            WebRequestProcessor.Process(request);
        }

        /// <summary>
        /// Three known purchasing error codes map to their own results without an error log; for
        /// example, PurchasingInsufficientFunds yields InsufficientFunds. Any other code is logged
        /// as an error and reported as Error.
        /// </summary>
        private void MapFailure(string sku, ServerErrorResponseDto responseDto, Action<PurchaseFulfillmentServiceResults> onCompletion) {
            ChannelLogger.LogDebug(LogChannels.MTX, "[ServerPurchaseFulfillmentService] Error: " + responseDto);
            switch (responseDto.ErrorCode) {
                case ServerErrorResponseDto.ErrorCodes.PurchasingAlreadyGranted:
                    onCompletion(PurchaseFulfillmentServiceResults.PurchasingAlreadyGranted);
                    break;
                case ServerErrorResponseDto.ErrorCodes.PurchasingRvsFail:
                    onCompletion(PurchaseFulfillmentServiceResults.RvsFail);
                    break;
                case ServerErrorResponseDto.ErrorCodes.PurchasingInsufficientFunds:
                    onCompletion(PurchaseFulfillmentServiceResults.InsufficientFunds);
                    break;
                default:
                    LogFulfillmentError(sku, responseDto);
                    onCompletion(PurchaseFulfillmentServiceResults.Error);
                    break;
            }
        }

        /// <summary>
        /// Logs the network status at the moment of failure, alongside the SKU and the full server
        /// response.
        /// </summary>
        private void LogFulfillmentError(string sku, ServerErrorResponseDto responseDto)
        {
            NimbleBridge_Network_Status status = NimbleNetwork.GetNetworkStatus();
            ChannelLogger.LogError (LogChannels.MTX, string.Format("Purchase fullfilment error for sku:{0}, networkStatus:{1}, serverResponse:{2}", sku, status, responseDto));
        }

        /// <summary>
        /// The history summary is dispatched before onCompletion, so listeners see the updated
        /// purchase counts and spend before the caller continues.
        /// </summary>
        private void OnSuccess(Action<PurchaseFulfillmentServiceResults> onCompletion, PurchaseSuccessResultDto successResult) {
            ChannelLogger.LogDebug(LogChannels.MTX,"[ServerPurchaseFulfillmentService] OnSuccess: " + successResult);
            PurchaseHistoryResultsReceivedSignal.Dispatch(new PurchaseHistorySummary() {
                ProductPurchaseCounts = successResult.ProductPurchaseCounts,
                LifetimeCashSpend = successResult.LifetimeCashSpend,
                LastCashPurchase = successResult.LastCashPurchase
            });
            // The result passed on is whatever SuccessCode the server sent, not a fixed success
            // value.
            onCompletion(successResult.SuccessCode);
        }
    }

    /// <summary>
    /// Body of a successful commit reply. Its fields feed both the history summary and the
    /// completion result.
    /// </summary>
    public class PurchaseSuccessResultDto
    {
        public PurchaseFulfillmentServiceResults SuccessCode;
        /// <summary>
        /// Starts as an empty dictionary rather than null, so ToString can format it before the
        /// field is filled.
        /// </summary>
        public Dictionary<string, int> ProductPurchaseCounts = new Dictionary<string, int>();
        public long LifetimeCashSpend;
        public long LastCashPurchase;
        /// <summary>
        /// Produces the text written by the debug log in OnSuccess.
        /// </summary>
        public override string ToString()
        {
            return string.Format ("SuccessCode: '{0}', ProductPurchaseCounts: {1}, LifetimeCashSpend: {2}, LastCashPurchase: {3}", SuccessCode, DictionaryUtilities.DictionaryToString(ProductPurchaseCounts, null), LifetimeCashSpend, LastCashPurchase);
        }
    }
}
