/*
 * Lists match-making progress steps with explicit int values 0 to 13; the int base is the default
 * anyway. Start and error steps sit next to each other, such as ImHereStart = 8 and ImHereError =
 * 9.
 */
namespace BravoNor.CopernicusEvents
{
    public enum PvPMatchProgressMetricsEvent : int
    {
        MatchMakingStart = 0,
        MatchMakingCancel = 1,
        MatchPollingStart = 2,
        MatchPollingError = 3,
        CreateChallengeStart = 4,
        CreateChallengeError = 5,
        MatchMade = 6,
        MatchMakingError = 7,
        ImHereStart = 8,
        ImHereError = 9,
        InitGameStart = 10,
        InitGameError = 11,
        PreGame = 12,
        InGame = 13,
    }
}
