/*
 * Loads text through the injected FileSystem into Text and reports the outcome on the inherited
 * signals: failure with the exception message, or success.
 */
using BravoNor.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Common
{
    public class FileSystemTextFileLoader : TextFileLoader
    {
        public FileSystemTextFileLoader()
        {
        }

        [Inject]
        public FileSystem FileSystem { private get; set; }

        public override void LoadFile(string path)
        {
            try
            {
                Text = FileSystem.LoadFile(path);
            }
            catch (System.Exception exception)
            {
                FailureSignal.Dispatch(exception.Message);
                // Returning here means each call dispatches only one of the two signals.
                return;
            }

            SuccessSignal.Dispatch();
        }
    }
}
