

/*
 * Data-bag record of type EndMulliganTimer that has no fields of its own.
 */
namespace BravoNor.Engine.Records
{
    public class EndMulliganTimerRecord : DataBagRecord
    {
        public EndMulliganTimerRecord()
        {
            RecordType = RecordType.EndMulliganTimer;
        }
    }
}
