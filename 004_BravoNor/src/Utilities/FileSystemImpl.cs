using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace BravoNor.Utilities
{
    /* hello reader, this class is excluded from code coverage via ExcludeFromCodeCoverage in order to avoid useless test coverage (mocking IO would not help us find any bug)
       and also because there's no straight forward way to exclude a single method, and we don't want to exclude the whole class */
    [ExcludeFromCodeCoverage]
    public class FileSystemImpl : FileSystem
    {
        /// <summary>
        /// Each call returns a new stateless wrapper.
        /// </summary>
        public static FileSystem GetInstance()
        {
            return new FileSystemImpl ();
        }

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public string LoadFile(string path)
        {
            return File.ReadAllText(path);
        }

        public byte[] LoadFileBinary(string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// Throws if the file does not exist, because FileInfo.IsReadOnly sets attributes on disk.
        /// </summary>
        public void SetIsReadOnly(string path, bool isReadOnly)
        {
            var fileInfo = new FileInfo (path);
            fileInfo.IsReadOnly = isReadOnly;
        }

        public void WriteAllTextToFile(string path, string contents)
        {
            // Overwrites or creates; the parent directory must exist.
            File.WriteAllText(path, contents);
        }

        public void WriteAllBytesToFile(string path, byte[] data)
        {
            File.WriteAllBytes(path, data);
        }

        public void CopyFile(string fromPath, string toPath, bool overwrite)
        {
            File.Copy(fromPath, toPath, overwrite);
        }

        public void Move(string fromPath, string toPath)
        {
            // Fails if the destination already exists.
            File.Move (fromPath, toPath);
        }

        public bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        public void CreateDirectory(string path)
        {
            // Creates missing parents too and does nothing if the directory already exists.
            Directory.CreateDirectory(path);
        }

        public string GetDirectoryForFile(string path)
        {
            // Returns null for a root path.
            return Path.GetDirectoryName(path);
        }

        public string[] GetDirectories(string path)
        {
            return Directory.GetDirectories(path);
        }

        public void DeleteFile(string path)
        {
            File.Delete (path);
        }

        /// <summary>
        /// Returns the full array eagerly despite the name; only files at the top level, not
        /// subfolders.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> EnumerateFiles (string path)
        {
            return Directory.GetFiles(path);
        }

        /// <summary>
        /// The caller owns the reader and writer and must dispose them.
        /// </summary>
        public TextReader CreateFileReader(string path)
        {
            return new StreamReader(path);
        }

        public TextWriter CreateFileWriter(string path)
        {
            return new StreamWriter(path);
        }
    }
}
