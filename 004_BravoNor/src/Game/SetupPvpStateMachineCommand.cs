/*
 * Registers the PvP state machine transitions at game start, pairing each state and event with a
 * target state and a PvpStateChangeHandler method. Mulliganing splits into waiting on either side.
 * The mulligan timer or the opponent's turn timer running out starts the reconnect wait. That wait
 * returns to Playing on turn, mulligan or timer events, and otherwise moves to
 * OpponentDisconnected. GameEnded and ErrorOccurred are global and stop everything.
 */
using strange.extensions.command.impl;
using UnityEngine;
using UnityEngine.UI;
using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.Core.Data;
using BravoNor.Multiplayer.Networking;
using BravoNor.UI;
using BravoNor.Engine;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class SetupPvpStateMachineCommand : HeroesCommand
	{
        [Inject]
        public PvpStateMachine StateMachine
        {
            private get;
            set;
        }

        [Inject]
        public PvpStateChangeHandler StateChangeHandler
        {
            private get;
            set;
        }

        /// <summary>
        /// Only registers handlers; it neither sets a starting state nor fires an event.
        /// </summary>
        public override void Execute()
        {
            AddMulliganingTransitions();
            AddOpponentMulliganingTransitions();
            AddPlayerMulliganingTransitions();
            AddWaitingForOpponentToReconnectTransitions();
            AddOpponentDisconnectedTransitions();
            AddPlayingTransitions();
            AddGameOverTransitions();
            AddErrorTransitions();
        }

        private void AddMulliganingTransitions()
        {
            // The timer ran out while both sides still had to mulligan, so the reconnect delay
            // starts.
            StateMachine.AddEventHandler( PvpState.Mulliganing, PvpEvent.MulliganTimerComplete, PvpState.WaitingForOpponentToReconnect, StateChangeHandler.StartDelayForOpponentReconnect );
            // The player mulliganed first, so the machine waits on the opponent and shows the
            // waiting view.
            StateMachine.AddEventHandler( PvpState.Mulliganing, PvpEvent.PlayerMulligan,        PvpState.OpponentMulliganing,         StateChangeHandler.StartWaitingForOpponentToMulligan );
            // The opponent mulliganed first; moving to PlayerMulliganing resets connectivity and
            // hides the dialogs and waiting view.
            StateMachine.AddEventHandler( PvpState.Mulliganing, PvpEvent.OpponentMulligan,      PvpState.PlayerMulliganing,           StateChangeHandler.ResumeNormalPlay );
        }

        private void AddOpponentMulliganingTransitions()
        {
            StateMachine.AddEventHandler( PvpState.OpponentMulliganing, PvpEvent.OpponentMulligan,      PvpState.Playing,                     StateChangeHandler.ResumeNormalPlay );
            StateMachine.AddEventHandler( PvpState.OpponentMulliganing, PvpEvent.MulliganTimerComplete, PvpState.WaitingForOpponentToReconnect, StateChangeHandler.StartDelayForOpponentReconnect );
        }

        private void AddPlayerMulliganingTransitions()
        {
            StateMachine.AddEventHandler( PvpState.PlayerMulliganing, PvpEvent.PlayerMulligan,        PvpState.Playing, StateChangeHandler.ResumeNormalPlay );
            // Once the opponent is done, either the player's mulligan or the timer running out
            // leads to Playing.
            StateMachine.AddEventHandler( PvpState.PlayerMulliganing, PvpEvent.MulliganTimerComplete, PvpState.Playing, StateChangeHandler.ResumeNormalPlay );
        }

        private void AddWaitingForOpponentToReconnectTransitions()
        {
            // Any of these four events during the wait returns to Playing and resets the
            // disconnect UI.
            StateMachine.AddEventHandler( PvpState.WaitingForOpponentToReconnect, PvpEvent.TurnEnded,                PvpState.Playing, StateChangeHandler.ResumeNormalPlay );
            StateMachine.AddEventHandler( PvpState.WaitingForOpponentToReconnect, PvpEvent.OpponentMulligan,        PvpState.Playing, StateChangeHandler.ResumeNormalPlay );
            StateMachine.AddEventHandler( PvpState.WaitingForOpponentToReconnect, PvpEvent.NewTimerAdded,           PvpState.Playing, StateChangeHandler.ResumeNormalPlay );
            StateMachine.AddEventHandler( PvpState.WaitingForOpponentToReconnect, PvpEvent.TimerWillEnd,            PvpState.Playing, StateChangeHandler.ResumeNormalPlay );
            // The delay ran out with none of them arriving; ShowOpponentDisconnected then decides
            // whether the opponent or the player lost the connection.
            StateMachine.AddEventHandler( PvpState.WaitingForOpponentToReconnect, PvpEvent.WaitForOpponentDelayComplete, PvpState.OpponentDisconnected, StateChangeHandler.ShowOpponentDisconnected );
        }

        private void AddOpponentDisconnectedTransitions()
        {
            // Same four recovery events as the wait state; WaitForOpponentDelayComplete is not
            // registered here.
            StateMachine.AddEventHandler( PvpState.OpponentDisconnected, PvpEvent.TurnEnded,           PvpState.Playing, StateChangeHandler.ResumeNormalPlay );
            StateMachine.AddEventHandler( PvpState.OpponentDisconnected, PvpEvent.NewTimerAdded,      PvpState.Playing, StateChangeHandler.ResumeNormalPlay );
            StateMachine.AddEventHandler( PvpState.OpponentDisconnected, PvpEvent.TimerWillEnd,       PvpState.Playing, StateChangeHandler.ResumeNormalPlay );
            StateMachine.AddEventHandler( PvpState.OpponentDisconnected, PvpEvent.OpponentMulligan,   PvpState.Playing, StateChangeHandler.ResumeNormalPlay );
        }

        private void AddPlayingTransitions()
        {
            // Playing to Mulliganing changes state only; NullHandler does nothing.
            StateMachine.AddEventHandler( PvpState.Playing, PvpEvent.StartMulligans, PvpState.Mulliganing, StateChangeHandler.NullHandler );
            // The opponent's turn timer expiring is treated as a possible disconnect and starts
            // the reconnect delay.
            StateMachine.AddEventHandler( PvpState.Playing, PvpEvent.OpponentTurnTimerComplete, PvpState.WaitingForOpponentToReconnect, StateChangeHandler.StartDelayForOpponentReconnect );
        }

        private void AddGameOverTransitions()
        {
            // Global: GameEnded from any state goes to GameOver and clears timers and dialogs.
            StateMachine.AddGlobalEventHandler( PvpEvent.GameEnded, PvpState.GameOver, StateChangeHandler.StopEverything );
        }

        private void AddErrorTransitions()
        {
            StateMachine.AddGlobalEventHandler( PvpEvent.ErrorOccurred, PvpState.Error, StateChangeHandler.StopEverything );
            // From Error, GameEnded also has a state-specific handler to Playing, next to the
            // global GameEnded to GameOver; both run StopEverything.
            StateMachine.AddEventHandler( PvpState.Error, PvpEvent.GameEnded, PvpState.Playing, StateChangeHandler.StopEverything );

        }
    }
}
