namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Why a match could not be made, started or carried on.
    /// </summary>
    public enum GameErrorCode
    {
        UnknownError,
        ServiceUnreachable,
        MatchmakingError,
        Matchmaking_Network,
        Matchmaking_Server,
        GameNotFound,
        GameInit_Network,
        GameInit_Server,
        MessagePollFailure,
        SendPlayPartialError,
        Pvp_Network,
        PlayerDisconnected
    }
}
