

/*
 * Data-bag record that marks the start of the mulligan phase, with no fields.
 */
namespace BravoNor.Engine.Records
{
    public class MulliganPhaseStartRecord : DataBagRecord
    {
        public MulliganPhaseStartRecord()
        {
            RecordType = RecordType.MulliganPhaseStart;
        }
    }
}
