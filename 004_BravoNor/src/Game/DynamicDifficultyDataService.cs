namespace BravoNor.Core.Services
{
    public interface DynamicDifficultyDataService
    {
        /// <summary>
        /// The band the rating falls in, or null.
        /// </summary>
        DynamicDifficultyConfig GetDifficultyConfig(int playerElo);
    }
}
