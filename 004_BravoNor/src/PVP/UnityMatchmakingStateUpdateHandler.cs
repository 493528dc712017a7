/*
 * Reacts to each matchmaking stage by sending a progress metric to the tracker and updating state
 * or signals. Waiting sets IsCurrentlyMatchmaking to true and dispatches the wait signal with the
 * wait time string. A made match clears the flag and dispatches success. The MakeMatch, poll,
 * create-challenge and ImHere errors each log their prefix plus the server response text. They
 * then go through HandleError as ServiceUnreachable, which clears the flag and dispatches a
 * message from the error factory. All dependencies arrive through the constructor and are held in
 * readonly fields.
 */
using BravoNor.Core.Utilities;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Networking;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.CopernicusEvents;

namespace BravoNor.PVP {
    public class UnityMatchmakingStateUpdateHandler : MatchmakingStateUpdateHandler
    {
		private readonly MatchmakingCompleteSignal SuccessSignal;
        private readonly MatchmakingErrorSignal ErrorSignal;
		private readonly MatchMakingWaitingSignal WaitSignal;
		private readonly ChannelLogger Logger;
        private readonly GameErrorMessageFactory ErrorMessageFactory;
		private readonly PvPMatchProgressTracker MatchProgressTracker;
		private readonly PvpModel PvpModel;
        /// <summary>
        /// The [Construct] attribute marks the constructor the injector uses; the dependencies are
        /// fixed for the handler's lifetime.
        /// </summary>
        [Construct]
		public UnityMatchmakingStateUpdateHandler(
			MatchmakingCompleteSignal successSignal, 
			MatchmakingErrorSignal errorSignal, 
			MatchMakingWaitingSignal waitSignal,
			ChannelLogger logger,
            GameErrorMessageFactory errorMessageFactory,
            PvPMatchProgressTracker pvpMatchProgressTracker,
            PvpModel pvpModel)
        {
            SuccessSignal = successSignal;
            ErrorSignal = errorSignal;
            WaitSignal = waitSignal;
            Logger = logger;
            ErrorMessageFactory = errorMessageFactory;
			MatchProgressTracker = pvpMatchProgressTracker;
			PvpModel = pvpModel;
		}

        public void HandleWaitingForMatch(string timeToWait)
        {
            MatchProgressTracker.Send(PvPMatchProgressMetricsEvent.MatchPollingStart);
			PvpModel.IsCurrentlyMatchmaking = true;
            WaitSignal.Dispatch(timeToWait);
        }

		public void HandleMatchMade()
        {
			MatchProgressTracker.Send(PvPMatchProgressMetricsEvent.MatchMade);
			PvpModel.IsCurrentlyMatchmaking = false;
			SuccessSignal.Dispatch();
        }

		public void HandleMakeMatchError(ServerErrorResponseDto response)
        {
			MatchProgressTracker.Send(PvPMatchProgressMetricsEvent.MatchMakingError);
			SendMatchmakingErrorNotification("MakeMatch error: ", response);
        }

		public void HandleMatchPollingError(ServerErrorResponseDto response)
        {
			MatchProgressTracker.Send(PvPMatchProgressMetricsEvent.MatchPollingError);
			SendMatchmakingErrorNotification("MatchPoll error: ", response);
        }

		public void HandleCreateChallengeError(ServerErrorResponseDto response)
        {
			MatchProgressTracker.Send(PvPMatchProgressMetricsEvent.CreateChallengeError);
			SendMatchmakingErrorNotification("CreateChallenge error: ", response);
        }

		/// <summary>
		/// Only the metric is sent; the matchmaking flag and signals are left unchanged.
		/// </summary>
		public void HandleImHereStart()
        {
			MatchProgressTracker.Send(PvPMatchProgressMetricsEvent.ImHereStart);
        }

		public void HandleImHereError(ServerErrorResponseDto response)
        {
			MatchProgressTracker.Send(PvPMatchProgressMetricsEvent.ImHereError);
			SendMatchmakingErrorNotification("ImHere error: ", response);
        }
        
        /// <summary>
        /// Every error path ends here, so the flag is cleared on any error, including direct calls
        /// with a GameError.
        /// </summary>
        public void HandleError(GameError error)
        {
            PvpModel.IsCurrentlyMatchmaking = false;
            string errorMessage = ErrorMessageFactory.GetMessage(error);
            ErrorSignal.Dispatch(errorMessage);
        }

		private void SendMatchmakingErrorNotification(string errorPrefix, ServerErrorResponseDto response)
		{
			// A null response throws NullReferenceException here, before the log line or
			// HandleError.
			string responseString = response.ToString();
			Logger.LogError("PVP", errorPrefix + responseString);
			// Every server error response maps to ServiceUnreachable, whatever its content; the
			// response itself is only logged.
			GameError error = new GameError(GameErrorCode.ServiceUnreachable);
			HandleError(error);
		}
    }
}
