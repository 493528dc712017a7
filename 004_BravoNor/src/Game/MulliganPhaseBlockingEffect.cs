namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Waits on both players at once while they exchange cards of their opening hands; it is
    /// aimed at no single player and resolves once every player has ended the mulligan.
    /// </summary>
    public class MulliganPhaseBlockingEffect : BlockingEffect
    {
    }
}
