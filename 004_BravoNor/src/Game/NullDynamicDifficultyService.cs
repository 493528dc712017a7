namespace BravoNor.Core.Services
{
    /// <summary>
    /// Between two people there is no difficulty to set.
    /// </summary>
    public class NullDynamicDifficultyService : DynamicDifficultyService
    {
    }
}
