/*
 * Reports a ranked PvP win to the server and turns the reply into local PvP state. Execute asks
 * the game-over coordinator to start listening, then posts an empty JSON body to the
 * victory-processing URL for the current matchmaking ticket, with auth and version headers. On
 * success the reply is parsed, the PvP data and the rank-up and tier-up rewards are stored, and a
 * true result is signalled. An exception while parsing or storing, or a server error, signals
 * false instead. In every case the coordinator stops listening right after the signal.
 */
using System;
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.GameOver;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Networking;
using BravoNor.PVP;

namespace BravoNor.Progression
{
    public class RankedWinPvpDataUpdater : IExecutable
    {
        [Inject]
        public MultiplayerUrlFactory Config { private get; set; }

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }

        [Inject]
        public PvpModel Model { private get; set; }

        [Inject]
        public WebRequestProcessor WebRequestProcessor { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public PvpDataService PvpDataService { private get; set; }

        [Inject]
        public PvpRewardsService PvpRewardsService { private get; set; }

        [Inject]
        public JsonClassDeserializationWrapper Deserializer { private get; set; }

        [Inject]
        public WinGameWebResponseReceivedSignal WinGameWebResponseReceivedSignal { private get; set; }

        [Inject]
        public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }
        
        public void Execute()
        {
            // Listening starts before the request is sent, so the coordinator is already waiting
            // when either callback fires; DispatchResponseReceivedSignal is what stops it.
            GameOverFlowCoordinator.StartListeningForWinGameWebRequest();
            // The URL is the victory-processing base, a slash, then the ticket.
            string url = string.Format("{0}/{1}", Config.GetUrl(MpCompleteUrl.VictoryProcessing), Model.MatchmakingTicket);
            WebRequest request = WebRequestFactory.CreateStringPostRequest(url, "{}", true,
                HandleSuccess, HandleFailure);
            WebRequestFactory.AddAuthTokenHeaders(request);
            WebRequestFactory.AddVersionsHeaders(request);

            WebRequestProcessor.Process(request);
        }

        private void HandleSuccess(string winGameResponse)
        {
            try
            {
                var pvpGameDataParser = new EndPvpGameDataParser(Deserializer);
                // Populate fills PvpData and both reward lists; an exception from it or any later
                // step drops to the catch block and the signal reports false.
                pvpGameDataParser.Populate(winGameResponse);
                Logger.LogVerbose("PVP", pvpGameDataParser.PvpData.ToString());
                PvpDataService.UpdatePvpData(pvpGameDataParser.PvpData);
                PvpRewardsService.RankUpRewards = pvpGameDataParser.RankUpRewards;
                PvpRewardsService.TierUpRewards = pvpGameDataParser.TierUpRewards;
                DispatchResponseReceivedSignal(true);
            }
            catch (Exception e)
            {
                Logger.LogError("PVP", e.Message);
                DispatchResponseReceivedSignal(false);
            }
        }

        private void HandleFailure(ServerErrorResponseDto errorResponse)
        {
            DispatchResponseReceivedSignal(false);
        }

        /// <summary>
        /// Shared end point for every outcome: the result is dispatched first and only then does
        /// the coordinator stop listening, so listeners get the result while it is still listening.
        /// </summary>
        private void DispatchResponseReceivedSignal(bool responseResult)
        {
            WinGameWebResponseReceivedSignal.Dispatch(responseResult);
            GameOverFlowCoordinator.StopListeningForWinGameWebRequest();
        }
    }
}
