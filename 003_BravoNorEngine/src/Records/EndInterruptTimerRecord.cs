

/*
 * Effect record of type EndInterruptTimer, using only the inherited id fields.
 */
namespace BravoNor.Engine.Records
{
    public class EndInterruptTimerRecord : EffectRecord
    {
        public EndInterruptTimerRecord()
        {
            RecordType = RecordType.EndInterruptTimer;
        }
    }
}
