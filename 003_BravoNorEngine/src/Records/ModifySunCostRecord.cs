/*
 * Effect record of a change to sun cost and how long the change lasts.
 */
using BravoNor.Engine.Effects;


namespace BravoNor.Engine.Records
{
    public class ModifySunCostRecord : EffectRecord
    {
        public ModifySunCostRecord()
        {
            RecordType = RecordType.ModifySunCost;
        }

        public int SunCostDelta
        {
            // Stored under the SunCostAmount key, and reads 0 when unset.
            get { return GetInt( RecordKey.SunCostAmount ); }
            set { SetValue( RecordKey.SunCostAmount, value ); }
        }

        public EffectDuration BuffDuration
        {
            // Reads Permanent when no duration was stored.
            get { return GetValue( RecordKey.BuffDuration, EffectDuration.Permanent ); }
            set { SetValue( RecordKey.BuffDuration, value ); }
        }
    }
}
