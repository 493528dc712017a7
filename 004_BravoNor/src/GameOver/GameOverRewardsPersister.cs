/*
 * Takes a game-over request to persist, and returns nothing.
 */
namespace BravoNor.GameOver
{
    public interface GameOverRewardsPersister
    {
        void Persist(GameOverCoordinationRequest request);
    }
}
