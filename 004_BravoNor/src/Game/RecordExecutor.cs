/*
 * Carries out one engine record per call.
 */
using BravoNor.Engine;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public interface RecordExecutor
    {
        void Execute(Record record);
    }
}
