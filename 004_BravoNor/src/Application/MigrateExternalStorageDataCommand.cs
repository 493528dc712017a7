/*
 * Copies persisted data from the external storage path into the internal one: the PlayerData
 * directory, one fixed metrics file, and every file whose name starts with "Swrve_". An item is
 * copied only when the internal copy is absent, the external one exists and the two paths differ,
 * so this code never overwrites existing internal data. Everything runs synchronously inside
 * Execute. Each copy catches and logs its own exception, so one failed item does not stop the
 * others. Decisions are logged on the PERSISTENCE channel.
 */
using System;
using System.IO;
using BravoNor.Utilities;

namespace BravoNor.Application
{
    public class MigrateExternalStorageDataCommand : HeroesCommand
    {
        private const string COPERNICUS_FILE_NAME = "copernicus_metrics_data_v1";

        [Inject]
        public FilePaths FilePaths { private get; set; }
        [Inject]
        public FileSystem FileSystem { private get; set; }

        public override void Execute()
        {
            Migrate();
        }

        private void Migrate()
        {
            // The three storage roots are logged first so the decisions that follow can be read
            // against them.
            Log(string.Format("External storage path: {0}", FilePaths.ExternalDataPath));
            Log(string.Format("Internal storage dir: {0}", FilePaths.InternalDataPath));
            Log(string.Format("Persistent storage dir: {0}", FilePaths.PersistentDataPath));

            MigratePlayerData();
            MigrateCopernicusData();
            MigrateSwrveData();
        }

        private void MigratePlayerData()
        {
            // The internal directory is checked first, so if it already exists, from an earlier
            // migration or otherwise, this step does nothing.
            var internalPlayerDataPath = Path.Combine(FilePaths.InternalDataPath, "PlayerData");
            bool internalPlayerDataExists = FileSystem.DirectoryExists(internalPlayerDataPath);
            Log(string.Format("Internal player data directory found: {0}", internalPlayerDataExists));

            if (internalPlayerDataExists)
            {
                Log("Internal player data already exists, not migrating.");
                return;
            }

            var externalPlayerDataPath = Path.Combine(FilePaths.ExternalDataPath, "PlayerData");
            bool externalPlayerDataExists = FileSystem.DirectoryExists(externalPlayerDataPath);
            Log(string.Format("External player data directory found: {0}", externalPlayerDataExists));

            if (!externalPlayerDataExists)
            {
                Log("External player data does not exist, not migrating.");
                return;
            }

            if (internalPlayerDataPath.Equals(externalPlayerDataPath))
            {
                Log("Internal and external player data paths are the same, not migrating.");
                return;
            }

            // The copier gets the command's logger; any exception from the copy is logged with its
            // full text instead of propagating.
            var directoryCopier = new DirectoryCopierImpl(CommandLogger);

            try
            {
                directoryCopier.Copy(externalPlayerDataPath, internalPlayerDataPath, FileSystem);
            }
            catch (Exception e)
            {
                CommandLogger.LogError("PERSISTENCE", string.Format("Exception while migrating player data: {0}", e));
            }
        }

        private void MigrateCopernicusData()
        {
            MigrateFileFromExternalToInternalPersistentStorage(COPERNICUS_FILE_NAME);
        }

        private void MigrateFileFromExternalToInternalPersistentStorage(string fileName)
        {
            // Shared by the metrics file and each Swrve file; the same file name is joined onto
            // both roots with Path.Combine, so Swrve_a is looked for under InternalDataPath and
            // ExternalDataPath alike.
            Log(string.Format("Migrate file: '{0}'", fileName));

            var internalFilePath = Path.Combine(FilePaths.InternalDataPath, fileName);
            bool internalFileExists = FileSystem.FileExists(internalFilePath);
            Log(string.Format("Internal file found: {0}", internalFileExists));

            if (internalFileExists)
            {
                Log("Internal file already exists, not migrating.");
                return;
            }

            var externalFilePath = Path.Combine(FilePaths.ExternalDataPath, fileName);
            bool externalFileExists = FileSystem.FileExists(externalFilePath);
            Log(string.Format("External file found: {0}", externalFileExists));

            if (!externalFileExists)
            {
                Log("External file does not exist, not migrating.");
                return;
            }

            if (internalFilePath.Equals(externalFilePath))
            {
                Log("Internal and external file paths are the same, not migrating.");
                return;
            }

            try
            {
                FileSystem.CopyFile(externalFilePath, internalFilePath, false);
                CommandLogger.LogError("PERSISTENCE", string.Format("Migrated file: '{0}'", fileName));
            }
            catch (Exception e)
            {
                CommandLogger.LogError("PERSISTENCE", string.Format("Exception while migrating file: '{0}' data: {1}", fileName, e));
            }
        }

        private void MigrateSwrveData()
        {
            // Every path returned for the external root is checked; empty paths or names are
            // skipped, and the prefix test is case-sensitive.
            var allExternalFilePath = FileSystem.EnumerateFiles(FilePaths.ExternalDataPath);

            foreach (var filePath in allExternalFilePath)
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    continue;
                }

                // Only the file name is kept, so each match is looked up again under both roots by
                // MigrateFileFromExternalToInternalPersistentStorage.
                string fileName = Path.GetFileName(filePath);
                if (string.IsNullOrEmpty(fileName))
                {
                    continue;
                }

                if (fileName.StartsWith("Swrve_"))
                {
                    MigrateFileFromExternalToInternalPersistentStorage(fileName);
                }
            }
        }

        private void Log(string msg)
        {
            // Routine progress goes out at debug level on the PERSISTENCE channel; exceptions use
            // LogError on the same channel.
            CommandLogger.LogDebug("PERSISTENCE", msg);
        }
    }
}
