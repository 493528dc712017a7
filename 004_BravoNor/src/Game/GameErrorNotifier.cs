/*
 * Handles fatal game errors. It shows a generic error dialog with a message key chosen for the
 * error, dispatches GameFailedSignal with the error code, and sends ErrorOccurred to the PVP state
 * machine. When the dialog is dismissed, the player goes back to the landing screen in challenge
 * mode or to the PvpModeSelect screen otherwise. Its collaborators arrive through injected
 * properties, so only an injector-built instance has them set.
 */
using strange.extensions.signal.impl;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.LandingScreen;
using BravoNor.Multiplayer.Networking;
using BravoNor.PVP;

namespace BravoNor.Game
{
    public class GameErrorNotifier {
        public GameErrorNotifier() {
        }

        [Inject]
        public GameErrorMessageFactory MessageFactory { private get; set; }
        [Inject]
        public ShowGenericErrorMessageBoxSignal ErrorDialogSignal { private get; set; }
        [Inject]
        public GameFailedSignal GameFailedSignal { private get; set; }
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }
        [Inject]
        public PvpStateMachine PvpStateMachine { private get; set; }
        [Inject]
        public PvpModel PvpModel { private get; set; }
        
        [Inject]
        public ShowLandingScreenSignal ShowLandingScreenSignal { private get; set; }
        
        /// <summary>
        /// The failure signal and the state machine event are sent right after the dialog is
        /// dispatched, without waiting for the player to dismiss it.
        /// </summary>
        public virtual void NotifyOfFatalError(GameError error) {
            GenericErrorMessageBoxParameters messageBoxParameters = new GenericErrorMessageBoxParameters
            {
                MessageText =  MessageFactory.GetMessageKey(error),
                OnDialogDismissed = OnDialogDismissed
            };

            ErrorDialogSignal.Dispatch(messageBoxParameters);

            GameFailedSignal.Dispatch(error.ErrorCode);
            PvpStateMachine.Event(PvpEvent.ErrorOccurred);
        }

        /// <summary>
        /// Reads PvpModel.Mode when the dialog is dismissed, not when the error was raised.
        /// </summary>
        private void OnDialogDismissed() {
            if (PvpModel.Mode == PvpMode.Challenge) {
                ShowLandingScreenSignal.Dispatch();
            }
            else
            {
                ScreenLoader.PopToScreen("PvpModeSelect");
            }
        }
    }
}
