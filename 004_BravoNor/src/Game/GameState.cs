namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Where a match stands: set up and running, stopped by an error, or over.
    /// </summary>
    public enum GameState
    {
        NotStarted,
        Playing,
        Error,
        GameEnded
    }
}
