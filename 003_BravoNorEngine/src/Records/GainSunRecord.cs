

/*
 * Effect record of sun gained, keeping the requested increment, the applied increment and the
 * resulting available total.
 */
namespace BravoNor.Engine.Records
{
    public class GainSunRecord : EffectRecord
    {
        public GainSunRecord()
        {
            RecordType = RecordType.GainSun;
        }

        public int AmountIncremented
        {
            // Kept apart from the attempted amount so the two can be compared; all three values
            // read 0 when unset.
            get { return GetInt( RecordKey.AmountIncremented ); }
            set { SetValue( RecordKey.AmountIncremented, value ); }
        }

        public int AvailableSun
        {
            get { return GetInt( RecordKey.AvailableSun ); }
            set { SetValue( RecordKey.AvailableSun, value ); }
        }

        public int AttemptedAmountIncremented
        {
            get { return GetInt( RecordKey.AttemptedAmountIncremented ); }
            set { SetValue( RecordKey.AttemptedAmountIncremented, value ); }
        }
    }
}
