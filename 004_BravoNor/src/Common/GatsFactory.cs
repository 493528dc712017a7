/*
 * Creates GATS clients whose persisted data lives under the app's persistent data path.
 */
using LanroNix.Utilities;
using BravoNor.Application;
using BravoNor.Multiplayer.Networking;
using strange.extensions.injector.api;
using System.IO;

namespace BravoNor.Common
{
    public class GatsFactory
    {
        [Inject]
        public FilePaths FilePaths { private get; set; }

        public GatsFactory()
        {
        }

        public virtual GATSClient CreateGats(string inGameThrottleFile, IHttp http, ILog logger, string gatsUrl = "")
        {
            // The file name is joined to the persistent data directory to form the persisted path.
            // The bare name is also passed on unchanged.
            string persistedPath = Path.Combine(FilePaths.PersistentDataPath, inGameThrottleFile);
            return new GATSClient(inGameThrottleFile, http, logger, gatsUrl, persistedPath);
        }
    }
}
