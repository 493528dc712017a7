/*
 * Lists end-of-game outcomes with explicit values 0 to 8. Won is 0, so it is also the value an
 * uninitialized field holds.
 */
namespace BravoNor.CopernicusEvents
{
    public enum CopernicusGameplayEndOfGameState
    {
        Won = 0,
        PlayerConceded = 1,
        Lost = 2,
        ServerError = 3,
        NetworkError = 4,
        OpponentConceded = 5,
        OpponentDisconnected = 6,
        QuitApp = 7,
        PlayerInactivity = 8
    }
}
