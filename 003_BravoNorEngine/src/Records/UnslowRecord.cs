

namespace BravoNor.Engine.Records
{
    /// <summary>
    /// Effect record of type UnslowRecord, using only the inherited id fields.
    /// </summary>
    public class UnslowRecord : EffectRecord
    {
        public UnslowRecord()
        {
            RecordType = RecordType.UnslowRecord;
        }
    }
}
