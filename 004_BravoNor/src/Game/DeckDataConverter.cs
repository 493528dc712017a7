/*
 * Declares one parameterless conversion to DeckData.
 */
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public interface DeckDataConverter
    {
        DeckData ToDeckData();
    }
}
