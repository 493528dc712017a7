/*
 * Carries out the side effects of PvP state transitions; SetupPvpStateMachineCommand registers its
 * public methods as handlers. It starts the opponent reconnect timer and shows or hides the
 * mulligan waiting view. When the reconnect wait runs out, it decides whose connection failed. If
 * messages still arrive and the network reports OK, the opponent is marked disconnected and a
 * signal shows the dialog; otherwise a player disconnect error is raised. Resuming and stopping
 * share one reset of timer, dialogs and mulligan view.
 */
using UnityEngine;
using UnityEngine.UI;
using BravoNor.Multiplayer.Networking;
using BravoNor.Core.Services;
using BravoNor.UI;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.CopernicusEvents;

namespace BravoNor.Game
{
    public class PvpStateChangeHandler
    {
        [Inject]
        public OpponentDisconnectTimerRunner OpponentDisconnectTimerRunner
        {
            private get;
            set;
        }

        [Inject]
        public OpponentDisconnectedSignal OpponetDisconnectedSignal
        {
            private get;
            set;
        }

        [Inject]
        public HidePvpDialogsSignal HidePvpDialogsSignal
        {
            private get;
            set;
        }

        [Inject]
        public WaitingOnMulligansViewController WaitingOnMulligansView
        {
            private get;
            set;
        }

        [Inject]
        public TurnTimerStack TurnTimers
        {
            private get;
            set;
        }

        [Inject]
        public PvpModel PvpModel
        {
            private get;
            set;
        }

        [Inject]
        public PvpMessagePoller MessagePoller
        {
            private get;
            set;
        }

        [Inject]
        public GameStateUpdateHandler GameStateUpdateHandler
        {
            private get;
            set;
        }

        [Inject]
        public NimbleNetwork Network
        {
            private get;
            set;
        }

        [Inject]
        public ChannelLogger Logger
        {
            private get;
            set;
        }

        public void StartDelayForOpponentReconnect()
        {
            OpponentDisconnectTimerRunner.StartTimer();
        }


        public void StartWaitingForOpponentToMulligan()
        {
            WaitingOnMulligansView.Show();
        }

        /// <summary>
        /// Called when the reconnect delay runs out; the mulligan waiting view is hidden whichever
        /// side is blamed.
        /// </summary>
        public void ShowOpponentDisconnected()
        {
            if ( CanReachServer() )
            {
                HandleOpponentDisconnected();
            }
            else
            {
                HandlePlayerDisconnected();
            }

            WaitingOnMulligansView.Hide();
        }

        /// <summary>
        /// Both checks must pass. A failing message poller, or any network status other than
        /// STATUS_OK, counts as unreachable. If the poller is failing, the network status is not
        /// queried or logged.
        /// </summary>
        private bool CanReachServer()
        {
            if ( !IsReceivingMessages() ) { return false; }
            if ( IsDisconnected() ) { return false; }

            return true;
        }

        private bool IsReceivingMessages()
        {
            bool failing = MessagePoller.IsFailing();
            Logger.LogDebug( "PVP", "Message Poller Is Failing: " + failing );

            return !failing;
        }

        private bool IsDisconnected()
        {
            var status = Network.GetNetworkStatus();
            Logger.LogDebug( "PVP", "Network Status: " + status );

            return status != NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK;
        }

        private void HandleOpponentDisconnected()
        {
            PvpModel.OpponentConnectivity = Connectivity.OpponentDisconnected;
            OpponetDisconnectedSignal.Dispatch();
        }

        /// <summary>
        /// Connectivity is set to NeitherDisconnected because the opponent is not blamed. The error
        /// goes through the same path as a failed message poll, with an Unknown server error code.
        /// </summary>
        private void HandlePlayerDisconnected()
        {
            PvpModel.OpponentConnectivity = Connectivity.NeitherDisconnected;
            var gameError = new GameError( GameErrorCode.PlayerDisconnected );
            var errorCode = ServerErrorResponseDto.ErrorCodes.Unknown;
            var errorResponse = new ServerErrorResponseDto()
            {
                ErrorDetail = "Player Disconnected",
                ErrorCode = errorCode
            };
            GameStateUpdateHandler.HandleMessagePollError( gameError, errorResponse );
        }

        public void ResumeNormalPlay()
        {
            PvpModel.OpponentConnectivity = Connectivity.NeitherDisconnected;
            ReturnViewToNormalState();
        }

        /// <summary>
        /// Shared by resume and stop: it stops the disconnect timer, has the mediator hide both
        /// dialogs, and hides the mulligan waiting view.
        /// </summary>
        private void ReturnViewToNormalState()
        {
            OpponentDisconnectTimerRunner.StopTimer();
            HidePvpDialogsSignal.Dispatch();
            WaitingOnMulligansView.Hide();
        }

        public void StopEverything()
        {
            ReturnViewToNormalState();
            // Ending also clears the turn timer stack, which resuming play leaves alone.
            TurnTimers.Clear();
        }

        /// <summary>
        /// Used for transitions that change state with no side effect.
        /// </summary>
        public void NullHandler() { }
    }
}
