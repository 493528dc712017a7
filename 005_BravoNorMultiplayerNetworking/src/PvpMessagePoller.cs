/*
 * Requests the opponent's messages from the server while the game is not over. Each poll body is
 * the ticket plus the last message id, posted with the play-polling retry settings. The reply goes
 * through PvpDataPoster's response path, and errors are reported as SendPlayPartialError
 * message-poll errors. The current handle is kept so that polls can be cancelled and so that
 * IsFailing can tell whether the request is retrying.
 */
using BravoNor.Core.Serialization;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Config;
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpMessagePoller
    {
        [Inject] public MultiplayerUrlFactory MultiplayerConfig { private get; set; }

        [Inject] public JsonWrapper JsonWrapper { private get; set; }

        [Inject] public PvpGameMessageFactory MessageFactory { private get; set; }

        [Inject] public PvpDataPoster DataPoster { private get; set; }

        [Inject] public GameStateUtils GameStateUtils { private get; set; }

        [Inject] public GameStateUpdateHandler StateUpdateHandler { private get; set; }

        [Inject] public PvpMessageIdProvider MessageIdProvider { private get; set; }

        [Inject] public PvpRetryParametersFactory RetryParametersFactory { private get; set; }

        /// <summary>
        /// Replaced on each poll, so CancelExistingPollRequests cancels only the latest request;
        /// NullCancelable covers the time before the first poll.
        /// </summary>
        Cancelable CurrentHandle = NullCancelable.Instance;

        public virtual void PollForMessages()
        {
            if(ShouldSendRequest())
            {
                SendRequestForMessages();
            }
        }

        public virtual void CancelExistingPollRequests()
        {
            CurrentHandle.Cancel();
        }

        void SendRequestForMessages()
        {
            var url = MultiplayerConfig.GetUrl(MpCompleteUrl.PvPPoll);
            var lastMessageId = MessageIdProvider.GetLastMessageId();
            var headerData = MessageFactory.CreateGameMessage();
            // Example: ticket abc with last id 42 gives gi = abc and l = "42"; the id is sent as a
            // string.
            headerData.Add(PvPDataKey.LastMessageId, lastMessageId.ToString());
            var messageData = JsonWrapper.Serialize(headerData);
            var retryData = RetryParametersFactory.GetPlayPollingRetryParameters();
            CurrentHandle = DataPoster.Post(url, messageData, HandleError, retryData);
        }

        void HandleError(ServerErrorResponseDto response)
        {
            var gameError = new GameError(GameErrorCode.SendPlayPartialError);
            StateUpdateHandler.HandleMessagePollError(gameError, response);
        }

        /// <summary>
        /// When the game is over nothing is sent, and CurrentHandle keeps the previous request's
        /// handle.
        /// </summary>
        bool ShouldSendRequest()
        {
            return !GameStateUtils.IsGameOver();
        }

        public bool IsFailing()
        {
            return CurrentHandle.IsRetrying;
        }
    }
}
