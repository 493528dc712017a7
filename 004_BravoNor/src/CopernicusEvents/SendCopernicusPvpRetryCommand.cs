/*
 * Sends one ErrorLogging metric for a failed server response during PvP. The status code, URL,
 * error detail, debug text and error code come from the injected error DTO, and the current
 * matchmaking ticket is sent as MatchID. The hashtable goes through CopernicusDataMergerAndSender
 * together with the PvP sampling key provider.
 */
using System.Collections;
using BravoNor.Application;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;
using BravoNor.PVP;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusPvpRetryCommand : HeroesCommand
    {
        private const string RESPONSE_CODE_KEY = "ResponseCode";
        private const string URL_KEY = "URL";
        /// <summary>
        /// Filled from the matchmaking ticket, not from a separate game id.
        /// </summary>
        private const string GAMEID_KEY = "MatchID";
        private const string ERROR_DETAIL_KEY = "ErrorDetail";
        
        private const string METRICS_TABLE = "ErrorLogging";
        
        private const string ERROR_CODE_KEY = "ErrorCode";
        private const string ERROR_DEBUG_KEY = "ErrorDebug";
        
        [Inject]
        public CopernicusDataMergerAndSender CopernicusDataMergerAndSender { private get; set; }
        
        [Inject]
        public ServerErrorResponseDto ServerErrorDto { private get; set; }

        [Inject]
        public PvpModel PvpModel { private get; set; }
        
        [Inject]
        public PvpSamplingKeyProvider SamplingKeyProvider { private get; set; }

        public override void Execute()
        {
            // Every value is read when the table is built; ErrorCode is sent as its string form.
            var copernicusErrorModel = new Hashtable
            {
                {RESPONSE_CODE_KEY, ServerErrorDto.StatusCode},
                {URL_KEY, ServerErrorDto.RequestedUrl},
                {GAMEID_KEY, PvpModel.MatchmakingTicket},
                {ERROR_DETAIL_KEY, ServerErrorDto.ErrorDetail},
                {ERROR_DEBUG_KEY, ServerErrorDto.ErrorDebug},
                {ERROR_CODE_KEY, ServerErrorDto.ErrorCode.ToString()}
            };
            CopernicusDataMergerAndSender.Send(METRICS_TABLE, copernicusErrorModel, SamplingKeyProvider);
        }
    }
}
