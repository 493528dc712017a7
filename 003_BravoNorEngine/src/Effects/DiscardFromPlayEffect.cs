namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Removes the target card from the board.
    /// </summary>
    public class DiscardFromPlayEffect : NonBlockingEffect
    {
    }
}
