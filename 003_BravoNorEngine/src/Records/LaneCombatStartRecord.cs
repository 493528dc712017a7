

/*
 * Data-bag record of combat starting in a lane; the lane id reads -1 until set.
 */
namespace BravoNor.Engine.Records
{
    public class LaneCombatStartRecord : DataBagRecord
    {
        public LaneCombatStartRecord()
        {
            RecordType = RecordType.LaneCombatStart;
        }

        public int LaneId
        {
            get { return GetEntityId( RecordKey.LaneId ); }
            set { SetValue( RecordKey.LaneId, value ); }
        }
    }
}
