/*
 * Acts on a MatchResult passed in, and returns nothing.
 */
using BravoNor.Core.Utilities;

namespace BravoNor.Progression
{
    public interface MatchResultExecutable
    {
        void Execute(MatchResult result);
    }
}
