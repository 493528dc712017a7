namespace BravoNor.Multiplayer.Networking
{
    public interface IChallengeMatchmakingClient
    {
        void CreateChallengeAsync(string otherPlayerId);
    }
}
