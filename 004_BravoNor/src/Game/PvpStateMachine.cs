/*
 * Defines the PvP states and events at global scope, and a state machine over them that logs each
 * transition. Event reads the current state before the base class handles the event, so the log
 * shows old state, event and new state.
 */
using System;
using UnityEngine;
using BravoNor.Utilities;
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;
using BravoNor.Core.Utilities;
using BravoNor.Game;

/// <summary>
/// Declared outside the namespace, so they are used without a namespace prefix.
/// </summary>
public enum PvpState
{
    InitializingGame,
    Mulliganing,
    PlayerMulliganing,
    OpponentMulliganing,
    Playing,
    WaitingForOpponentToReconnect,
    OpponentDisconnected,
    GameOver,
    Error
}

public enum PvpEvent
{
    MulliganTimerComplete,
    TurnTimerComplete,
    WaitForOpponentDelayComplete,
    PlayerDisconnected,
    PlayerMulligan,
    OpponentMulligan,
    OpponentTurnTimerComplete,
    TurnEnded,
    TimerWillEnd,
    NewTimerAdded,
    GameEnded,
    StartMulligans,
    ErrorOccurred,
    NetworkConnectivityUpdated
}

namespace BravoNor.Game
{
    public class PvpStateMachine : GenericStateMachine<PvpState, PvpEvent>
    {
        [Inject]
        public ChannelLogger Logger
        {
            private get;
            set;
        }

        public override void Event( PvpEvent stateEvent )
        {
            PvpState oldState = CurrentState;
            base.Event( stateEvent );
            // Example: "PvpStateMachine: Playing, OpponentTurnTimerComplete,
            // WaitingForOpponentToReconnect".
            string message = String.Format( "PvpStateMachine: {0}, {1}, {2}", oldState, stateEvent, CurrentState );
            Logger.LogDebug( "PVP", message );
        }
    }
}
