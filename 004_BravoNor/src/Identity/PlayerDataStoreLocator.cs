using System.IO;
using BravoNor.Application;

namespace BravoNor.Identity
{
    /// <summary>
    /// Finds the folder that holds the saved data of the current identity.
    /// </summary>
    public class PlayerDataStoreLocator
    {
        [Inject]
        public FilePaths FilePaths { private get; set; }

        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }

        public string GetBasePath()
        {
            return Path.Combine(FilePaths.PersistentDataPath, IdentityProvider.GetIdentity()) + Path.DirectorySeparatorChar;
        }
    }
}
