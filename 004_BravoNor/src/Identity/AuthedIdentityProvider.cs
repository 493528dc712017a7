namespace BravoNor.Multiplayer.Identity
{
    /// <summary>
    /// Answers with the identity of the signed-in player.
    /// </summary>
    public interface AuthedIdentityProvider
    {
        bool HasIdentity();

        string GetIdentity();
    }
}
