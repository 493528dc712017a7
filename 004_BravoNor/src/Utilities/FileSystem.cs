/*
 * Wraps file and directory operations behind one interface, so code reads, writes, copies, moves,
 * deletes and lists files without calling the file system directly. Both text and binary reads and
 * writes are covered, along with streaming text readers and writers.
 */
namespace BravoNor.Utilities
{
    using System.Collections.Generic;
    using System.IO;

    public interface FileSystem
    {
        bool FileExists(string path);
        string LoadFile(string path);
        byte[] LoadFileBinary(string path);
        void SetIsReadOnly(string path, bool isReadOnly);
        void WriteAllTextToFile(string path, string contents);
        void WriteAllBytesToFile(string path, byte[] data);
        /// <summary>
        /// The overwrite flag decides whether an existing file at the destination may be replaced.
        /// </summary>
        void CopyFile(string fromPath, string toPath, bool overwrite);
        void Move(string fromPath, string toPath);
        bool DirectoryExists(string path);
        void CreateDirectory(string path);
        void DeleteFile(string path);
        /// <summary>
        /// Returns a lazily enumerable sequence, whereas GetDirectories returns an array.
        /// </summary>
        IEnumerable<string> EnumerateFiles(string path);
        string[] GetDirectories(string path);
        string GetDirectoryForFile(string path);
        /// <summary>
        /// TextReader and TextWriter are IDisposable, so callers should dispose what these two
        /// methods return.
        /// </summary>
        TextReader CreateFileReader(string path);
        TextWriter CreateFileWriter(string path);
    }
}
