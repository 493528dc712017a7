/*
 * Loads the pack art map text asynchronously and hands it to PackDataModel, dispatching a fatal
 * error if loading or parsing fails.
 */
using Newtonsoft.Json;
using BravoNor.Game;

namespace BravoNor.Application
{
    public class LoadPackArtMapCommand : TimedCommand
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
            // Held until HandleFileLoaded runs, since the load completes through a callback.
            Retain();
            var packArtMapPath = FilePaths.GetPackArtMapPath();
            StringLoader.LoadAsync(packArtMapPath, HandleFileLoaded);
        }

        private void HandleFileLoaded(bool success, string text)
        {
            // A failed load dispatches the fatal error and returns before Release.
            if(!success)
            {
                FatalErrorSignal.Dispatch("Failed to load PackArtMap.");
                return;
            }

            try
            {
                var json = text;
                PackDataModel.SetPackArtMapData(json);
            }
            catch (System.Exception e)
            {
                FatalErrorSignal.Dispatch(e.Message);
                // After an exception the command is marked failed, then still released below.
                Fail();
            }

            Release();
        }
    }
}
