/*
 * Reuses the local draw-card animation factory unchanged for the opponent, adding no members of
 * its own.
 */
namespace BravoNor.Game
{
    public class OpponentDrawCardAnimationFactory : LocalDrawCardAnimationFactory
    {
    }
}
