

/*
 * Effect record of type StartInterruptTimer, using only the inherited id fields.
 */
namespace BravoNor.Engine.Records
{
    public class StartInterruptTimerRecord : EffectRecord
    {
        public StartInterruptTimerRecord()
        {
            RecordType = RecordType.StartInterruptTimer;
        }
    }
}
