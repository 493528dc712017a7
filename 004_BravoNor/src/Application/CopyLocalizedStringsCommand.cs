/*
 * Loads the localized string data file through TextFileLoader and writes its text to the cache
 * path, creating the cache folder first. Retain keeps the command running across the load, and
 * Release follows the success handler whether or not the copy threw. Load and copy errors are
 * reported through FatalErrorSignal with their message.
 */
using System;
using BravoNor.Utilities;

namespace BravoNor.Application {
    public class CopyLocalizedStringsCommand : HeroesCommand {
        [Inject]
        public FilePaths FilePaths { private get; set; }

        [Inject]
        public FileSystem FileSystem { private get; set; }

        [Inject]
        public BravoNor.Common.TextFileLoader TextFileLoader { private get; set; }

        [Inject]
        public FatalErrorSignal FatalErrorSignal { private get; set; }

        public override void Execute () {
            Retain();

            string localizedStringDataPath = FilePaths.GetLocalizedStringDataPath();

            // Listeners are attached before LoadFile, so a load that completes immediately still
            // reaches them.
            TextFileLoader.GetSuccessSignal().AddListener(HandleTextFileLoadSuccess);
            TextFileLoader.GetFailureSignal().AddListener(HandleTextFileLoadFailure);
            TextFileLoader.LoadFile(localizedStringDataPath);
        }

        void HandleTextFileLoadFailure(string message) {
            FatalErrorSignal.Dispatch(message);
        }

        void HandleTextFileLoadSuccess() {
            try {
                CopyFile();
            }
            catch (Exception exception) {
                FatalErrorSignal.Dispatch(exception.Message);
            }
            Release();
        }

        void CopyFile() {
            var localizedStringDataPath = FilePaths.GetLocalizedStringDataCachePath();
            // The target folder must exist before the write, so it is checked and created here
            // first.
            VerifyTargetFolderExists();
            FileSystem.WriteAllTextToFile(localizedStringDataPath, TextFileLoader.GetText());
        }

        void VerifyTargetFolderExists() {
            var path = FilePaths.GetLocalizedStringFolderCachePath();
            
            if (!FileSystem.DirectoryExists(path)) {
                FileSystem.CreateDirectory(path);
            }
        }
    }
}
