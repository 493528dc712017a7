namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Moves the source card to the target lane.
    /// </summary>
    public class MoveCardToLanesEffect : NonBlockingEffect
    {
    }
}
