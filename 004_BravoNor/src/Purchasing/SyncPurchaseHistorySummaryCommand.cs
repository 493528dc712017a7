/*
 * Fetches the player info summary from the server, stores its purchase history locally, and
 * reports the outcome to the injected SyncRequest. When the network status is anything but OK, it
 * reports false at once and sends no request. Otherwise it retains the command and sends an
 * authenticated JSON GET. Either callback then reports to SyncRequest and releases.
 */
using BravoNor.Application;
using BravoNor.Multiplayer.Networking;
using static NimbleBridge_Network;
using BravoNor.NetworkRequest;
using BravoNor.Identity;
using BravoNor.Common;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine;

namespace BravoNor.Purchasing
{
    public class SyncPurchaseHistorySummaryCommand : TimedCommand
    {

        [Inject] 
        public PurchaseHistoryProvider PurchaseHistoryProvider {private get;set;}

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public NimbleNetwork NimbleNetworkWrapper { private get; set; }

        [Inject]
        public SyncRequest SyncRequest { private get; set; }

        [Inject]
        public ServerEnvironment ServerEnvironment { private get; set; }

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }

        [Inject]
        public WebRequestProcessor WebRequestProcessor  { private get; set; }

        protected override void OnExecute()
        {
            ChannelLogger.LogDebug (LogChannels.PERSISTENCE, "[SyncPurchaseHistorySummaryCommand] Execute");
            // The offline path never calls Retain, so it must not call Release either.
            if (IsOffline ()) {
                ChannelLogger.LogDebug (LogChannels.PERSISTENCE, "[SyncPurchaseHistorySummaryCommand] Offline");
                SyncRequest.OnCompletion (false);
            } else {
                Retain ();
                DoSync ();
            }
        }

        private void DoSync()
        {
            string url = GenerateUrl ();
            // A GET with no body; the reply is parsed as a PlayerInfoSummaryDto.
            var request = WebRequestFactory.CreateSerializedJsonGetRequest<PlayerInfoSummaryDto> ( url, HandleSuccess, HandleFailure);
            WebRequestFactory.AddAuthTokenHeaders (request);
            WebRequestFactory.AddVersionsHeaders (request);
            WebRequestProcessor.Process (request);
        }

        private void HandleFailure(ServerErrorResponseDto serverErrorResponseDto)
        {
            ChannelLogger.LogDebug (LogChannels.PERSISTENCE, "[SyncPurchaseHistorySummaryCommand] HandleFailure: " + serverErrorResponseDto);
            // Any server error reports false and leaves the local history as it was.
            SyncRequest.OnCompletion(false);
            Release();
        }

        private void HandleSuccess(PlayerInfoSummaryDto fromServer)
        {
            ChannelLogger.LogVerbose (LogChannels.PERSISTENCE, "[SyncPurchaseHistorySummaryCommand] HandleSuccess received " + fromServer);

            // Local history is updated before SyncRequest hears true, so anything reacting to
            // completion reads the new data.
            PurchaseHistoryProvider.UpdateLocalHistory(fromServer.PurchaseHistorySummary);

            SyncRequest.OnCompletion (true);
            ChannelLogger.LogDebug (LogChannels.PERSISTENCE, "[SyncPurchaseHistorySummaryCommand] HandleSuccess done");
            Release();
        }

        private string GenerateUrl()
        {
            // Produces the base persistence URL followed directly by v1/playerInfo, with no
            // separator added.
            return string.Format ("{0}v1/playerInfo", ServerEnvironment.GetBasePersistenceUrl());
        }

        private bool IsOffline()
        {
            // Any status other than STATUS_OK counts as offline.
            return (NimbleBridge_Network_Status.STATUS_OK != NimbleNetworkWrapper.GetNetworkStatus ());
        }
    }
}
