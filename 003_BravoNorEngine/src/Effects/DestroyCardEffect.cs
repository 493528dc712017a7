namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Destroys the target card.
    /// </summary>
    public class DestroyCardEffect : NonBlockingEffect
    {
    }
}
