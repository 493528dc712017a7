/*
 * Horizontal anchor for one-time effects: the played position or the middle of the screen.
 */
namespace BravoNor.Game
{
    public enum OneTimeEffectAnchorTypeX
    {
        PlayedPosition,
        MiddleScreenPosition,
    }
}
