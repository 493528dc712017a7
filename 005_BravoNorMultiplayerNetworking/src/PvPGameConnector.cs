namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Sends the local player's serialized plays to the server.
    /// </summary>
    public interface PvPGameConnector
    {
        void Send(string type, byte[] bytes);
    }
}
