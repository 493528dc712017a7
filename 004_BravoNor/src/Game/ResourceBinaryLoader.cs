/*
 * Loads a file's bytes by id through FileSystem, returning null when the file does not exist
 * instead of attempting the read.
 */
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class ResourceBinaryLoader : IDataResourcerLoader<byte[]>, BinaryLoader
    {
        [Inject]
        public FileSystem FileSystem { private get; set; }
        public byte[] Load(string id)
        {
            return !FileSystem.FileExists(id) ? null : FileSystem.LoadFileBinary(id);
        }
    }
}
