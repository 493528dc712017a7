

/*
 * Effect record of type StartMulliganTimer, using only the inherited id fields.
 */
namespace BravoNor.Engine.Records
{
    public class StartMulliganTimerRecord : EffectRecord
    {
        public StartMulliganTimerRecord()
        {
            RecordType = RecordType.StartMulliganTimer;
        }
    }
}
