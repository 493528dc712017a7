using System.IO;

namespace BravoNor.Identity
{
    /// <summary>
    /// Finds the folder that holds the saved data of the current identity, relative to the persistent
    /// data path (the persisters put that path in front).
    /// </summary>
    public class PlayerDataStoreLocator
    {
        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }

        public string GetBasePath()
        {
            return Path.DirectorySeparatorChar + IdentityProvider.GetIdentity() + Path.DirectorySeparatorChar;
        }
    }
}
