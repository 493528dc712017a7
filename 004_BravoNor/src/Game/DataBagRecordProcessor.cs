/*
 * Declares processing a DataBagRecord and checking which RecordTypes are processed.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public interface DataBagRecordProcessor
    {
        void ProcessRecord(DataBagRecord record);

        bool ProcessesType(RecordType type);
    }
}
