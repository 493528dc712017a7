

/*
 * Effect record of type StartTurnTimer, using only the inherited id fields.
 */
namespace BravoNor.Engine.Records
{
    public class StartTurnTimerRecord : EffectRecord
    {
        public StartTurnTimerRecord()
        {
            RecordType = RecordType.StartTurnTimer;
        }
    }
}
