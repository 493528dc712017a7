namespace BravoNor.Game
{
    /// <summary>
    /// Loads the text of a local data file by id (beside StringLoader, which reads resources).
    /// </summary>
    public interface StringReaderLoader : IDataResourcerLoader<string>
    {
    }
}
