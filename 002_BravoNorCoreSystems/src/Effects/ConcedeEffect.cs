namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// A player gives up the match; the target is the player who concedes.
    /// </summary>
    public class ConcedeEffect : NonBlockingEffect
    {
    }
}
