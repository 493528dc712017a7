/*
 * Turns game-networking callbacks into signals, logs and fatal-error handling. Init success and
 * state updates are plain signal dispatches. An init error logs, dispatches the init-failure
 * signal and forwards the server error response. Send-play and poll errors log, forward the
 * response and go through HandleFatalError. A service failure becomes an UnknownError fatal error,
 * and a duplicate play logs a warning and dispatches a signal. HandleFatalError sets
 * GameState.Error and notifies only when the game is not over and not already in Error.
 */
using UnityEngine;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Game;
using BravoNor.Multiplayer.Networking;
using IxlaRia;
using BravoNor.Audio;
using BravoNor.Core;
using BravoNor.Engine.Dtos;

namespace BravoNor.PVP {
    public class UnityGameStateUpdateHandler : GameStateUpdateHandler
    {
        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public PvpGameInitSuccessSignal PvpGameInitSuccessSignal { private get; set; }

        [Inject]
        public GameStateUpdatedSignal GameStateUpdatedSignal { private get; set; }

        [Inject]
        public PvpGameInitFailureSignal GameInitFailureSignal { private get; set; }

        [Inject]
        public DuplicatePlayReceivedSignal DuplicatePlayReceivedSignal { private get; set; }
        
        [Inject]
        public GameErrorNotifier ErrorNotifier { private get; set; }
        
        [Inject]
        public GameModel GameModel { private get; set; }
        
        [Inject]
        public GameStateUtils GameStateUtils { private get; set; }

        [Inject]
        public SendCopernicusPvpRetrySignal SendCopernicusServerErrorState { private get; set; }

        public void HandleGameInitialized()
        {
            PvpGameInitSuccessSignal.Dispatch();
        }

        public void HandleGameStateUpdated()
        {
            GameStateUpdatedSignal.Dispatch();
        }

        public void HandleGameInitializationError(GameError error, ServerErrorResponseDto serverErrorResponseDto)
        {
            Logger.LogError("PVP", "Game Init Error: " + error);
            // Init errors do not go through HandleFatalError, so GameModel.GameState is not set to
            // Error on this path.
            GameInitFailureSignal.Dispatch(error);
            SendCopernicusServerErrorState.Dispatch(serverErrorResponseDto);
        }

		public void HandleSendPlayError(GameError error, ServerErrorResponseDto serverErrorResponseDto)
		{
			Logger.LogError("PVP", "Game Play Error: " + error);
			SendCopernicusServerErrorState.Dispatch(serverErrorResponseDto);
			// Here the server response is forwarded before the fatal-error handling; the
			// poll-error path below does it in the opposite order.
			HandleFatalError(error);
		}

		public void HandleMessagePollError(GameError error, ServerErrorResponseDto serverErrorResponseDto)
		{
			Logger.LogError("PVP", "Pvp Poll Error: " + error);
			HandleFatalError(error);
			SendCopernicusServerErrorState.Dispatch(serverErrorResponseDto);
		}

        public void HandleFailure(ServiceFailure reason)
        {
            Logger.LogError("PVP", "HORRIBLE FAILURE " + reason);
            // The failure reason is only logged; the error passed on always has the UnknownError
            // code.
            GameError error = new GameError(GameErrorCode.UnknownError);
            HandleFatalError(error);
        }

		public void HandleDuplicatePlayReceived()
		{
			Logger.LogWarning("PVP","Duplicate Play Received");
			DuplicatePlayReceivedSignal.Dispatch();
		}

        void HandleFatalError(GameError error)
        {
            // Only the first fatal error is notified. For example, a poll error after a send-play
            // error finds GameState already set to Error and is dropped. Errors after game over
            // are dropped too.
            if (ShouldSendErrorNotification())
            {
                // The state is set before notifying, so any HandleFatalError call made during the
                // notification finds Error and returns without notifying again.
                GameModel.GameState = GameState.Error;
                ErrorNotifier.NotifyOfFatalError(error);
            }
        }

        bool ShouldSendErrorNotification()
        {
            return !(GameStateUtils.IsGameOver() || GameState.Error == GameModel.GameState);
        }
    }
}
