namespace BravoNor.Multiplayer.Networking
{
    public interface IMatchmakingClient
    {
        void FindMatchAsync();

        void PollForMatch();

        void SendImHereRequest(string gameId);

        void CancelMatchmaking();
    }
}
