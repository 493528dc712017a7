

/*
 * Effect record of type Reveal, using only the inherited id fields.
 */
namespace BravoNor.Engine.Records
{
    public class RevealRecord : EffectRecord
    {
        public RevealRecord()
        {
            RecordType = RecordType.Reveal;
        }
    }
}
