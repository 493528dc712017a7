namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Connection state of a player in a PvP match.
    /// </summary>
    public enum Connectivity
    {
        Connected,
        NeitherDisconnected,
        OpponentDisconnected,
        Defcon2
    }
}
