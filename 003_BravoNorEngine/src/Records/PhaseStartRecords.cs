/*
 * Two effect records whose constructors set only their RecordType, one for the zombie main phase
 * start and one for the zombie surprise phase start.
 */
namespace BravoNor.Engine.Records
{
    public class ZombieMainPhaseStartRecord : EffectRecord
    {
        public ZombieMainPhaseStartRecord()
        {
            RecordType = RecordType.ZombieMainPhaseStart;
        }
    }

    public class ZombieSurprisePhaseStartRecord : EffectRecord
    {
        public ZombieSurprisePhaseStartRecord()
        {
            RecordType = RecordType.ZombieSurprisePhaseStart;
        }
    }
}
