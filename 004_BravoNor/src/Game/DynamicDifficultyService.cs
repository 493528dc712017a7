namespace BravoNor.Core.Services
{
    /// <summary>
    /// The difficulty side of a match, bound per kind of match: PvE matches use the band
    /// InitializeDynamicDifficultyCommand puts in the DynamicDifficultyConfigMap, PvP matches none.
    /// </summary>
    public interface DynamicDifficultyService
    {
    }
}
