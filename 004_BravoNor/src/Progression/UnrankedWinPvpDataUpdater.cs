/*
 * Sends the same victory-processing POST as the ranked updater, to the base URL plus the current
 * matchmaking ticket with auth and version headers, but both callbacks are empty, so neither a
 * reply nor a server error changes local state or raises any signal.
 */
using BravoNor.Application;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Progression
{
    public class UnrankedWinPvpDataUpdater : IExecutable
    {
        [Inject]
        public MultiplayerUrlFactory Config { private get; set; }

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }

        [Inject]
        public PvpModel Model { private get; set; }

        [Inject]
        public WebRequestProcessor WebRequestProcessor { private get; set; }

        public void Execute()
        {
            string url = string.Format("{0}/{1}", Config.GetUrl(MpCompleteUrl.VictoryProcessing), Model.MatchmakingTicket);
            WebRequest request = WebRequestFactory.CreateStringPostRequest(url, "{}", true,
                HandleSuccess, HandleFailure);
            WebRequestFactory.AddAuthTokenHeaders(request);
            WebRequestFactory.AddVersionsHeaders(request);

            WebRequestProcessor.Process(request);
        }
        /// <summary>
        /// The reply body is ignored; nothing is parsed or stored for an unranked win.
        /// </summary>
        private void HandleSuccess(string winGameResponse)
        {
            // Do nothing
        }

        private void HandleFailure(ServerErrorResponseDto errorResponse)
        {
            // Do nothing
        }
    }
}
