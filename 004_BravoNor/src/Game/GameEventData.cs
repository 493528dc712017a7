/*
 * Declares event data that can hold an event id, convert to a GameEventConfig for a node id, and
 * write localized strings for that node.
 */
using BravoNor.Core.Data;
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public interface GameEventData
    {
        bool HasEventId();
        void SetEventId(int eventId);
        GameEventConfig ToGameEventConfig(string nodeId);

        void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId);
    }
}
