namespace BravoNor.Multiplayer.Config
{
    /// <summary>
    /// Endpoints of the matchmaking and PvP server; MultiplayerUrlFactory.Paths holds their paths.
    /// </summary>
    public enum MpCompleteUrl
    {
        MatchMaking,
        MatchPoll,
        ImHere,
        CreateChallenge,
        InitGame,
        PvPPlay,
        PvPPoll,
        VictoryProcessing,
        GetStatsSummary
    }
}
