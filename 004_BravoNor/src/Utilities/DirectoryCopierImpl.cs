/*
 * Copies a directory tree through a FileSystem abstraction and logs each step on the "PERSISTENCE"
 * channel. Copy checks that the source is an existing directory and that the target is not a file,
 * then copies everything into a temporary sibling path and moves the finished tree to the target.
 * CopyDirectory creates the target directory, copies its files, then recurses into each
 * subdirectory through CopyDirectoriesInDirectory.
 */
using BravoNor.Engine;
using System;
using System.Collections.Generic;
using System.IO;

namespace BravoNor.Utilities
{
    public class DirectoryCopierImpl : DirectoryCopier
    {
        private readonly ChannelLogger ChannelLogger;

        public DirectoryCopierImpl(ChannelLogger channelLogger = null)
        {
            // Without a logger, a NullLogger is used, so the logging calls need no null checks.
            ChannelLogger = channelLogger ?? new NullLogger();
        }

        public void Copy(string fromPath, string toPath, FileSystem fileSystem)
        {
            ChannelLogger.LogDebug("PERSISTENCE", string.Format("Copy fromPath: '{0}' toPath: '{1}'", fromPath, toPath));
            // Both checks throw ArgumentException before anything is created or copied.
            if (!fileSystem.DirectoryExists(fromPath))
            {
                throw new ArgumentException(string.Format("fromPath not found: '{0}'", fromPath));
            }
            if (fileSystem.FileExists(toPath))
            {
                throw new ArgumentException(string.Format("toPath is a file: '{0}'", toPath));
            }

            // copy into a temporary location first, then move it into place
            string temporaryToPath = GenerateTemporaryToPath(toPath);
            // Everything is copied under toPath plus ".copyInProgress", so "saves/slot" becomes
            // "saves/slot.copyInProgress". The tree is moved to toPath only after every file has
            // been copied.
            CopyDirectory(fromPath, temporaryToPath, fileSystem);
            fileSystem.Move(temporaryToPath, toPath);
        }

        private static string GenerateTemporaryToPath(string toPath)
        {
            return toPath + ".copyInProgress";
        }

        private void CopyDirectory(string fromPath, string toPath, FileSystem fileSystem)
        {
            ChannelLogger.LogDebug("PERSISTENCE", string.Format("Copying directory: '{0}' to: '{1}'", fromPath, toPath));
            ChannelLogger.LogDebug("PERSISTENCE", string.Format("Creating directory: '{0}'", toPath));
            fileSystem.CreateDirectory(toPath);
            // Files come first, then subdirectories. Each subdirectory repeats the same steps, so
            // the recursion goes as deep as the source tree.
            CopyFilesInDirectory(fromPath, toPath, fileSystem);
            CopyDirectoriesInDirectory(fromPath, toPath, fileSystem);
        }

        private void CopyFilesInDirectory(string fromPath, string toPath, FileSystem fileSystem)
        {
            IEnumerable<string> files = fileSystem.EnumerateFiles(fromPath);
            foreach (string file in files)
            {
                if (string.IsNullOrEmpty(file))
                {
                    continue;
                }

                // Only the last segment of the path is kept, so the file lands directly in toPath.
                // Entries where that segment is empty are logged and skipped.
                string fileName = Path.GetFileName(file);
                if (string.IsNullOrEmpty(fileName))
                {
                    ChannelLogger.LogError("PERSISTENCE", string.Format("Could not get file name for path '{0}'", file));
                    continue;
                }

                ChannelLogger.LogDebug("PERSISTENCE", string.Format("Current file to copy: '{0}'", file));
                ChannelLogger.LogDebug("PERSISTENCE", string.Format("Current file name to copy: '{0}'", fileName));
                string targetFile = Path.Combine(toPath, fileName);
                ChannelLogger.LogDebug("PERSISTENCE", string.Format("Copying file: '{0}' to '{1}'", file, targetFile));
                // overwrite is false, so CopyFile is asked not to replace a file that already
                // exists at the target.
                fileSystem.CopyFile(file, targetFile, false);
            }
        }

        private void CopyDirectoriesInDirectory(string fromPath, string toPath, FileSystem fileSystem)
        {
            string[] directories = fileSystem.GetDirectories(fromPath);
            foreach (string directory in directories)
            {
                ChannelLogger.LogDebug("PERSISTENCE", string.Format("Current directory to copy: '{0}'", directory));
                // Example: "data/levels" gives "levels", which is then combined with both fromPath
                // and toPath. A path that ends in a separator gives an empty name and is logged
                // and skipped.
                string directoryName = Path.GetFileName(directory);
                if (string.IsNullOrEmpty(directoryName))
                {
                    ChannelLogger.LogError("PERSISTENCE", string.Format("Could not get directory name for path '{0}'", directory));
                    continue;
                }

                ChannelLogger.LogDebug("PERSISTENCE", string.Format("Current directory name to copy: '{0}'", directoryName));
                string sourceDirectory = Path.Combine(fromPath, directoryName);
                string targetDirectory = Path.Combine(toPath, directoryName);
                CopyDirectory(sourceDirectory, targetDirectory, fileSystem);
            }
        }
    }
}
