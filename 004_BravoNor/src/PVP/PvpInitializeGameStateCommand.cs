/*
 * Runs PvP game initialization as a retained command that stays open until an outcome arrives. It
 * reports the start to the match progress tracker, subscribes to the success signal, the failure
 * signal and the app-focus signal, and then starts the initializer. Success marks the game as
 * Playing and releases the command. Failure, or regaining focus after too long away, records the
 * error, dispatches GameReadySignal and fails the command. Each outcome path first removes all
 * three listeners, so only the first outcome to arrive is handled.
 */
using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.PVP
{
    public class PvpInitializeGameStateCommand : TimedCommand
    {
        [Inject]
        public PvpGameInitializer GameInitializer { private get; set; }

        [Inject]
        public PvpGameInitSuccessSignal PvpGameInitSuccessSignal { private get; set; }

        [Inject]
        public PvpGameInitFailureSignal PvpGameInitFailureSignal { private get; set; }

        [Inject]
        public GameReadySignal GameReadySignal { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public PvPMatchProgressTracker PvPMatchProgressTracker { private get; set; }

        [Inject]
        public AppGainedFocusSignal GainedFocusSignal { private get; set; }

        [Inject]
        public InactiveTimeThresholdDecider InactiveTimeThresholdDecider { private get; set; }

        protected override void OnExecute()
        {
            // Retain first and subscribe before InitializeGame, so even a success or failure
            // dispatched while InitializeGame is still running reaches the handlers.
            Retain();
            PvPMatchProgressTracker.Send(PvPMatchProgressMetricsEvent.InitGameStart);
            PvpGameInitSuccessSignal.AddListener(HandeGameInitSuccess);
            PvpGameInitFailureSignal.AddListener(HandleGameInitFailed);
            GainedFocusSignal.AddListener(HandleGainedFocus);
            GameInitializer.InitializeGame();
        }

        /// <summary>
        /// Runs when the app regains focus; timeInactive is checked against the threshold decider
        /// and shorter absences are ignored.
        /// </summary>
        private void HandleGainedFocus(float timeInactive)
        {
            if (InactiveTimeThresholdDecider.HasExceededThreshold(timeInactive))
            {
                GameInitializer.CancelInit();
                // Cancelling alone would leave the command retained with no outcome, so it is
                // routed through the failure path with a default GameError value.
                HandleGameInitFailed(default(GameError));
            }
        }

        /// <summary>
        /// The error state is set before GameReadySignal is dispatched, so anything reacting to
        /// that signal sees the error.
        /// </summary>
        private void HandleGameInitFailed(GameError error)
        {
            PvPMatchProgressTracker.Send(PvPMatchProgressMetricsEvent.InitGameError);
            RemoveListeners();
            GameModel.SetErrorState(error);
            GameReadySignal.Dispatch();
            Fail();
        }

        /// <summary>
        /// Public because it is registered as the success listener; it sets Playing before Release
        /// so the state is in place when the command finishes.
        /// </summary>
        public void HandeGameInitSuccess()
        {
            PvPMatchProgressTracker.Send(PvPMatchProgressMetricsEvent.PreGame);
            RemoveListeners();
            GameModel.GameState = GameState.Playing;
            Release();
        }

        /// <summary>
        /// Removes all three subscriptions so that a late success, failure or focus event cannot
        /// run a second outcome on a finished command.
        /// </summary>
        private void RemoveListeners()
        {
            GainedFocusSignal.RemoveListener(HandleGainedFocus);
            PvpGameInitSuccessSignal.RemoveListener(HandeGameInitSuccess);
            PvpGameInitFailureSignal.RemoveListener(HandleGameInitFailed);
        }
    }
}
