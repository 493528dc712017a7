

/*
 * Data-bag record of a kept superblock card, naming the card and the hand that holds it.
 */
namespace BravoNor.Engine.Records
{
    public class KeepSuperblockRecord : DataBagRecord
    {
        public KeepSuperblockRecord()
        {
            RecordType = RecordType.KeepSuperblock;
        }

        public int CardId
        {
            // Reads -1 if it was never set, like the hand id.
            get { return GetEntityId( RecordKey.CardId ); }
            set { SetValue( RecordKey.CardId, value ); }
        }

        public int HandId
        {
            get { return GetEntityId( RecordKey.HandId ); }
            set { SetValue( RecordKey.HandId, value ); }
        }
    }
}
