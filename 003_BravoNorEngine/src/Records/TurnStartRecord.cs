

/*
 * Data-bag record of a turn starting; the turn count reads 0 until set.
 */
namespace BravoNor.Engine.Records
{
    public class TurnStartRecord : DataBagRecord
    {
        public TurnStartRecord()
        {
            RecordType = RecordType.TurnStart;
        }

        public int TurnCount
        {
            get { return GetInt( RecordKey.TurnCount ); }
            set { SetValue( RecordKey.TurnCount, value ); }
        }
    }
}
