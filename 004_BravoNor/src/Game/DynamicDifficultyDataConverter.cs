/*
 * Declares one conversion to a list of DynamicDifficultyConfig.
 */
using System.Collections.Generic;
using BravoNor.Core.Services;

namespace BravoNor.Game
{
    public interface DynamicDifficultyDataConverter
    {
        List<DynamicDifficultyConfig> ToDynamicDifficultyConfig();
    }
}
