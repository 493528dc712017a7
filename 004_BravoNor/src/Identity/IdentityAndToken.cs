namespace BravoNor.Identity
{
    /// <summary>
    /// What an identity lookup finds: the player's id and the token that authenticates it.
    /// </summary>
    public class IdentityAndToken
    {
        public string Id;
        public string Token;
    }
}
