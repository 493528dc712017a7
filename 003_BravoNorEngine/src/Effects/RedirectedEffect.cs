namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Marks an effect that was sent on from its first target to another one.
    /// </summary>
    public interface RedirectedEffect
    {
    }
}
