using BravoNor.Core.Data;

namespace BravoNor.Core.Services
{
    public interface ProgressionDataService
    {
        /// <summary>
        /// The lookup is by id only; what an unknown id gives is implementation-defined.
        /// </summary>
        ProgressionConfig GetProgressionConfig(string progressionId);
    }
}
