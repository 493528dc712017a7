namespace BravoNor.Core.Data
{
    /// <summary>
    /// The kind of match a quest event counts.
    /// </summary>
    public enum GameType
    {
        PVE,
        PVP
    }
}
