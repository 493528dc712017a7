namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Gives the target one more attack.
    /// </summary>
    public class ExtraAttackEffect : NonBlockingEffect
    {
    }
}
