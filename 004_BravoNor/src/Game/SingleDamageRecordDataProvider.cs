/*
 * Reports damage records as hit counts: GetDamageAmount returns 1 for positive damage and 0
 * otherwise. The provider is created once by GetInstance and then reused.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class SingleDamageRecordDataProvider : RecordDataProvider
    {
        private static RecordDataProvider Instance;

        public SingleDamageRecordDataProvider()
        {
        }

        public static RecordDataProvider GetInstance()
        {
            if (Instance == null)
            {
                Instance = new SingleDamageRecordDataProvider();
            }
            return Instance;
        }

        public int GetDamageAmount(DamageRecord record)
        {
            // For example, a 7-damage record gives 1, and a zero or negative amount gives 0.
            if (record.DamageAmount > 0)
            {
                return 1;
            }
            return 0;
        }
    }
}
