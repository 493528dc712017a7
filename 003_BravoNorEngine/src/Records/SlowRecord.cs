

/*
 * Effect record of type SlowRecord, using only the inherited id fields.
 */
namespace BravoNor.Engine.Records
{
    public class SlowRecord : EffectRecord
    {
        public SlowRecord()
        {
            RecordType = RecordType.SlowRecord;
        }
    }
}
