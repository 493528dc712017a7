
/*
 * Data-bag record that names the losing target, whose id reads -1 until set.
 */
namespace BravoNor.Engine.Records
{
    public class LoseRecord : DataBagRecord
    {
        public int TargetId
        {
            get { return GetEntityId( RecordKey.TargetId ); }
            set { SetValue( RecordKey.TargetId, value ); }
        }
        public LoseRecord( )
        {
            RecordType = RecordType.LoseRecord;
        }
    }
}
