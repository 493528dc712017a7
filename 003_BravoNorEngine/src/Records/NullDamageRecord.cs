

/*
 * Effect record of damage nullified in a lane; the lane id reads -1 until set.
 */
namespace BravoNor.Engine.Records
{
    public class NullDamageRecord : EffectRecord
    {
        public NullDamageRecord()
        {
            RecordType = RecordType.NullDamage;
        }

        public int LaneId
        {
            get { return GetEntityId( RecordKey.LaneId ); }
            set { SetValue( RecordKey.LaneId, value ); }
        }
    }
}
