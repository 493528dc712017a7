/*
 * Asks the server to start the game named by the matchmaking ticket, using the play-polling retry
 * settings. The request handle is kept so that CancelInit can stop the request. A successful reply
 * goes through PvpDataPoster's response path. Errors are turned into a GameError and passed, with
 * the server's details, to the game state handler.
 */
using BravoNor.Core.Serialization;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Config;
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpGameInitializer
    {
        [Inject] public PvpDataPoster PvpDataPoster { private get; set; }

        [Inject] public PvpGameMessageFactory MessageFactory { private get; set; }

        [Inject] public MultiplayerUrlFactory MultiplayerConfig { private get; set; }

        [Inject] public JsonWrapper JsonWrapper { private get; set; }

        [Inject] public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }

        [Inject] public PvpRetryParametersFactory RetryParametersFactory { private get; set; }

        /// <summary>
        /// Starts as NullCancelable so CancelInit before any InitializeGame has something to call;
        /// a second InitializeGame overwrites it, so only the latest request can then be cancelled.
        /// </summary>
        Cancelable CurrentPost = NullCancelable.Instance;

        public virtual void InitializeGame()
        {
            // The body is just the game message, i.e. the ticket under gi, so
            // PvpModel.MatchmakingTicket must be set before this call.
            var url = MultiplayerConfig.GetUrl(MpCompleteUrl.InitGame);
            var postData = GetPostData();
            var retryData = RetryParametersFactory.GetPlayPollingRetryParameters();

            CurrentPost = PvpDataPoster.Post(url, postData, HandleError, retryData);
        }

        void HandleError(ServerErrorResponseDto serverErrorResponse)
        {
            var gameError = GetError(serverErrorResponse);

            GameStateUpdateHandler.HandleGameInitializationError(gameError, serverErrorResponse);
        }

        /// <summary>
        /// Only InvalidParameter (the ticket, the request's one parameter, names no game) maps to
        /// GameNotFound; every other server error is reported as MessagePollFailure.
        /// </summary>
        GameError GetError(ServerErrorResponseDto serverErrorResponse)
        {
            return serverErrorResponse.ErrorCode == ServerErrorResponseDto.ErrorCodes.InvalidParameter
                ? new GameError(GameErrorCode.GameNotFound)
                : new GameError(GameErrorCode.MessagePollFailure);
        }

        string GetPostData()
        {
            var messageDictionary = MessageFactory.CreateGameMessage();

            return JsonWrapper.Serialize(messageDictionary);
        }

        public virtual void CancelInit()
        {
            CurrentPost.Cancel();
        }
    }
}
