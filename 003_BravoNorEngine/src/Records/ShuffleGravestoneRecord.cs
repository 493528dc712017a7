

/*
 * Effect record of a gravestone moved between lanes, with its new lane, old lane and position.
 */
namespace BravoNor.Engine.Records
{
    public class ShuffleGravestoneRecord : EffectRecord
    {
        public ShuffleGravestoneRecord()
        {
            RecordType = RecordType.ShuffleGravestone;
        }

        public int LaneId
        {
            get { return GetEntityId( RecordKey.LaneId ); }
            set { SetValue( RecordKey.LaneId, value ); }
        }

        public int OldLaneId
        {
            get { return GetEntityId( RecordKey.OldLaneId ); }
            set { SetValue( RecordKey.OldLaneId, value ); }
        }

        public int OrderInLane
        {
            // The position reads 0 when unset, while both lane ids read -1.
            get { return GetInt( RecordKey.OrderInLane ); }
            set { SetValue( RecordKey.OrderInLane, value ); }
        }
    }
}
