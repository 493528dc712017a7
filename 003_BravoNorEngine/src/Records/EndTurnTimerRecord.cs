

/*
 * Effect record of type EndTurnTimer, using only the inherited id fields.
 */
namespace BravoNor.Engine.Records
{
    public class EndTurnTimerRecord : EffectRecord
    {
        public EndTurnTimerRecord()
        {
            RecordType = RecordType.EndTurnTimer;
        }
    }
}
