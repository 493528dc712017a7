namespace BravoNor.Game
{
    /// <summary>
    /// Inputs for a PvP match: mulligan starts, timers, turn end, errors and game end.
    /// </summary>
    public enum PvpEvent
    {
        StartMulligans,
        StartGame,
        OpponentMulligan,
        PlayerMulligan,
        MulliganTimerComplete,
        WaitForOpponentDelayComplete,
        TurnEnded,
        OpponentTurnTimerComplete,
        GameEnded,
        ErrorOccurred,
        NewTimerAdded,
        TimerWillEnd

    };
}
