/*
 * Reads an entire file as text through File.ReadAllText, for IFileReader callers.
 */
using System.IO;

namespace BravoNor.Utilities
{
    public class FileReader : BravoNor.Core.Utilities.IFileReader
    {
        public string ReadFile(string fileName)
        {
            return File.ReadAllText(fileName);
        }
    }
}
