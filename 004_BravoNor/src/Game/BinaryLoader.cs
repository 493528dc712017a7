namespace BravoNor.Game
{
    /// <summary>
    /// Loads the raw bytes of a data file by id.
    /// </summary>
    public interface BinaryLoader : IDataResourcerLoader<byte[]>
    {
    }
}
