namespace BravoNor.Core.Services
{
    /// <summary>
    /// Against the computer the AI plays at the band chosen for it in the
    /// DynamicDifficultyConfigMap.
    /// </summary>
    public class PveDynamicDifficultyService : DynamicDifficultyService
    {
    }
}
