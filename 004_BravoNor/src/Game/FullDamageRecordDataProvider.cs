/*
 * Reports each damage record's amount unchanged, through a provider that GetInstance creates on
 * its first call and then reuses from a static field.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class FullDamageRecordDataProvider : RecordDataProvider
    {
        private static RecordDataProvider Instance;

        public FullDamageRecordDataProvider()
        {
        }

        public static RecordDataProvider GetInstance()
        {
            if (Instance == null)
            {
                Instance = new FullDamageRecordDataProvider();
            }
            return Instance;
        }

        public int GetDamageAmount(DamageRecord record)
        {
            return record.DamageAmount;
        }
    }
}
