namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// How a match ended for the player a result signal speaks of.
    /// </summary>
    public enum MatchResult
    {
        Undefined,
        Win,
        Loss
    }
}
