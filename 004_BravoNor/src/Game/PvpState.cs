/*
 * PvP match states with explicit values from zero to seven, so each stored number keeps its
 * meaning if members are reordered.
 */
namespace BravoNor.Game
{
    public enum PvpState
    {
        Playing = 0,
        Mulliganing = 1,
        OpponentMulliganing = 2,
        PlayerMulliganing = 3,
        WaitingForOpponentToReconnect = 4,
        OpponentDisconnected = 5,
        GameOver = 6,
        Error = 7,
    };
}
