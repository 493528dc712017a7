/*
 * Loads the pack data text asynchronously and passes it to PackDataModel.SetPackData, reporting
 * any load or parse failure as a fatal error.
 */
using Newtonsoft.Json;
using BravoNor.Game;

namespace BravoNor.Application
{
    public class LoadPackDataCommand : TimedCommand
    {
        [Inject]
        public StringLoader StringLoader { private get; set; }
        [Inject]
        public FilePaths FilePaths { private get; set; }
        [Inject]
        public FatalErrorSignal FatalErrorSignal { private get; set; }
        [Inject]
        public PackDataModel PackDataModel { private get; set; }

        protected override void OnExecute()
        {
            // Keeps the command alive until the asynchronous load reports back.
            Retain();
            var packDataPath = FilePaths.GetPackDataPath();
            StringLoader.LoadAsync(packDataPath, HandleFileLoaded);
        }

        private void HandleFileLoaded(bool success, string text)
        {
            if (!success)
            {
                FatalErrorSignal.Dispatch("Failed to load PackData.");
                return;
            }

            try
            {
                var json = text;
                PackDataModel.SetPackData(json);
                // Release sits inside the try, so it runs only when SetPackData returns without
                // throwing; on an exception only the fatal error is dispatched.
                Release();
            }
            catch (System.Exception e)
            {
                FatalErrorSignal.Dispatch(e.Message);
            }
        }
    }
}
