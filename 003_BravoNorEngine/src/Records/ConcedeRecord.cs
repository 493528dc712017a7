

/*
 * Records a player conceding, keeping the player's id in the shared data bag.
 */
namespace BravoNor.Engine.Records
{
    public class ConcedeRecord : DataBagRecord
    {
        public ConcedeRecord()
        {
            RecordType = RecordType.ConcedeRecord;
        }

        public int PlayerId
        {
            // The id is kept under the TargetId key, so debug output labels it TargetId, and it
            // reads -1 until set.
            get { return GetEntityId( RecordKey.TargetId ); }
            set { SetValue( RecordKey.TargetId, value ); }
        }
    }
}
