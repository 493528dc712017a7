

/*
 * Data-bag record of type MulliganCard that has no fields of its own.
 */
namespace BravoNor.Engine.Records
{
    public class MulliganCardRecord : DataBagRecord
    {
        public MulliganCardRecord()
        {
            RecordType = RecordType.MulliganCard;
        }
    }
}
