

/*
 * Effect record of healing applied to its target.
 */
namespace BravoNor.Engine.Records
{
    public class HealRecord : EffectRecord
    {
        public HealRecord()
        {
            RecordType = RecordType.Heal;
        }

        public int HealAmount
        {
            // Stored under the HealthDelta key, and reads 0 when unset.
            get { return GetInt( RecordKey.HealthDelta ); }
            set { SetValue( RecordKey.HealthDelta, value ); }
        }
    }
}
