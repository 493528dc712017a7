

/*
 * Data-bag record that marks the end of the mulligan phase, with no fields.
 */
namespace BravoNor.Engine.Records
{
    public class MulliganPhaseEndRecord : DataBagRecord
    {
        public MulliganPhaseEndRecord()
        {
            RecordType = RecordType.MulliganPhaseEnd;
        }
    }
}
