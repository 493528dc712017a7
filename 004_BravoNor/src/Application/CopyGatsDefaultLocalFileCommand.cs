using BravoNor.Common;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Application
{
    /// <summary>
    /// On first run, writes the bundled default GATS config to the client's local file path.
    /// </summary>
    public class CopyGatsDefaultLocalFileCommand : TimedCommand
    {
        public CopyGatsDefaultLocalFileCommand()
        {
        }

        [Inject] public FilePaths FilePaths { private get; set; }

        [Inject] public FileSystem FileSystem { private get; set; }

        [Inject] public GatsClientInterface GatsClientInterface { private get; set; }

        [Inject] public FatalErrorSignal FatalErrorSignal { private get; set; }

        protected override void OnExecute()
        {
			// An existing local file is kept, so this never overwrites it.
			if (FileSystem.FileExists(GatsClientInterface.GetLocalFilePath()))
				return;

			var fileAsText = Resources.Load("defaultGatsConfig") as TextAsset;

			if (fileAsText == null)
			{
				FatalErrorSignal.Dispatch("Unable to load default GATS config - no asset");
				return;
			}

			var contents = fileAsText.text;

			// Empty content is treated as fatal rather than writing an empty file.
			if (string.IsNullOrEmpty(contents))
			{
				FatalErrorSignal.Dispatch("Unable to load default GATS config - empty content");
				return;
			}

            TryCopyText(contents);
        }
        
        private void HandleTextFileLoadFailure(string message)
        {
            FatalErrorSignal.Dispatch(message);
        }
        
        private void TryCopyText(string contents)
        {
            try
            {
                CopyFile(contents);
            }
            catch (System.Exception ex)
            {
                // Write failures are reported as fatal instead of being thrown.
                FatalErrorSignal.Dispatch(ex.Message);
            }
        }

        private void CopyFile(string contents)
        {
			var path = GatsClientInterface.GetLocalFilePath();
			VerifyTargetFolderExists();
			FileSystem.WriteAllTextToFile(path, contents);
        }
		
		private void VerifyTargetFolderExists()
		{
			//GATS Client does not query the Configs from their "target" path when the file system is unavailable,
			//like in WebGL or some other system that doesn't allow us to open files directly.
			//This basically guards against this crash from the command above executing in those situations.
			string target = FilePaths.GetLocalizedStringFolderCachePath();

			if (!FileSystem.DirectoryExists(target))
			{
				FileSystem.CreateDirectory(target);
			}
		}
    }
}
