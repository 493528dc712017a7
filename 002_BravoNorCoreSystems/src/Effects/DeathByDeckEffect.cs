namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// A player loses by drawing from a deck with no card left to draw.
    /// </summary>
    public class DeathByDeckEffect : NonBlockingEffect
    {
    }
}
