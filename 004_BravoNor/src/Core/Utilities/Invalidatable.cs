namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Something that caches data and can be told to drop it, so the next read loads it again.
    /// </summary>
    public interface Invalidatable
    {
        void Invalidate();
    }
}
