

/*
 * Data-bag record of type PhaseResume that has no fields of its own.
 */
namespace BravoNor.Engine.Records
{
    public class PhaseResumeRecord : DataBagRecord
    {
        public PhaseResumeRecord()
        {
            RecordType = RecordType.PhaseResume;
        }
    }
}
