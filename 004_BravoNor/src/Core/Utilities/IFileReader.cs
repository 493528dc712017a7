namespace BravoNor.Core.Utilities
{
    public interface IFileReader
    {
        /// <summary>
        /// Returns the whole file as one string; where fileName resolves is implementation-defined.
        /// </summary>
        string ReadFile(string fileName);
    }
}
