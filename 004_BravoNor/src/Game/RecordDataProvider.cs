/*
 * Reads a damage amount, as an int, from a damage record.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public interface RecordDataProvider
    {
        int GetDamageAmount(DamageRecord record);
    }
}
