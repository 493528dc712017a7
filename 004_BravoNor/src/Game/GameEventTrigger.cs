/*
 * Declares a record-type interest check, a per-record trigger test, and a triggered callback.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public interface GameEventTrigger
    {
        bool IsInterestedInThis(RecordType recordType);

        bool ShouldTrigger(DataBagRecord record);

        void HandleWasTriggered();
    }
}
