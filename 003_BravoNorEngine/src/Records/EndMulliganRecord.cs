

/*
 * Data-bag record of type EndMulligan that has no fields of its own.
 */
namespace BravoNor.Engine.Records
{
    public class EndMulliganRecord : DataBagRecord
    {
        public EndMulliganRecord()
        {
            RecordType = RecordType.EndMulligan;
        }
    }
}
