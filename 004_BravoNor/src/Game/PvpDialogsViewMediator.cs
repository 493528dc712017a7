/*
 * Connects PvP signals to the dialogs view. On register it listens for the disconnect timer
 * starting, the opponent being disconnected, the hide request and the view's quit button; on
 * remove it drops the same four listeners. Quitting hides the dialogs and dispatches
 * ConcedeSignal.
 */
using strange.extensions.mediation.impl;
using BravoNor.CopernicusEvents;

namespace BravoNor.Game
{
    public class PvpDialogsViewMediator : Mediator
    {

        [Inject]
        public PvpDialogsView View
        {
            private get;
            set;
        }

        [Inject]
        public OpponentDisconnectTimerStartSignal OpponentDisconnectTimerStartSignal
        {
            private get;
            set;
        }

        [Inject]
        public OpponentDisconnectedSignal OpponentDisconnectedSignal
        {
            private get;
            set;
        }

        [Inject]
        public HidePvpDialogsSignal HideDialogsSignal
        {
            private get;
            set;
        }

        [Inject]
        public TurnTimerConfigService TurnTimerConfigService
        {
            private get;
            set;
        }

        [Inject]
        public ConcedeForOpponentSignal ConcedeSignal
        {
            private get;
            set;
        }

        public override void OnRegister()
        {
            OpponentDisconnectTimerStartSignal.AddListener( HandleOpponentDisconnectTimerStarted );
            OpponentDisconnectedSignal.AddListener( HandleOpponentDisconnected );
            HideDialogsSignal.AddListener( HandleHideDialogs );
            // PressQuitSignal is the disconnected dialog's close signal, so closing that dialog
            // counts as quitting.
            View.PressQuitSignal.AddListener( HandlePressedQuit );
        }

        public override void OnRemove()
        {
            OpponentDisconnectTimerStartSignal.RemoveListener( HandleOpponentDisconnectTimerStarted );
            OpponentDisconnectedSignal.RemoveListener( HandleOpponentDisconnected );
            HideDialogsSignal.RemoveListener( HandleHideDialogs );
            View.PressQuitSignal.RemoveListener( HandlePressedQuit );
        }

        private void HandleOpponentDisconnected()
        {
            // Reached through OpponentDisconnectedSignal, which PvpStateChangeHandler dispatches
            // when the server is reachable but the opponent is not.
            View.ShowOpponentDisconnectedDialog();
        }

        private void HandleOpponentDisconnectTimerStarted()
        {
            var turnTimerConfig = TurnTimerConfigService.GetConfig();
            // Integer division of the configured spinner delay by 1000, so 2500 becomes 2 and
            // anything under 1000 becomes 0.
            long delaySeconds = turnTimerConfig.WaitForOpponentSpinnerDelay / 1000;

            View.ShowWaitingForOpponentToReconnectDialog( delaySeconds );
        }

        private void HandleHideDialogs()
        {
            View.HideAllDialogs();
        }

        private void HandlePressedQuit()
        {
            View.HideAllDialogs();
            ConcedeSignal.Dispatch();
        }
    }
}
