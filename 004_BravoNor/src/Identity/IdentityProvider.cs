using BravoNor.Multiplayer.Identity;

namespace BravoNor.Identity
{
    /// <summary>
    /// Holds the identity that the start sequence found, with its auth token.
    /// </summary>
    public class IdentityProvider : AuthedIdentityProvider
    {
        private string identity;

        public void SetIdentity(string identity, string token)
        {
            // The token is what the finder service answers for; only the id is kept here.
            this.identity = identity;
        }

        public bool HasIdentity()
        {
            return !string.IsNullOrEmpty(identity);
        }

        public string GetIdentity()
        {
            return identity;
        }
    }
}
