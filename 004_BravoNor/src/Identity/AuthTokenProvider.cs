namespace BravoNor.Identity
{
    /// <summary>
    /// Gives the token that authenticates the player's requests to the game's servers.
    /// </summary>
    public interface AuthTokenProvider
    {
        string GetCurrentAuthToken();
    }
}
